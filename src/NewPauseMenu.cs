/*
 * Draws a pause menu and an options panel with Unity's immediate-mode GUI, scaled to the screen,
 * and stores the chosen volume and resolution in PlayerPrefs. Each frame, Update watches for
 * Escape unless the upgrade menu is paused or level text is showing. When Escape is pressed it
 * freezes time through Time.timeScale and hides the other HUD components through hideGUI. OnGUI
 * then draws whichever panel the shared flags paused and options select. The options panel changes
 * sfxVolume and the resolution index x at once, and Apply or Cancel decides what is kept.
 */
using UnityEngine;

public class NewPauseMenu : MonoBehaviour {

	public float sfxVolume;
	
	private Vector3 scale;
	/// <summary>
	/// OnGUI lays out every rect on this 300 by 200 virtual canvas and then stretches it to the
	/// real screen.
	/// </summary>
	private float originalWidth = 300f;
	private float originalHeight = 200f;

	public	GUIStyle HeaderStyle;
	public	GUIStyle BGStyle;
	public	GUIStyle ResumeStyle;
	public	GUIStyle RestartStyle;
	public	GUIStyle OptionsStyle;
	public	GUIStyle QuitStyle;
	public	GUIStyle OptionsBGStyle;
	public	GUIStyle SFXSliderStyle;
	public	GUIStyle SFXSliderBGStyle;
	public	GUIStyle ResStyle;
	public	GUIStyle IncreaseStyle;
	public	GUIStyle DecreaseStyle;
	public	GUIStyle ApplyStyle;
	public	GUIStyle CancelStyle;
	public GUISkin test;
	public bool paused, options;
	private bool resume, restart, quit, tutorial;
	private string tutString;
	public GameObject player;
	
	/// <summary>
	/// x is the index into Screen.resolutions of the entry the options panel shows, and
	/// resArrayBound is that array's last valid index.
	/// </summary>
	public int x,resArrayBound;
	private int cursorSizeX = 9;
	private int cursorSizeY = 9;
	public Texture2D cursor;

	public Vector2 scrollPosition = Vector2.zero;
	public Resolution[] resolutions = Screen.resolutions;
	public int[] resolutionWidth = new int[Screen.resolutions.Length];
	public int[] resolutionHeight = new int[Screen.resolutions.Length];
	private string resolutionConversion;

	public AudioClip blip;
	public bool display;
	public bool textDisplayed;
	public GameObject objMarker;

	void Awake(){
		

	}
	// Use this for initialization
	void Start () 
	{
		audioSetup();
		
		display = true;
		paused = false;
		options = false;
		resume = false;
		restart = false;
		quit = false;
		tutorial = true;
		
		player = GameObject.FindGameObjectWithTag ("Player");
		objMarker = GameObject.FindGameObjectWithTag ("objMarker");

		setResInOptions ();
	}
	
	/// <summary>
	/// Finds the index of the current screen size. When several entries share a size, for example
	/// at different refresh rates, the last match wins. If nothing matches, x keeps its previous
	/// value.
	/// </summary>
	void setResInOptions(){

		Resolution[] res = Screen.resolutions;

		resArrayBound = Screen.resolutions.Length - 1;
		
		for (int i = 0; i <= resArrayBound; i++)
		{
			if (res[i].height == Screen.height && res[i].width == Screen.width)
				x = i;
		}
	}

	// Update is called once per frame
	void Update () 
	{
		CheckForInput();
		
		menuBoolCheck();
		tutSet();
	}
	
	void audioSetup(){
		
		// With no volume saved yet the listener takes the menu's default of 0.5.
		sfxVolume = PlayerPrefs.GetFloat("Volume", .5f);
		AudioListener.volume = sfxVolume;
	}
	
	/// <summary>
	/// This runs every frame, so the TUT preference always follows tutorial, which is set only in
	/// Start here.
	/// </summary>
	void tutSet(){
		
		if(tutorial){
			tutString = "ON";
			PlayerPrefs.SetInt("TUT",1);
		}
		else if (!tutorial){
			tutString = "OFF";
			PlayerPrefs.SetInt("TUT",0);
		}
	}
	
	void OnGUI()
	{
		if (display){
			GUI.skin = test;
			GUI.depth = 0;
			//https://docs.unity3d.com/ScriptReference/GUI-matrix.html

			scale.x = Screen.width/originalWidth;
			// At 1920x1080 the scale is 6.4 by 5.4, so the 300x200 canvas fills the screen. It
			// stretches unevenly when the aspect ratio isn't 3:2.
			scale.y = Screen.height/originalHeight;
			scale.z = 1;

			// alternative to normalizing #s; apply scale matrix to gui elements
			Matrix4x4 oldMatrix = GUI.matrix;
			GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
			
			if (paused || (paused && options)){
				// The header is 98 units wide, so x = 150 - 49 = 101 centres it, and y = 200 -
				// 171.4 ≈ 28.6.
				GUI.Box (new Rect (originalWidth/2 - 49, originalHeight - ((originalHeight/7)*6), 98f, 22f), string.Empty, HeaderStyle);
			}
			
			if (paused && !options){
				GUI.depth = 0;
				GUI.Box (new Rect (originalWidth/2 - 55, originalHeight - ((originalHeight/4)*3) + 10, 111f, 84f), string.Empty, BGStyle);
				if(GUI.Button (new Rect (originalWidth/2 - 33, originalHeight - ((originalHeight/4)*3) + 14, 67f, 18f), string.Empty, ResumeStyle)){
					// hideGUI reads paused before it is cleared, so with paused still true it
					// shows the HUD again. Clearing paused first would hide the HUD instead.
					blipPlay();
					hideGUI();
					paused = false;
					Time.timeScale = 1f;
				}
				if(GUI.Button (new Rect (originalWidth/2 - 31, originalHeight - ((originalHeight/4)*3) + 32, 63f, 18f), string.Empty, RestartStyle)){
					// The Reset snapshot values are copied into the live keys before the reload,
					// so the reloaded level reads them at start.
					PlayerPrefs.SetInt("Minerals", PlayerPrefs.GetInt("ResetMinerals"));
					PlayerPrefs.SetFloat("PlayerHealth", PlayerPrefs.GetFloat("ResetHealth"));
					PlayerPrefs.SetFloat("Shields", PlayerPrefs.GetFloat("ResetShields"));
					PlayerPrefs.SetInt("LaserTemp", PlayerPrefs.GetInt("ResetLaserTemp"));
					PlayerPrefs.SetInt("ShieldsOn", PlayerPrefs.GetInt("ResetShieldsOn"));
					blipPlay();
					Application.LoadLevel(Application.loadedLevel);
					// Time.timeScale survives a scene load, so without this reset the reloaded
					// level would start frozen at 0.
					paused = false;
					Time.timeScale = 1f;
				}
				if(GUI.Button (new Rect (originalWidth/2 - 33, originalHeight - ((originalHeight/4)*3) + 50, 66f, 18f), string.Empty, OptionsStyle)){
					blipPlay();
					options = true;
				}
				if(GUI.Button (new Rect (originalWidth/2 - 51, originalHeight - ((originalHeight/4)*3) + 68, 103f, 18f), string.Empty, QuitStyle)){
					blipPlay();
					// Loads the scene at build index 0 and, as with restart, puts time back to
					// normal speed.
					Application.LoadLevel(0);
					Time.timeScale = 1f;
				}

				//set cursor to mouse position
				Vector2 mousePosTemp = Event.current.mousePosition;
				// Draws a 9 by 9 cursor texture shifted 3 units up and left of the pointer, in
				// canvas units.
				GUI.DrawTexture(new Rect(mousePosTemp.x - 3, Event.current.mousePosition.y - 3, cursorSizeX, cursorSizeY), cursor);
			}
		
			if (options){

				//set options menu slider to have square shaped controller
				test.horizontalSliderThumb.fixedWidth = 1f;
				test.horizontalSliderThumb.fixedHeight = 9f;
				test.horizontalSliderThumb = SFXSliderStyle;

				ResStyle.fontSize = 8;
				
				GUI.Box (new Rect (originalWidth/2 - 55.5f, originalHeight/2 - 41.5f, 111f, 83f), string.Empty, OptionsBGStyle);
				// The slider sets the listener's volume straight away, so changes can be heard
				// while dragging. Only Apply stores the value.
				sfxVolume = GUI.HorizontalSlider (new Rect((originalWidth - 142), originalHeight - (originalHeight) + 86, 38, 10), sfxVolume, 0, 1);
				AudioListener.volume = sfxVolume;
				Resolution[] res = Screen.resolutions;
				
				int resLen = res.Length;
				
				Debug.Log(resArrayBound);
				GUI.Box (new Rect (originalWidth - 140, originalHeight - originalHeight + 75, 26, 6), res[x].width + "X" + res[x].height, ResStyle);
				// The increase arrow sits at 194 for heights under 1000 and at 198 for four-digit
				// heights.
				if(res[x].height < 1000)
				{
					if(GUI.Button (new Rect (originalWidth - 106, originalHeight - originalHeight + 77, 3, 5), string.Empty, IncreaseStyle)){
						blipPlay();
						// Together with the check on the decrease button, this keeps x within 0 to
						// resLen - 1, so res[x] stays a valid index.
						if(x < resLen - 1)
						{
							x++;
						}
					}}
				else if(res[x].height >= 1000)
				{
					if(GUI.Button (new Rect (originalWidth - 102, originalHeight - originalHeight + 77, 3, 5), string.Empty, IncreaseStyle)){
						blipPlay();
						if(x < resLen - 1)
						{
							x++;
						}
					}}
				if(GUI.Button (new Rect (originalWidth - 144, originalHeight - originalHeight + 77, 3, 5), string.Empty, DecreaseStyle)){
					blipPlay();
					if(x > 0)
					{
						x--;
					}
				}
				if(GUI.Button(new Rect (originalWidth/2 - 48, originalHeight - originalHeight + 125, 30, 13), string.Empty, ApplyStyle)){
					blipPlay();
					AudioListener.volume = sfxVolume;
					PlayerPrefs.SetFloat("Volume", sfxVolume);
					// Passes Screen.fullScreen so the current fullscreen mode is kept while the
					// size changes.
					Screen.SetResolution(res[x].width, res[x].height, Screen.fullScreen);
					options = false;
				}
				if(GUI.Button(new Rect (originalWidth/2 + 18, originalHeight - originalHeight + 125, 30, 13), string.Empty, CancelStyle)){
					blipPlay();
					// Cancel reloads the stored volume into sfxVolume and gives it back to the
					// listener, which the slider above has already set.
					sfxVolume = PlayerPrefs.GetFloat("Volume");
					AudioListener.volume = sfxVolume;
					options = false;
				}
			}
			GUI.matrix = oldMatrix;
		}
	}
	
	void resolutionsSetter(){
		for (int i = 0; i > Screen.resolutions.Length; i++){
			resolutions[i] = Screen.resolutions[i];
			
			resolutionWidth[i] = resolutions[i].width;
			resolutionHeight[i] = resolutions[i].height;
		}
		
		foreach (Resolution temp in resolutions) {
			print(temp.width + "*" + temp.height);
		}
	}
	
	void CheckForInput()
	{
		
		// The main camera needs UpgradeMenu and, in the three named levels, the matching
		// controller. For those levels textDisplayed copies the controller's displayingText. In
		// any other scene it keeps its last value.
		UpgradeMenu menu = (UpgradeMenu)Camera.main.GetComponent("UpgradeMenu");
		
		if(Application.loadedLevelName == "Level2"){

			Level1Controller levelController = (Level1Controller)Camera.main.GetComponent("Level1Controller");
			if(levelController.displayingText){
				textDisplayed = true;
			}
			else{
				textDisplayed = false;
			}
		}

		if(Application.loadedLevelName == "Level1"){

			Level2Controller levelController = (Level2Controller)Camera.main.GetComponent("Level2Controller");
			if(levelController.displayingText){
				textDisplayed = true;
			}
			else{
				textDisplayed = false;
			}
		}

		if(Application.loadedLevelName == "Level3"){
			
			Level3Controller levelController = (Level3Controller)Camera.main.GetComponent("Level3Controller");
			if(levelController.displayingText){
				textDisplayed = true;
			}
			else{
				textDisplayed = false;
			}
		}

		if(!menu.pause && !textDisplayed){
			if(Input.GetKeyDown(KeyCode.Escape) && !paused)
			{
				// This is called while paused is still false, so it hides the HUD. The flag is set
				// afterwards.
				hideGUI();
				paused = true;
				Time.timeScale = 0f;
			}}
	}
	
	/// <summary>
	/// Whether to hide or show is decided by paused at the time of the call: false hides the five
	/// components and true shows them. Callers must flip paused after calling.
	/// </summary>
	private void hideGUI(){
		if (paused == false){	//then make gui invisible
			EngineToggle engineToggle = (EngineToggle)Camera.main.GetComponent("EngineToggle");
			engineToggle.display = false;
			PauseMenu pauseMenu = (PauseMenu)Camera.main.GetComponent("PauseMenu");
			pauseMenu.display = false;
			HullGUI2 hullGUI = (HullGUI2)Camera.main.GetComponent("HullGUI2");
			hullGUI.display = false;
			Player playerScript = (Player)player.GetComponent("Player");
			playerScript.display = false;
			LaserOverheatGUI2 overheat = (LaserOverheatGUI2)Camera.main.GetComponent("LaserOverheatGUI2");
			overheat.display = false;
		}
		else if (paused == true){//make gui visible
			EngineToggle engineToggle = (EngineToggle)Camera.main.GetComponent("EngineToggle");
			engineToggle.display = true;
			PauseMenu pauseMenu = (PauseMenu)Camera.main.GetComponent("PauseMenu");
			pauseMenu.display = true;
			HullGUI2 hullGUI = (HullGUI2)Camera.main.GetComponent("HullGUI2");
			hullGUI.display = true;
			Player playerScript = (Player)player.GetComponent("Player");
			playerScript.display = true;
			LaserOverheatGUI2 overheat = (LaserOverheatGUI2)Camera.main.GetComponent("LaserOverheatGUI2");
			overheat.display = true;
		}
	}
	
	private void menuBoolCheck()
	{
		// Clears the menu's action flags whenever the game isn't paused.
		if(paused == false)
		{
			resume = false;
			quit = false;
			restart = false;
		}
	}
	
	void blipPlay(){
		// Needs an AudioSource on the same GameObject. PlayOneShot lets repeated blips overlap
		// instead of cutting each other off.
		GetComponent<AudioSource>().PlayOneShot(blip);
	}
}
