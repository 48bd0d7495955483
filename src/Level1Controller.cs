/*
 * Runs a level's tutorial dialogue as chains of text pages drawn in a scaled box and advanced with
 * Enter. While a page is up, the game is frozen with Time.timeScale = 0 and the ship HUD
 * components on the main camera and player are hidden. Update handles Enter first, then shows the
 * intro once, then checks two objectives: 25 minerals opens the upgrade chain, and any bought
 * upgrade opens the ending page. Closing a chain restores time and the HUD and clears the pause
 * menu's textDisplayed flag. The ending page also starts a looping siren and scatters five warp
 * points around the player.
 */
using UnityEngine;

public class Level1Controller : MonoBehaviour {
    /// <summary>
    /// Pages are matched by string equality in textSwitch, so each page text must differ from every
    /// other for the chains to stay separate.
    /// </summary>
    private string text1;
    private string text2;
    private string text3;
    private string text4;
    private string text5;
    private string text6;
    private string textEnd1;
    private string textEnd2;
    private string textEnd3;

    private string scrapText;
    private string scrapText2;

    private string Upgrade1;
    private string Upgrade2;
    private string Upgrade3;

    /// <summary>
    /// The page currently shown; textSwitch picks the next page by comparing this against the page
    /// fields.
    /// </summary>
    public string activeText;

    public GUIStyle textArea;
    /// <summary>
    /// Starts true; gates Enter handling and drawing, and selects which branch hideBottomGUI takes.
    /// </summary>
    public bool displayingText = true;
    public bool firstTimeHittingScrap = true;

    /// <summary>
    /// Virtual canvas size; OnGUI scales this 300x200 area to the real screen.
    /// </summary>
    private float originalWidth = 300f; 
	private float originalHeight = 200f; 
	private Vector3 scale;

   /// <summary>
   /// False by default, so the first Update runs startDisplay and this flag stops any repeat.
   /// </summary>
   public bool playedIntro ;

    private GameObject player;

    /// <summary>
    /// Each flag latches once its objective fires, so its page chain opens only one time.
    /// </summary>
    private bool objective1start = false;
    private bool objective2Start = false;

    private GameObject objMarker;

    private AudioSource audioSource;
    public AudioClip siren;

    public GameObject chaseWarpPoint;
    // Use this for initialization
    void Start () {
        player = GameObject.FindGameObjectWithTag("Player");
        
        textSetter();

        objMarker = GameObject.FindGameObjectWithTag("objMarker");
    }
	
	// Update is called once per frame
	void Update () {
        // Runs before startDisplay, so on the very first frame activeText matches no page yet and
        // a held Enter cannot skip text1.
        textSwitch();
        if (!playedIntro)
        { 
            startDisplay();
        }

        objective1();
        objective2();
    }

    void playMenuMusic()
    {
        // Adds a new AudioSource on this object each time it is called and loops the siren on it.
        audioSource = gameObject.AddComponent<AudioSource>();
        audioSource.loop = true;
        audioSource.clip = siren;
        audioSource.Play();
    }
    void objective1()
    {
        Player checker = (Player)player.GetComponent("Player");
        // Fires on the first frame minerals reach 25, pausing the game and opening the upgrade
        // page chain.
        if (checker.minerals >= 25 && !objective1start)
        {
            activeText = Upgrade1;
            displayingText = true;
            hideBottomGUI();
            Time.timeScale = 0f;
            objective1start = true;
        }
    }
    void objective2()
    {
        Player playerChecker = (Player)player.GetComponent("Player");
        UpgradeMenu upgradeChecker = (UpgradeMenu)Camera.main.GetComponent("UpgradeMenu");
        // Waits until the upgrade menu is no longer paused, then fires when any one of three
        // upgrades has been applied. For example, laser damage going from -10 to -15 meets the
        // first test.
        if (!objective2Start && !upgradeChecker.pause)
        {
            if (upgradeChecker.damage <= -15 || playerChecker.decayRate <= 0.5f || playerChecker.shieldRechargeVar >= 0.2f)
            {
                activeText = textEnd1;
                displayingText = true;
                hideBottomGUI();
                Time.timeScale = 0f;
                objective2Start = true;
            }
        }
    }
    void spawnWarpPoint()
    {
        // Each point gets x and y drawn within 10 units of the player and a fixed z of -4.5. With
        // the player at (3, -2), x falls in [-7, 13] and y falls in [-12, 8].
        for (int i = 0; i < 5; i++)
        {
            Vector3 positionWarpPoint;
            positionWarpPoint.x = Random.Range(player.transform.position.x - 10, player.transform.position.x + 10);
            positionWarpPoint.y = Random.Range(player.transform.position.y - 10, player.transform.position.y + 10);
            positionWarpPoint.z = -4.5f;

            Instantiate(chaseWarpPoint, positionWarpPoint, transform.rotation);
        }
    }

    /// <summary>
    /// Copies displayingText into the pause menu's textDisplayed flag.
    /// </summary>
    void textDisplayMenuStop()
    {
        NewPauseMenu menu = (NewPauseMenu)Camera.main.GetComponent("NewPauseMenu");
        if (displayingText)
            menu.textDisplayed = true;
        else
            menu.textDisplayed = false;
    }
    /// <summary>
    /// Hides the same HUD components as hideBottomGUI, freezes time, and opens the intro chain at
    /// text1.
    /// </summary>
    void startDisplay()
    {
        //hide main ship GUI and pause player
        EngineToggle engine = (EngineToggle)Camera.main.GetComponent("EngineToggle");
        engine.display = false;
        PauseMenu pause = (PauseMenu)Camera.main.GetComponent("PauseMenu");
        pause.display = false;
        HullGUI2 hull = (HullGUI2)Camera.main.GetComponent("HullGUI2");
        hull.display = false;
        Player playerScript = (Player)this.player.GetComponent("Player");
        playerScript.display = false;
        LaserOverheatGUI2 laser = (LaserOverheatGUI2)Camera.main.GetComponent("LaserOverheatGUI2");
        laser.display = false;

        displayingText = true;
        Time.timeScale = 0f;

        activeText = text1;
        playedIntro = true;
    }
     
    /// <summary>
    /// Only acts while firstTimeHittingScrap is true; that flag is cleared when scrapText2 is
    /// dismissed. It does not change displayingText or the HUD itself.
    /// </summary>
    public void scrapHitFirstTime()
    {
        if (firstTimeHittingScrap)
        {
            activeText = scrapText;
            Time.timeScale = 0f;
        }
    }
    void textSwitch()
    {
        if (displayingText)
        {
            // Update and GetKeyDown still run while timeScale is 0, which is what lets Enter
            // advance pages during the freeze.
            if (Input.GetKeyDown(KeyCode.Return) ||  Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                //intro text
                if (activeText == text1)
                {
                    activeText = text2;
                }
                else if (activeText == text2)
                {
                    activeText = text3;
                }
                else if (activeText == text3)
                {
                    activeText = text4;
                }
                else if (activeText == text4)
                {
                    activeText = text5;
                }
                else if (activeText == text5)
                {
                    // displayingText must be false before hideBottomGUI is called so that it takes
                    // the branch that shows the HUD again.
                    allowPauseMenu();
                    Time.timeScale = 1f;
                    displayingText = false;
                    hideBottomGUI();
                }

                //scrap 1 text

                if (activeText == scrapText)
                {
                    activeText = scrapText2;                 
                }

                else if (activeText == scrapText2)
                {
                    allowPauseMenu();
                    Time.timeScale = 1f;
                    displayingText = false;
                    // Clearing this stops scrapHitFirstTime from ever reopening the scrap pages.
                    firstTimeHittingScrap = false;
                    hideBottomGUI();
                }
                //upgrade text

                if (activeText == Upgrade1)
                {
                    activeText = Upgrade2;
                }

                else if (activeText == Upgrade2)
                {
                    activeText = Upgrade3;
                }
                else if(activeText == Upgrade3)
                {
                    allowPauseMenu();
                    Time.timeScale = 1f;
                    displayingText = false;
                    hideBottomGUI();
                }

                //endlevel text
                if (activeText == textEnd1)
                {
                    allowPauseMenu();
                    Time.timeScale = 1f;
                    displayingText = false;
                    hideBottomGUI();
                    // activeText stays textEnd1, but with displayingText now false, Enter is no
                    // longer handled, so the siren and warp points start only once.
                    playMenuMusic();
                    spawnWarpPoint();
                    
                }
            }

        }
    }

    void allowPauseMenu()
    {
        NewPauseMenu menu = (NewPauseMenu)Camera.main.GetComponent("NewPauseMenu");
        menu.textDisplayed = false;
    }



    /// <summary>
    /// Fills every page string once, in Start; the longer messages are split mid-sentence across
    /// consecutive pages of the same chain.
    /// </summary>
    void textSetter()
    {
        text1 = "MAMA: Hello and welcome new employee to the Makka Astromotive Corporation. Your new job as resource collector is a vital part of our budding space industry and will create a better(PRESS ENTER)";
        text2 = "MAMA: future for all of mankind. I'm Makka brand automated mining assistant or MAMA for short. Your job is to collect rare minerals vital for the technology used in space travel. They are(PRESS ENTER)";
        text3 = "MAMA: found in certain types of asteroids and will be marked out on your radar as blue dots on your radar. Use your laser to break open these asteroids and collect the minerals inside.(PRESS ENTER)";
        text4 = "MAMA: Not all asteroids contain these minerals and they will be marked as turquoise dots on your radar. These should be avoided at all costs so the ship remains undamaged. (PRESS ENTER)";
        text5 = "MAMA: Reach your shift quota of 25 minerals for updated instructions.(PRESS ENTER TO PLAY)";

        scrapText = "MAMA: Spare parts left behind in space from former Makka employees who were regrettably terminated due to unforseen circumstances can be found occasionally.(PRESS ENTER)";
        scrapText2 = "MAMA: They will be marked as yellow dots on your radar and will be usefull in performing in flight repairs to your ship.(PRESS ENTER TO CONTINUE)";

        Upgrade1 = "MAMA: The minerals you collected from the asteroids can be used to upgrade various aspects of your ship, press tab to bring up the upgrade(PRESS ENTER)";
        Upgrade2 = "MAMA: menu and select one of the three upgrade types to apply to the ship. As compensation for these upgrades Makka Astromotive will deduct(PRESS ENTER)";
        Upgrade3 = "MAMA: a set amount from your total mineral supply.(PRESS ENTER TO CONTINUE)";


        textEnd1 = "MAMA: WARNING! Unexpected electrical disturbance detected, Employees are advised to vacate the area immediately untill the disturbance has subsided(PRESS ENTER TO CONTINUE)";

    }

    /// <summary>
    /// Chooses between hiding and showing from the current displayingText, so callers set that flag
    /// first.
    /// </summary>
    public void hideBottomGUI()
    {
        if (displayingText)
        {
            EngineToggle engine = (EngineToggle)Camera.main.GetComponent("EngineToggle");
            engine.display = false;
            PauseMenu pause = (PauseMenu)Camera.main.GetComponent("PauseMenu");
            pause.display = false;
            HullGUI2 hull = (HullGUI2)Camera.main.GetComponent("HullGUI2");
            hull.display = false;
            Player playerScript = (Player)this.player.GetComponent("Player");
            playerScript.display = false;
            LaserOverheatGUI2 laser = (LaserOverheatGUI2)Camera.main.GetComponent("LaserOverheatGUI2");
            laser.display = false;
        }

        if (!displayingText)
        {
            EngineToggle engine = (EngineToggle)Camera.main.GetComponent("EngineToggle");
            engine.display = true;
            PauseMenu pause = (PauseMenu)Camera.main.GetComponent("PauseMenu");
            pause.display = true;
            HullGUI2 hull = (HullGUI2)Camera.main.GetComponent("HullGUI2");
            hull.display = true;
            Player playerScript = (Player)this.player.GetComponent("Player");
            playerScript.display = true;
            LaserOverheatGUI2 laser = (LaserOverheatGUI2)Camera.main.GetComponent("LaserOverheatGUI2");
            laser.display = true;
        }
    }
   void OnGUI () {
	  // Depth 0 places this box in GUI order relative to other OnGUI scripts.
	  GUI.depth = 0;
	  // For a 1200x800 screen the scale becomes (4, 4), so the virtual 300x200 layout fills the
	  // screen.
	  scale.x = Screen.width/originalWidth; // calculate hor scale
	  scale.y = Screen.height/originalHeight; // calculate vert scale
	  scale.z = 1;
	  // Saved so the scaling can be undone and does not leak into other OnGUI calls.
	  var svMat = GUI.matrix; // save current matrix
	  // substitute matrix - only scale is altered from standard
	  GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
      if (displayingText)
      {
          // The box sits at (45, 130) with a size of 210x60 virtual units; its height is taken
          // from the width, and at most 200 characters are shown. The returned text is discarded,
          // so activeText is redrawn unchanged every frame.
          GUI.TextArea(new Rect(originalWidth*0.15f, originalHeight*0.65f, originalWidth*0.7f, originalWidth*0.2f), activeText,200, textArea);
      }
      // restore matrix before returning
	  GUI.matrix = svMat; // restore matrix
	 }

}
