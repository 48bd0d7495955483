/*
 * Tab opens and closes an in-game upgrade shop. Opening it freezes game time and switches off the
 * other displays; closing it restores both. While open, OnGUI reads the player's minerals and
 * draws a panel laid out in a fixed 300 by 200 space scaled to the screen. The panel offers three
 * 20-mineral purchases: laser damage, shield decay and shield recharge. A laser purchase changes
 * the menu's damage and the Laser component together and saves the result under LaserDam; the
 * shield purchases go through Player methods, and getValues then copies the Player and Laser
 * values back into the menu's fields. Each stat is shown as a row of five pips chosen from the
 * current values.
 */
using UnityEngine;

public class UpgradeMenu : MonoBehaviour {
	public GUIStyle BGStyle;
	public GUIStyle textOnly;
	public GUIStyle button;

	/// <summary>
	/// Per-axis factor from the 300 by 200 layout to the real screen, recomputed in each OnGUI. A
	/// 1200 by 600 screen gives 4 across and 3 down, so the panel stretches rather than keeping its
	/// shape.
	/// </summary>
	Vector3 scale;
	private float originalWidth = 300f;
	private float originalHeight = 200f;

	/// <summary>
	/// True while the menu is open. Only tabCheck flips it, and OnGUI draws the panel only while it
	/// is set.
	/// </summary>
	public bool pause;
	int minerals;
	/// <summary>
	/// Kept negative. Each laser purchase subtracts 5, and the pip row treats -10 or above as no
	/// upgrades and -35 or below as all five.
	/// </summary>
	public int damage = -10;
	/// <summary>
	/// Menu copy of Player.decayRate, refreshed by getValues. The shield purchase is allowed only
	/// while this copy is above 0.1.
	/// </summary>
	public float shields = 0.6f;
	public float rechargeRate = 0.1f;

	GameObject player;
	GameObject warpPoint;

	public GameObject laser;
	
	public Texture2D upgrade0;
	public Texture2D upgrade1;
	public Texture2D header;

	/// <summary>
	/// Refreshed from the saved LaserDam value every frame in Update, so it reads 0 until some
	/// LaserDam value has been stored.
	/// </summary>
	public int damageBugFix;

	GameObject objMarker;

	void Start () {

		pause = false;
		player = GameObject.FindGameObjectWithTag("Player");
		warpPoint = GameObject.FindGameObjectWithTag("WarpPoint");

		// The saved value is negative, as the purchase and display checks use it; a saved 0 means
		// nothing saved yet, as in Laser.Start. The laser prefab takes the saved damage too.
		if (PlayerPrefs.GetInt("LaserDam") != 0){
			damage = PlayerPrefs.GetInt("LaserDam");
			((Laser) laser.GetComponent("Laser")).damage = damage;
		}
		// Unlike the damage, these are read whether or not a value was saved, and PlayerPrefs
		// returns 0 for a missing key, replacing the field defaults.
		shields = PlayerPrefs.GetFloat("ShieldDecay");
		rechargeRate = PlayerPrefs.GetFloat("ShieldRecharge");

		objMarker = GameObject.FindGameObjectWithTag("objMarker");
	
	}
	
	void Update () {

		// Update keeps running when Time.timeScale is 0, so the Tab check still works while the
		// menu holds the game paused.
		tabCheck();
		damageBugFix = PlayerPrefs.GetInt("LaserDam");

	}
	
	void OnGUI () {
		GUI.depth = 0;

		scale.x = Screen.width/originalWidth;
		scale.y = Screen.height/originalHeight;
		scale.z = 1;
		var svMat = GUI.matrix;
		// From here on every rectangle is in layout units, so the numbers below are positions in
		// the 300 by 200 space.
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);

		if(pause == true){
			// originalWidth is used for the vertical placement too. The box sits at x 60, y about
			// 51.4, and is 180 wide and 90 high.
			GUI.Box (new Rect(originalWidth / 2 - originalWidth * 0.3f, originalWidth / 4.2f - 20f, originalWidth * 0.6f, originalWidth * 0.3f), string.Empty, BGStyle);
			
			Player playerScript = (Player) player.GetComponent("Player");
			// Read fresh on every GUI event, so the shown count follows mineral changes made
			// elsewhere.
			minerals = playerScript.minerals;

			// originalWidth / 1.5f is 200, the anchor for every label, button and pip on the
			// panel.
			GUI.Box(new Rect(originalWidth / 1.5f - 75, 50, 50, 20), "Minerals: " + minerals, textOnly);

			GUI.Box(new Rect(originalWidth / 1.5f - 139, 67, 50, 20), "Laser: ", textOnly);
			GUI.Box(new Rect(originalWidth / 1.5f - 120, 86, 50, 20), "Shield Battery: ", textOnly);
			GUI.Box(new Rect(originalWidth / 1.5f - 116, 105, 50, 20), "Shield Recharge: ", textOnly);

			// The three buttons are drawn with no text at x 105, 145 and 150, each about 7.3 by
			// 8.7 units, beside their labels.
			if (GUI.Button(new Rect(originalWidth / 1.5f - 95, 73, 22f / 3f, 26f / 3f), string.Empty, button)){
				// The purchase is allowed while damage is above -35, and both the menu value and
				// the Laser component drop by 5. At -35 the pip row reads all five lit, the most
				// there is.
				if(playerScript.minerals >= 20 && damage > -35){
					playerScript.minerals -= 20;
					damage -= 5;
					laserChange();
				}
			}

			// This limit checks the menu's own shields copy, which changes only in Start and
			// getValues, not when Player.decayRate changes by itself.
			if (GUI.Button(new Rect(originalWidth / 1.5f - 55, 92, 22f / 3f, 26f / 3f), string.Empty, button)){
				if (playerScript.minerals >= 20 && shields > 0.1f){
					playerScript.decreaseDecay();
					playerScript.minerals -= 20;
					// Refreshes all of the menu's copies, including damage, which takes the Laser
					// component's value here.
					getValues();
				}
			}

			if (GUI.Button(new Rect(originalWidth / 1.5f - 50, 111, 22f / 3f, 26f / 3f), string.Empty, button)){
				// Unlike the shield button, this limit reads the Player value directly, so
				// purchases go through while shieldRechargeVar is below 0.6.
				if (playerScript.minerals >= 20 && playerScript.shieldRechargeVar < 0.6f){
					playerScript.increaseRechargeRate();
					playerScript.minerals -= 20;
					getValues();
				}
			}


			
			// Buttons are handled before the pips are drawn, so a purchase shows in the pip rows
			// during the same GUI pass.
			GUI.DrawTexture(new Rect(originalWidth / 1.5f - 100, 25, 100, 22), header);

			// Pips sit 10 units apart at x 130 to 170; upgrade1 marks a bought level and upgrade0
			// an open one. Only -10 or above, the exact steps -15 to -30, and -35 or below match a
			// branch. A value between the steps, such as -12, matches none and leaves the row
			// empty.
			if (damage >= -10){
				GUI.DrawTexture(new Rect(originalWidth / 1.5f - 70, 73, 22f / 3f, 26f / 3f), upgrade0);
				GUI.DrawTexture(new Rect(originalWidth / 1.5f - 60, 73, 22f / 3f, 26f / 3f), upgrade0);
				GUI.DrawTexture(new Rect(originalWidth / 1.5f - 50, 73, 22f / 3f, 26f / 3f), upgrade0);
				GUI.DrawTexture(new Rect(originalWidth / 1.5f - 40, 73, 22f / 3f, 26f / 3f), upgrade0);
				GUI.DrawTexture(new Rect(originalWidth / 1.5f - 30, 73, 22f / 3f, 26f / 3f), upgrade0);
			}
			else if (damage == -15){
				GUI.DrawTexture(new Rect(originalWidth / 1.5f - 70, 73, 22f / 3f, 26f / 3f), upgrade1);
				GUI.DrawTexture(new Rect(originalWidth / 1.5f - 60, 73, 22f / 3f, 26f / 3f), upgrade0);
				GUI.DrawTexture(new Rect(originalWidth / 1.5f - 50, 73, 22f / 3f, 26f / 3f), upgrade0);
				GUI.DrawTexture(new Rect(originalWidth / 1.5f - 40, 73, 22f / 3f, 26f / 3f), upgrade0);
				GUI.DrawTexture(new Rect(originalWidth / 1.5f - 30, 73, 22f / 3f, 26f / 3f), upgrade0);
			}
			else if (damage == -20){
				GUI.DrawTexture(new Rect(originalWidth / 1.5f - 70, 73, 22f / 3f, 26f / 3f), upgrade1);
				GUI.DrawTexture(new Rect(originalWidth / 1.5f - 60, 73, 22f / 3f, 26f / 3f), upgrade1);
				GUI.DrawTexture(new Rect(originalWidth / 1.5f - 50, 73, 22f / 3f, 26f / 3f), upgrade0);
				GUI.DrawTexture(new Rect(originalWidth / 1.5f - 40, 73, 22f / 3f, 26f / 3f), upgrade0);
				GUI.DrawTexture(new Rect(originalWidth / 1.5f - 30, 73, 22f / 3f, 26f / 3f), upgrade0);
			}
			else if (damage == -25){
				GUI.DrawTexture(new Rect(originalWidth / 1.5f - 70, 73, 22f / 3f, 26f / 3f), upgrade1);
				GUI.DrawTexture(new Rect(originalWidth / 1.5f - 60, 73, 22f / 3f, 26f / 3f), upgrade1);
				GUI.DrawTexture(new Rect(originalWidth / 1.5f - 50, 73, 22f / 3f, 26f / 3f), upgrade1);
				GUI.DrawTexture(new Rect(originalWidth / 1.5f - 40, 73, 22f / 3f, 26f / 3f), upgrade0);
				GUI.DrawTexture(new Rect(originalWidth / 1.5f - 30, 73, 22f / 3f, 26f / 3f), upgrade0);
			}
			else if (damage == -30){
				GUI.DrawTexture(new Rect(originalWidth / 1.5f - 70, 73, 22f / 3f, 26f / 3f), upgrade1);
				GUI.DrawTexture(new Rect(originalWidth / 1.5f - 60, 73, 22f / 3f, 26f / 3f), upgrade1);
				GUI.DrawTexture(new Rect(originalWidth / 1.5f - 50, 73, 22f / 3f, 26f / 3f), upgrade1);
				GUI.DrawTexture(new Rect(originalWidth / 1.5f - 40, 73, 22f / 3f, 26f / 3f), upgrade1);
				GUI.DrawTexture(new Rect(originalWidth / 1.5f - 30, 73, 22f / 3f, 26f / 3f), upgrade0);
			}
			else if (damage <= -35){
				GUI.DrawTexture(new Rect(originalWidth / 1.5f - 70, 73, 22f / 3f, 26f / 3f), upgrade1);
				GUI.DrawTexture(new Rect(originalWidth / 1.5f - 60, 73, 22f / 3f, 26f / 3f), upgrade1);
				GUI.DrawTexture(new Rect(originalWidth / 1.5f - 50, 73, 22f / 3f, 26f / 3f), upgrade1);
				GUI.DrawTexture(new Rect(originalWidth / 1.5f - 40, 73, 22f / 3f, 26f / 3f), upgrade1);
				GUI.DrawTexture(new Rect(originalWidth / 1.5f - 30, 73, 22f / 3f, 26f / 3f), upgrade1);
			}

			// Shield pips start at x 167, 10 apart, and a higher decayRate lights fewer of them:
			// 0.6 or more lights none, just under 0.6 down to 0.5 lights one, exactly 0.4 two,
			// exactly 0.3 three, and between 0.11 and 0.3 four.
			if (playerScript.decayRate >= 0.6f){
				GUI.DrawTexture(new Rect(originalWidth / 1.5f - 33, 92, 22f / 3f, 26f / 3f), upgrade0);
				GUI.DrawTexture(new Rect(originalWidth / 1.5f - 23, 92, 22f / 3f, 26f / 3f), upgrade0);
				GUI.DrawTexture(new Rect(originalWidth / 1.5f - 13, 92, 22f / 3f, 26f / 3f), upgrade0);
				GUI.DrawTexture(new Rect(originalWidth / 1.5f - 3, 92, 22f / 3f, 26f / 3f), upgrade0);
				GUI.DrawTexture(new Rect(originalWidth / 1.5f + 7, 92, 22f / 3f, 26f / 3f), upgrade0);
			}
			else if(playerScript.decayRate < 0.6f && playerScript.decayRate > 0.4999f){
				GUI.DrawTexture(new Rect(originalWidth / 1.5f - 33, 92, 22f / 3f, 26f / 3f), upgrade1);
				GUI.DrawTexture(new Rect(originalWidth / 1.5f - 23, 92, 22f / 3f, 26f / 3f), upgrade0);
				GUI.DrawTexture(new Rect(originalWidth / 1.5f - 13, 92, 22f / 3f, 26f / 3f), upgrade0);
				GUI.DrawTexture(new Rect(originalWidth / 1.5f - 3, 92, 22f / 3f, 26f / 3f), upgrade0);
				GUI.DrawTexture(new Rect(originalWidth / 1.5f + 7, 92, 22f / 3f, 26f / 3f), upgrade0);
			}

			else if(playerScript.decayRate == 0.4f){
				GUI.DrawTexture(new Rect(originalWidth / 1.5f - 33, 92, 22f / 3f, 26f / 3f), upgrade1);
				GUI.DrawTexture(new Rect(originalWidth / 1.5f - 23, 92, 22f / 3f, 26f / 3f), upgrade1);
				GUI.DrawTexture(new Rect(originalWidth / 1.5f - 13, 92, 22f / 3f, 26f / 3f), upgrade0);
				GUI.DrawTexture(new Rect(originalWidth / 1.5f - 3, 92, 22f / 3f, 26f / 3f), upgrade0);
				GUI.DrawTexture(new Rect(originalWidth / 1.5f + 7, 92, 22f / 3f, 26f / 3f), upgrade0);
			}

			else if(playerScript.decayRate == 0.3f){
				GUI.DrawTexture(new Rect(originalWidth / 1.5f - 33, 92, 22f / 3f, 26f / 3f), upgrade1);
				GUI.DrawTexture(new Rect(originalWidth / 1.5f - 23, 92, 22f / 3f, 26f / 3f), upgrade1);
				GUI.DrawTexture(new Rect(originalWidth / 1.5f - 13, 92, 22f / 3f, 26f / 3f), upgrade1);
				GUI.DrawTexture(new Rect(originalWidth / 1.5f - 3, 92, 22f / 3f, 26f / 3f), upgrade0);
				GUI.DrawTexture(new Rect(originalWidth / 1.5f + 7, 92, 22f / 3f, 26f / 3f), upgrade0);
			}

			else if(playerScript.decayRate > 0.11f && playerScript.decayRate < 0.3f){
				GUI.DrawTexture(new Rect(originalWidth / 1.5f - 33, 92, 22f / 3f, 26f / 3f), upgrade1);
				GUI.DrawTexture(new Rect(originalWidth / 1.5f - 23, 92, 22f / 3f, 26f / 3f), upgrade1);
				GUI.DrawTexture(new Rect(originalWidth / 1.5f - 13, 92, 22f / 3f, 26f / 3f), upgrade1);
				GUI.DrawTexture(new Rect(originalWidth / 1.5f - 3, 92, 22f / 3f, 26f / 3f), upgrade1);
				GUI.DrawTexture(new Rect(originalWidth / 1.5f + 7, 92, 22f / 3f, 26f / 3f), upgrade0);
			}
			else{
				GUI.DrawTexture(new Rect(originalWidth / 1.5f - 33, 92, 22f / 3f, 26f / 3f), upgrade1);
				GUI.DrawTexture(new Rect(originalWidth / 1.5f - 23, 92, 22f / 3f, 26f / 3f), upgrade1);
				GUI.DrawTexture(new Rect(originalWidth / 1.5f - 13, 92, 22f / 3f, 26f / 3f), upgrade1);
				GUI.DrawTexture(new Rect(originalWidth / 1.5f - 3, 92, 22f / 3f, 26f / 3f), upgrade1);
				GUI.DrawTexture(new Rect(originalWidth / 1.5f + 7, 92, 22f / 3f, 26f / 3f), upgrade1);
			}

			// Recharge pips run from x 170 to 210. The checks compare floats for exact equality
			// with 0.1 to 0.5, lighting one more pip for each step above 0.1.
			if(playerScript.shieldRechargeVar == 0.1f){
				GUI.DrawTexture(new Rect(originalWidth / 1.5f - 30, 111, 22f / 3f, 26f / 3f), upgrade0);
				GUI.DrawTexture(new Rect(originalWidth / 1.5f - 20, 111, 22f / 3f, 26f / 3f), upgrade0);
				GUI.DrawTexture(new Rect(originalWidth / 1.5f - 10, 111, 22f / 3f, 26f / 3f), upgrade0);
				GUI.DrawTexture(new Rect(originalWidth / 1.5f - 0, 111, 22f / 3f, 26f / 3f), upgrade0);
				GUI.DrawTexture(new Rect(originalWidth / 1.5f + 10, 111, 22f / 3f, 26f / 3f), upgrade0);
			}
			else if(playerScript.shieldRechargeVar == 0.2f){
				GUI.DrawTexture(new Rect(originalWidth / 1.5f - 30, 111, 22f / 3f, 26f / 3f), upgrade1);
				GUI.DrawTexture(new Rect(originalWidth / 1.5f - 20, 111, 22f / 3f, 26f / 3f), upgrade0);
				GUI.DrawTexture(new Rect(originalWidth / 1.5f - 10, 111, 22f / 3f, 26f / 3f), upgrade0);
				GUI.DrawTexture(new Rect(originalWidth / 1.5f - 0, 111, 22f / 3f, 26f / 3f), upgrade0);
				GUI.DrawTexture(new Rect(originalWidth / 1.5f + 10, 111, 22f / 3f, 26f / 3f), upgrade0);
			}
			else if(playerScript.shieldRechargeVar == 0.3f){
				GUI.DrawTexture(new Rect(originalWidth / 1.5f - 30, 111, 22f / 3f, 26f / 3f), upgrade1);
				GUI.DrawTexture(new Rect(originalWidth / 1.5f - 20, 111, 22f / 3f, 26f / 3f), upgrade1);
				GUI.DrawTexture(new Rect(originalWidth / 1.5f - 10, 111, 22f / 3f, 26f / 3f), upgrade0);
				GUI.DrawTexture(new Rect(originalWidth / 1.5f - 0, 111, 22f / 3f, 26f / 3f), upgrade0);
				GUI.DrawTexture(new Rect(originalWidth / 1.5f + 10, 111, 22f / 3f, 26f / 3f), upgrade0);
			}
			else if(playerScript.shieldRechargeVar == 0.4f){
				GUI.DrawTexture(new Rect(originalWidth / 1.5f - 30, 111, 22f / 3f, 26f / 3f), upgrade1);
				GUI.DrawTexture(new Rect(originalWidth / 1.5f - 20, 111, 22f / 3f, 26f / 3f), upgrade1);
				GUI.DrawTexture(new Rect(originalWidth / 1.5f - 10, 111, 22f / 3f, 26f / 3f), upgrade1);
				GUI.DrawTexture(new Rect(originalWidth / 1.5f - 0, 111, 22f / 3f, 26f / 3f), upgrade0);
				GUI.DrawTexture(new Rect(originalWidth / 1.5f + 10, 111, 22f / 3f, 26f / 3f), upgrade0);
			}
			else if(playerScript.shieldRechargeVar == 0.5f){
				GUI.DrawTexture(new Rect(originalWidth / 1.5f - 30, 111, 22f / 3f, 26f / 3f), upgrade1);
				GUI.DrawTexture(new Rect(originalWidth / 1.5f - 20, 111, 22f / 3f, 26f / 3f), upgrade1);
				GUI.DrawTexture(new Rect(originalWidth / 1.5f - 10, 111, 22f / 3f, 26f / 3f), upgrade1);
				GUI.DrawTexture(new Rect(originalWidth / 1.5f - 0, 111, 22f / 3f, 26f / 3f), upgrade1);
				GUI.DrawTexture(new Rect(originalWidth / 1.5f + 10, 111, 22f / 3f, 26f / 3f), upgrade0);
			}
			else{
				GUI.DrawTexture(new Rect(originalWidth / 1.5f - 30, 111, 22f / 3f, 26f / 3f), upgrade1);
				GUI.DrawTexture(new Rect(originalWidth / 1.5f - 20, 111, 22f / 3f, 26f / 3f), upgrade1);
				GUI.DrawTexture(new Rect(originalWidth / 1.5f - 10, 111, 22f / 3f, 26f / 3f), upgrade1);
				GUI.DrawTexture(new Rect(originalWidth / 1.5f - 0, 111, 22f / 3f, 26f / 3f), upgrade1);
				GUI.DrawTexture(new Rect(originalWidth / 1.5f + 10, 111, 22f / 3f, 26f / 3f), upgrade1);
			}
				
		}
		// Restoring the saved matrix keeps this scale from carrying over into GUI drawn later in
		// the frame.
		GUI.matrix = svMat;
	}



	void tabCheck(){
		// GetKeyUp is true only in the frame Tab is released, so holding the key toggles the menu
		// only once.
		if(Input.GetKeyUp(KeyCode.Tab)){
			if(!pause){
				// hideGUI runs before pause flips, so it sees the old state: opening the menu
				// hides the other displays, and closing it shows them again.
				hideGUI();
				pause = true;
				// A time scale of 0 stops time-scaled movement and physics. OnGUI and Update still
				// run, so the menu stays usable.
				Time.timeScale = 0;
			}
			else if(pause){
				hideGUI();
				pause = false;
				Time.timeScale = 1;
			}
		}
	
	}

	/// <summary>
	/// Sets the display flag on four main-camera components and on the Player, looking each one up
	/// by string name on every call. The flag is false while pause is still false and true while it
	/// is still true.
	/// </summary>
	void hideGUI(){
		if(!pause){
			EngineToggle engineDisplay = (EngineToggle) Camera.main.GetComponent("EngineToggle");
			engineDisplay.display = false;
			
			PauseMenu pauseMenuDisplay = (PauseMenu) Camera.main.GetComponent("PauseMenu");
			pauseMenuDisplay.display = false;

			HullGUI2 hullDisplay = (HullGUI2) Camera.main.GetComponent("HullGUI2");
			hullDisplay.display = false;

			Player vitals = (Player) player.GetComponent("Player");
			vitals.display = false;

			LaserOverheatGUI2 laserHeatDisplay = (LaserOverheatGUI2) Camera.main.GetComponent("LaserOverheatGUI2");
			laserHeatDisplay.display = false;
		}

		else if(pause){
			EngineToggle engineDisplay = (EngineToggle) Camera.main.GetComponent("EngineToggle");
			engineDisplay.display = true;
			
			PauseMenu pauseMenuDisplay = (PauseMenu) Camera.main.GetComponent("PauseMenu");
			pauseMenuDisplay.display = true;

			HullGUI2 hullDisplay = (HullGUI2) Camera.main.GetComponent("HullGUI2");
			hullDisplay.display = true;

			Player vitals = (Player) player.GetComponent("Player");
			vitals.display = true;

			LaserOverheatGUI2 laserHeatDisplay = (LaserOverheatGUI2) Camera.main.GetComponent("LaserOverheatGUI2");
			laserHeatDisplay.display = true;
		}
	}

	/// <summary>
	/// Writes directly to the Laser component referenced by the laser field and saves the menu's
	/// damage, which every laser takes in Start, so the next laser fired carries the new damage.
	/// </summary>
	void laserChange(){
		Laser laserScript = (Laser) laser.GetComponent("Laser");
		// The component is stepped by 5 from its own value rather than set to damage, so the two
		// agree only if they matched beforehand, as Start ensures when a save exists.
		laserScript.damage -= 5; 
		PlayerPrefs.SetInt("LaserDam", damage);
		
	}

	/// <summary>
	/// Pulls the current values back from the Player and Laser components. The shield buttons call
	/// it after their Player method, so the menu's copies and the shield limit check follow.
	/// </summary>
	void getValues(){
		Player playerScript = (Player) player.GetComponent("Player");
		minerals = playerScript.minerals;
		shields = playerScript.decayRate;
		rechargeRate = playerScript.shieldRechargeVar;

		Laser laserScript = (Laser) laser.GetComponent("Laser");
		damage = laserScript.damage; 
	}

	void storeValuesBetweenLevels(){
	
	}
}
