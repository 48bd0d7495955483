/*
 * Runs Level 3's short scripted briefing. On its first frame it freezes time, hides the HUD and
 * shows text1, then each Enter press pages to text2 and text3. Closing text3 spawns a warp point
 * near the player, points the objective marker at it and turns on radarBlip9Active. It then
 * re-shows the HUD and restores time, while OnGUI draws the current page in a box scaled from a
 * 300x200 layout.
 */
using System;
using UnityEngine;

public class Level3Controller : MonoBehaviour
{
	private string activeText;
	private string text1;
	private string text2;
	private string text3;
	private string text4;
	public GameObject warpPoint;
	public bool displayingText;
	/// <summary>
	/// Starts true so the first Update opens the briefing; objective1 clears it, so that happens
	/// once.
	/// </summary>
	public bool objective1bool = true;
	private Vector3 scale;
	private GameObject player;
	public GUIStyle textArea;
	private GameObject objMarker;
	private float originalWidth = 300f;
	private float originalHeight = 200f;

	private void Start()
	{
		this.player = GameObject.FindGameObjectWithTag("Player");
		this.objMarker = GameObject.FindGameObjectWithTag("objMarker");
		this.textSetter();
	}

	private void Update()
	{
		if (this.objective1bool)
		{
			this.objective1();
		}
		this.textSwitch();
	}

	private void objective1()
	{
		// Set before hideBottomGUI, which hides the HUD only while this is true.
		this.displayingText = true;
		this.activeText = this.text1;
		this.hideBottomGUI();
		// Update keeps running at timeScale 0, so textSwitch still reads Enter while the game is
		// frozen.
		Time.timeScale = 0f;
		this.objective1bool = false;
	}

	private void textSetter()
	{
		this.text1 = "MAMA: initial scan's of the area detect a number of entities composed of a bone like material with a significantly increased density. a small electrocurrent also seems to link the (PRESS ENTER)";
		this.text2 = "MAMA: bones together in a similar way to a laser based alarm system. advised directive is to avoid disturbing the entities and exit the area as soon as possiable (PRESS ENTER)";
		this.text3 = "Travel into the warp point to end the demo or dont, who listens to text on a screen anyway (PRESS ENTER TO CONTINUE)";
	}

	private void textSwitch()
	{
		// As in Level 2, Enter pages only while a message is open, so once text3 has closed it
		// spawns no further warp point.
		if (this.displayingText && (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)))
		{
			if (this.activeText == this.text1)
			{
				this.activeText = this.text2;
			}
			else if (this.activeText == this.text2)
			{
				this.activeText = this.text3;
			}
			else if (this.activeText == this.text3)
			{
				// Picks a point within 50 units of the player on x and y: a player at (0, 0) gives
				// a point in [-50, 50] on both axes, with z fixed at -4.5.
				Vector3 position;
				position.x = UnityEngine.Random.Range(this.player.transform.position.x - 50f, this.player.transform.position.x + 50f);
				position.y = UnityEngine.Random.Range(this.player.transform.position.y - 50f, this.player.transform.position.y + 50f);
				position.z = -4.5f;
				UnityEngine.Object.Instantiate(this.warpPoint, position, new Quaternion(0f, 0f, 0f, 0f));
				ObjectiveMarkerRotate objectiveMarkerRotate = (ObjectiveMarkerRotate)this.objMarker.GetComponent("ObjectiveMarkerRotate");
				// FindGameObjectWithTag returns one WarpPoint-tagged object, which the marker then
				// tracks.
				objectiveMarkerRotate.target = GameObject.FindGameObjectWithTag("WarpPoint");
				PauseMenu pauseMenu = (PauseMenu)Camera.main.GetComponent("PauseMenu");
				pauseMenu.radarBlip9Active = true;
				// Cleared before hideBottomGUI so that call shows the HUD again.
				this.displayingText = false;
				this.hideBottomGUI();
				Time.timeScale = 1f;
				this.objective1bool = false;
			}
		}
	}

	/// <summary>
	/// Sets the display flag of EngineToggle, PauseMenu, HullGUI2 and LaserOverheatGUI2 on the main
	/// camera, and of Player on the player. It writes false while a message is open and true
	/// otherwise.
	/// </summary>
	public void hideBottomGUI()
	{
		if (this.displayingText)
		{
			EngineToggle engineToggle = (EngineToggle)Camera.main.GetComponent("EngineToggle");
			engineToggle.display = false;
			PauseMenu pauseMenu = (PauseMenu)Camera.main.GetComponent("PauseMenu");
			pauseMenu.display = false;
			HullGUI2 hullGUI = (HullGUI2)Camera.main.GetComponent("HullGUI2");
			hullGUI.display = false;
			Player playerScript = (Player)this.player.GetComponent("Player");
			playerScript.display = false;
			LaserOverheatGUI2 laserOverheatGUI = (LaserOverheatGUI2)Camera.main.GetComponent("LaserOverheatGUI2");
			laserOverheatGUI.display = false;
		}
		if (!this.displayingText)
		{
			EngineToggle engineToggle = (EngineToggle)Camera.main.GetComponent("EngineToggle");
			engineToggle.display = true;
			PauseMenu pauseMenu = (PauseMenu)Camera.main.GetComponent("PauseMenu");
			pauseMenu.display = true;
			HullGUI2 hullGUI = (HullGUI2)Camera.main.GetComponent("HullGUI2");
			hullGUI.display = true;
			Player playerScript = (Player)this.player.GetComponent("Player");
			playerScript.display = true;
			LaserOverheatGUI2 laserOverheatGUI = (LaserOverheatGUI2)Camera.main.GetComponent("LaserOverheatGUI2");
			laserOverheatGUI.display = true;
		}
	}

	private void OnGUI()
	{
		GUI.depth = 0;
		// A 1200x800 screen gives scale (4, 4); the previous GUI.matrix is saved and put back at
		// the end.
		this.scale.x = Screen.width / this.originalWidth;
		this.scale.y = Screen.height / this.originalHeight;
		this.scale.z = 1f;
		Matrix4x4 matrix = GUI.matrix;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, this.scale);
		if (this.displayingText)
		{
			// Virtual rect (45, 130, 210, 60), whose height reuses originalWidth * 0.2. At scale 4
			// it covers x 180 to 1020 and y 520 to 760 in pixels.
			GUI.TextArea(new Rect(this.originalWidth * 0.15f, this.originalHeight * 0.65f, this.originalWidth * 0.7f, this.originalWidth * 0.2f), this.activeText, 200, this.textArea);
		}
		GUI.matrix = matrix;
	}
}
