/*
 * Draws the hull-health gauge in the top-left corner of a 300 by 200 virtual GUI space, choosing
 * one texture per frame from the Player component's PlayerHealth and hullGUIImpact fields. Update
 * runs textureSetter, flashing and impactChange in that order, and each later step may overwrite
 * ActiveTexture, so a hit picture replaces the normal one and the red flash applies only at 10 or
 * below. OnGUI just draws whatever ActiveTexture holds. The hullGUIImpact flag is shared with
 * other HUD classes, and both this class and LaserOverheatGUI2 clear it when their glitch timer
 * runs out.
 */
using UnityEngine;

public class HullGUI2 : MonoBehaviour {
	
	private GameObject player;
	public Texture2D Hull100;
	public Texture2D Hull90;
	public Texture2D Hull80;
	public Texture2D Hull70;
	public Texture2D Hull60;
	public Texture2D Hull50;
	public Texture2D Hull40;
	public Texture2D Hull30;
	public Texture2D Hull20;
	public Texture2D Hull10;
	public Texture2D Hull10Red;

	public Texture2D HullDamaged10;
	public Texture2D HullDamaged20;
	public Texture2D HullDamaged30;
	public Texture2D HullDamaged40;
	public Texture2D HullDamaged50;
	public Texture2D HullDamaged60;
	public Texture2D HullDamaged70;
	public Texture2D HullDamaged80;
	public Texture2D HullDamaged90;
	public Texture2D HullDamaged100;

	public GUIStyle blank;

	private Texture2D ActiveTexture;
	/// <summary>
	/// Seconds until the low-health picture next switches between Hull10 and Hull10Red.
	/// </summary>
	private float flashTimer;
	/// <summary>
	/// Seconds left to show the damaged picture; it starts at 1, so the first hit shows for a
	/// second and later hits for 0.3 seconds.
	/// </summary>
	private float glitchTimer;

	private float originalWidth = 300; // the native width of the GUI, which we will scale from
	private float originalHeight = 200;


	private Vector3 scale;
	
	
	public bool display=true;
	
	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag("Player");
		flashTimer = 0.5f;
		glitchTimer = 1f;
		
	}
	
	// Update is called once per frame
	void Update () {
		Player playerShip = (Player)player.GetComponent ("Player");
		// At zero health nothing is updated, so OnGUI keeps drawing the last picture chosen.
		if (playerShip.PlayerHealth > 0) {
			textureSetter ();
			flashing ();
			impactChange ();
		}
	}
	
	void textureSetter() {
		Player playerShip = (Player)player.GetComponent ("Player");
		
		// The bands overlap by one unit and the last match wins: health 90.5 passes both the first
		// and the second test and ends on Hull90. At 10 or below no test matches, which leaves the
		// texture to flashing.
		if (playerShip.PlayerHealth > 90f && !playerShip.hullGUIImpact) {
			ActiveTexture = Hull100;
		}
		if ((playerShip.PlayerHealth > 80f)&&(playerShip.PlayerHealth<91f) && !playerShip.hullGUIImpact) {
			ActiveTexture = Hull90;
		}
		if ((playerShip.PlayerHealth > 70f)&&(playerShip.PlayerHealth<81f) && !playerShip.hullGUIImpact) {
			ActiveTexture = Hull80;
		}
		if ((playerShip.PlayerHealth > 60f)&&(playerShip.PlayerHealth<71f) && !playerShip.hullGUIImpact) {
			ActiveTexture = Hull70;
		}
		if ((playerShip.PlayerHealth > 50f)&&(playerShip.PlayerHealth<61f) && !playerShip.hullGUIImpact) {
			ActiveTexture = Hull60;
		}
		if ((playerShip.PlayerHealth > 40f)&&(playerShip.PlayerHealth<51f) && !playerShip.hullGUIImpact) {
			ActiveTexture = Hull50;
		}
		if ((playerShip.PlayerHealth > 30f)&&(playerShip.PlayerHealth<41f) && !playerShip.hullGUIImpact) {
			ActiveTexture = Hull40;
		}
		if ((playerShip.PlayerHealth > 20f)&&(playerShip.PlayerHealth<31f) && !playerShip.hullGUIImpact) {
			ActiveTexture = Hull30;
		}
		if ((playerShip.PlayerHealth > 10f)&&(playerShip.PlayerHealth<21f) && !playerShip.hullGUIImpact) {
			ActiveTexture = Hull20;
		}
	}
	
	void OnGUI ()
	{
		
		
		
		
		scale.x = Screen.width / originalWidth; // calculate hor scale
		scale.y = Screen.height / originalHeight; // calculate vert scale
		scale.z = 1; // this will always equal 1, so it can be ignored
		
		
		var svMat = GUI.matrix; // save current matrix // substitute matrix - only scale is altered from standard
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);
		if (display) {
			// Screen.width-Screen.width is 0, so the gauge sits at 3,3 in virtual units; on a 1200
			// by 800 screen the scale is 4 and it covers 264 by 72 pixels starting at 12,12.
			GUI.DrawTexture (new Rect (Screen.width-Screen.width + 3, Screen.height-Screen.height+3, 66, 18), ActiveTexture);
		}
		// restore matrix before returning
		GUI.matrix = svMat;
	}
	void flashing() {
		Player playerShip = (Player)player.GetComponent ("Player");
		if (playerShip.PlayerHealth > 0f && playerShip.PlayerHealth <= 10f) {
			

			flashTimer -= Time.deltaTime;		
			// Clamping to zero lets the equality test below fire once per countdown, whatever the
			// frame time.
			if (flashTimer < 0f) {
				flashTimer = 0f;
			}
			
			if (flashTimer == 0) {
				// The first toggle after dropping to 10 finds a non-red picture and shows
				// Hull10Red; after that it alternates every half second.
				if (ActiveTexture == Hull10Red) {
					ActiveTexture = Hull10;
					flashTimer = 0.5f;
				} else {
					ActiveTexture = Hull10Red;
					flashTimer = 0.5f;
				}
				
			}
		}
	}
	public void impactChange()
	{
		Player playerShip = (Player)player.GetComponent ("Player");
		if (playerShip.hullGUIImpact == true) {
			// Once the flag is cleared elsewhere this block stops running, and the remaining
			// glitchTimer is kept for the next hit.
			if (glitchTimer > 0) {
				
				glitchTimer -= Time.deltaTime;		
				if (glitchTimer < 0f) {
					glitchTimer = 0f;
				}
				if (playerShip.PlayerHealth > 90f) {
					ActiveTexture = HullDamaged100;
				}
				if ((playerShip.PlayerHealth > 80f)&&(playerShip.PlayerHealth<91f)) {
					ActiveTexture = HullDamaged90;
				}
				if ((playerShip.PlayerHealth > 70f)&&(playerShip.PlayerHealth<81f)) {
					ActiveTexture = HullDamaged80;
				}
				if ((playerShip.PlayerHealth > 60f)&&(playerShip.PlayerHealth<71f)) {
					ActiveTexture = HullDamaged70;
				}
				if ((playerShip.PlayerHealth > 50f)&&(playerShip.PlayerHealth<61f)) {
					ActiveTexture = HullDamaged60;
				}
				if ((playerShip.PlayerHealth > 40f)&&(playerShip.PlayerHealth<51f)) {
					ActiveTexture = HullDamaged50;
				}
				if ((playerShip.PlayerHealth > 30f)&&(playerShip.PlayerHealth<41f)) {
					ActiveTexture = HullDamaged40;
				}
				if ((playerShip.PlayerHealth > 20f)&&(playerShip.PlayerHealth<31f)) {
					ActiveTexture = HullDamaged30;
				}
				if ((playerShip.PlayerHealth > 10f)&&(playerShip.PlayerHealth<21f)) {
					ActiveTexture = HullDamaged20;
				}
				if (playerShip.PlayerHealth < 11f) {
					ActiveTexture = HullDamaged10;
				}

				// Resetting to 0.3 arms the next hit, and clearing the flag lets textureSetter
				// take over again on the next frame.
				if (glitchTimer == 0) {
					glitchTimer = 0.3f;
					playerShip.hullGUIImpact = false;
				}
			
			}
		}
	}
}
