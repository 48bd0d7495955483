/*
 * Runs Level 2's scripted sequence of dialogue pages, eyeball waves, eyeball spawners and a final
 * warp point. Update opens the intro once, pages with Enter through textSwitch, and watches public
 * fields (initialEyeCount, and spawnerCount via objective2WorkAround) that this class never
 * lowers, to open later messages. Each message sets displayingText, freezes Time.timeScale and
 * calls hideBottomGUI to hide the HUD. The page that closes a message restores time, re-shows the
 * HUD and spawns the next wave or target, while OnGUI draws the current page in a screen-scaled
 * box.
 */
using System;
using UnityEngine;

public class Level2Controller : MonoBehaviour
{
	public GUIStyle textArea;
	private Vector3 scale;
	private GameObject player;
	public GameObject eyeball;
	public GameObject eyeballSpawner;
	public GameObject warpPoint;
	private string text1;
	private string text2;
	private string text3;
	private string text4;
	private string text5;
	private string text6;
	private string text7;
	private string text8;
	private string text9;
	private string text10;
	private string text11;
	private string text12;
	/// <summary>
	/// Compared by value against text1 to text12 in textSwitch to work out which page is showing.
	/// </summary>
	public string activeText = string.Empty;
	/// <summary>
	/// Virtual 300x200 layout that OnGUI scales to the real screen size.
	/// </summary>
	private float originalWidth = 300f;
	private float originalHeight = 200f;
	public bool displayingText;
	/// <summary>
	/// Starts true so the first Update opens the intro message; Update clears it straight after, so
	/// that happens once.
	/// </summary>
	public bool objective1 = true;
	public bool objective2;
	/// <summary>
	/// Must reach 0 to start objective 2; the only write here is the 99999 in objective2sub.
	/// </summary>
	public int initialEyeCount = 10;
	/// <summary>
	/// Read only by objective2WorkAround, where 2, 1 and 0 pick the three spawner-progress
	/// messages.
	/// </summary>
	public int spawnerCount = 3;
	public bool obj2p1;
	public bool obj2p2;
	public bool obj2p3;
	private GameObject objMarker;

	private void Start()
	{
		this.player = GameObject.FindGameObjectWithTag("Player");
		this.textSetter();
		this.objMarker = GameObject.FindGameObjectWithTag("objMarker");
	}

	private void Update()
	{
		if (this.objective1)
		{
			this.objective1sub();
			this.objective1 = false;
		}
		this.textSwitch();
		if (this.objective2)
		{
			this.objective2sub();
		}
		// Runs after objective2sub, so a flag raised here when the count hits 0 is acted on in the
		// next frame.
		this.objective2check();
		if (this.obj2p1)
		{
			this.objective2pt1();
		}
		if (this.obj2p2)
		{
			this.objective2pt2();
		}
		if (this.obj2p3)
		{
			this.objective2pt3();
		}
	}

	/// <summary>
	/// Turns spawnerCount into a one-shot flag: 2 raises obj2p1 (text8), 1 raises obj2p2 (text9), 0
	/// raises obj2p3 (text10), any other value does nothing. Update picks the flag up on its next
	/// run and clears it.
	/// </summary>
	public void objective2WorkAround()
	{
		if (this.spawnerCount == 2)
		{
			this.obj2p1 = true;
		}
		if (this.spawnerCount == 1)
		{
			this.obj2p2 = true;
		}
		if (this.spawnerCount == 0)
		{
			this.obj2p3 = true;
		}
	}

	private void objective1sub()
	{
		// displayingText is set before hideBottomGUI, which reads it to choose between hiding and
		// showing the HUD.
		this.displayingText = true;
		Time.timeScale = 0f;
		this.hideBottomGUI();
		this.activeText = this.text1;
	}

	private void objective2check()
	{
		if (this.initialEyeCount == 0)
		{
			this.objective2 = true;
		}
	}

	private void objective2sub()
	{
		if (this.initialEyeCount == 0 && this.objective2)
		{
			this.displayingText = true;
			this.activeText = this.text6;
			this.hideBottomGUI();
			Time.timeScale = 0f;
			// Moves the count far from 0 so objective2check does not raise objective2 again and
			// replay text6.
			this.initialEyeCount = 99999;
			this.objective2 = false;
		}
	}

	private void objective2pt1()
	{
		this.displayingText = true;
		this.activeText = this.text8;
		this.hideBottomGUI();
		Time.timeScale = 0f;
		this.obj2p1 = false;
	}

	private void objective2pt2()
	{
		this.displayingText = true;
		this.activeText = this.text9;
		this.hideBottomGUI();
		Time.timeScale = 0f;
		this.obj2p2 = false;
	}

	private void objective2pt3()
	{
		this.displayingText = true;
		this.activeText = this.text10;
		this.hideBottomGUI();
		Time.timeScale = 0f;
		this.obj2p3 = false;
	}

	private void textSetter()
	{
		this.text1 = "MAMA: rerouting backup power to generator, systems returning online, shields at 100%, hull integrety sufficient, oxygen sufficient, weapons operational, normal operations available. (PRESS ENTER)";
		this.text2 = "MAMA: Attention pilot, navigation systems indicate that you have gone approximately 9999999x10 light years outside of your allocated work quadrent, please return your ship to the nearest(PRESS ENTER)";
		this.text3 = "MAMA: makka brand spacedock for a disciplinary hearing and subsequent dismissal from makka astromotive's resource allocation division. Until this condition is met the terms and co......(PRESS ENTER)";
		this.text4 = "MAMA: WARNING! multiple unidentified organisms inbound, pilots are advised to prepare for potential conflict through use of your makka brand laser turret and enable the shields using the(PRESS ENTER)";
		this.text5 = "MAMA: (Q) Key on your console. Makka astromotive also reminds you that any damage to the ship will be the responsibility of the piolet. (Press enter to continue)";
		this.text6 = "MAMA: radar scans indicate that there is no longer an unknown organic threat in the immidiate vicinity. However there are also indications of larger clusters of a combination of (PRESS ENTER)";
		this.text7 = "MAMA: organic material and stone. official guidelines state that you should investigate these entities and report the findings back to your supervisor (PRESS ENTER TO CONTINUE)";
		this.text8 = "MAMA: 2 more organic anomalies in the immidiate vicinity (PRESS ENTER TO CONTINUE)";
		this.text9 = "MAMA: 1 more organic anomalie in the immidiate vicinity (PRESS ENTER TO CONTINUE)";
		this.text10 = "MAMA: all organic anomalies in the immidiate vicinity have been destroyed (PRESS ENTER)";
		this.text11 = "MAMA: WARNING! Similar electrical disturbance detected with an increased stability of 134592%. Investigation of the disturbance is prohibited due to potential damage(PRESS ENTER)";
		this.text12 = "MAMA: to makka astromotive property.(PRESS ENTER TO CONTINUE)";
	}

	private void textSwitch()
	{
		// With Time.timeScale at 0 Update still runs, so Enter is read while a message holds the
		// game frozen.
		if (this.displayingText && (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)))
		{
			// Pages form four chains: text1 to text5 (intro, ending in the first wave), text6 to
			// text7 (first spawner), text8 and text9 (one more spawner each), and text10 to text12
			// (warp point). A press advances at most one page, because no later check in the same
			// call matches the page just set.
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
				this.activeText = this.text4;
			}
			else if (this.activeText == this.text4)
			{
				this.activeText = this.text5;
			}
			else if (this.activeText == this.text5)
			{
				// activeText stays at text5, but with displayingText now false further Enter
				// presses are ignored until another message opens.
				Time.timeScale = 1f;
				this.displayingText = false;
				this.hideBottomGUI();
				// Spawns 10 eyeballs, the same number as initialEyeCount's default.
				for (int i = 0; i < 10; i++)
				{
					this.spawnEnemy();
				}
			}
			if (this.activeText == this.text6)
			{
				this.activeText = this.text7;
			}
			else if (this.activeText == this.text7)
			{
				Time.timeScale = 1f;
				this.displayingText = false;
				this.hideBottomGUI();
				this.spawnSpawner();
				// The marker is aimed at an object tagged EyeSpawner; FindGameObjectWithTag
				// returns a single match.
				ObjectiveMarkerRotate objectiveMarkerRotate = (ObjectiveMarkerRotate)this.objMarker.GetComponent("ObjectiveMarkerRotate");
				objectiveMarkerRotate.target = GameObject.FindGameObjectWithTag("EyeSpawner");
			}
			// text8 and text9 each close their message and spawn one more spawner, giving three in
			// all with the one after text7.
			if (this.activeText == this.text8)
			{
				this.displayingText = false;
				Time.timeScale = 1f;
				this.hideBottomGUI();
				this.spawnSpawner();
				ObjectiveMarkerRotate objectiveMarkerRotate = (ObjectiveMarkerRotate)this.objMarker.GetComponent("ObjectiveMarkerRotate");
				objectiveMarkerRotate.target = GameObject.FindGameObjectWithTag("EyeSpawner");
			}
			if (this.activeText == this.text9)
			{
				this.displayingText = false;
				Time.timeScale = 1f;
				this.hideBottomGUI();
				this.spawnSpawner();
				ObjectiveMarkerRotate objectiveMarkerRotate = (ObjectiveMarkerRotate)this.objMarker.GetComponent("ObjectiveMarkerRotate");
				objectiveMarkerRotate.target = GameObject.FindGameObjectWithTag("EyeSpawner");
			}
			if (this.activeText == this.text10)
			{
				this.activeText = this.text11;
			}
			else if (this.activeText == this.text11)
			{
				this.activeText = this.text12;
			}
			else if (this.activeText == this.text12)
			{
				// Warp point lands within 50 units of the player on x and y, like a spawner. The
				// camera's PauseMenu gets radarBlip9Active alongside the marker retarget.
				Vector3 position;
				position.x = UnityEngine.Random.Range(this.player.transform.position.x - 50f, this.player.transform.position.x + 50f);
				position.y = UnityEngine.Random.Range(this.player.transform.position.y - 50f, this.player.transform.position.y + 50f);
				position.z = -4.5f;
				UnityEngine.Object.Instantiate(this.warpPoint, position, new Quaternion(0f, 0f, 0f, 0f));
				ObjectiveMarkerRotate objectiveMarkerRotate = (ObjectiveMarkerRotate)this.objMarker.GetComponent("ObjectiveMarkerRotate");
				objectiveMarkerRotate.target = GameObject.FindGameObjectWithTag("WarpPoint");
				PauseMenu pauseMenu = (PauseMenu)Camera.main.GetComponent("PauseMenu");
				pauseMenu.radarBlip9Active = true;
				this.displayingText = false;
				Time.timeScale = 1f;
				this.hideBottomGUI();
			}
		}
	}

	/// <summary>
	/// Picks a point in a 100x100 square centred on the player: a player at (10, -5) gives x in
	/// [-40, 60] and y in [-55, 45], with z fixed at -4.5.
	/// </summary>
	private void spawnSpawner()
	{
		Vector3 position;
		position.x = UnityEngine.Random.Range(this.player.transform.position.x - 50f, this.player.transform.position.x + 50f);
		position.y = UnityEngine.Random.Range(this.player.transform.position.y - 50f, this.player.transform.position.y + 50f);
		position.z = -4.5f;
		UnityEngine.Object.Instantiate(this.eyeballSpawner, position, new Quaternion(0f, 0f, 0f, 0f));
	}

	/// <summary>
	/// Same as spawnSpawner but within 20 units, so a player at (0, 0) gives x and y in [-20, 20];
	/// it uses this object's rotation.
	/// </summary>
	private void spawnEnemy()
	{
		Vector3 position;
		position.x = UnityEngine.Random.Range(this.player.transform.position.x - 20f, this.player.transform.position.x + 20f);
		position.y = UnityEngine.Random.Range(this.player.transform.position.y - 20f, this.player.transform.position.y + 20f);
		position.z = -4.5f;
		UnityEngine.Object.Instantiate(this.eyeball, position, base.transform.rotation);
	}

	/// <summary>
	/// Sets the display flag of EngineToggle, PauseMenu, HullGUI2 and LaserOverheatGUI2 on the main
	/// camera, and of Player on the player, to the opposite of displayingText. Callers therefore
	/// update displayingText first.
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
		// Scales the 300x200 layout to the screen: a 1200x800 screen gives scale (4, 4). The
		// earlier GUI.matrix is saved and put back at the end.
		this.scale.x = Screen.width / this.originalWidth;
		this.scale.y = Screen.height / this.originalHeight;
		this.scale.z = 1f;
		Matrix4x4 matrix = GUI.matrix;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, this.scale);
		if (this.displayingText)
		{
			// Virtual rect (45, 130, 210, 60); its height uses originalWidth * 0.2, which is 60.
			GUI.TextArea(new Rect(this.originalWidth * 0.15f, this.originalHeight * 0.65f, this.originalWidth * 0.7f, this.originalWidth * 0.2f), this.activeText, 200, this.textArea);
		}
		GUI.matrix = matrix;
	}
}
