/*
 * Draws the laser-heat gauge in the top-right corner of the 300 by 200 virtual GUI, choosing one
 * of ten textures from the turret's laserCount, or a damaged variant while the player's
 * hullGUIImpact flag is set. Update runs textureChange then impactChange, so the damaged picture
 * wins on a hit frame. The glitch countdown clears the shared flag when it ends, which also ends
 * the hit picture in HullGUI2. Update also copies some screen measurements into public fields.
 */
using UnityEngine;

public class LaserOverheatGUI2 : MonoBehaviour {
	private GameObject turret;
	private GameObject player;
	public Texture2D laser0;
	public Texture2D laser1;
	public Texture2D laser2;
	public Texture2D laser3;
	public Texture2D laser4;
	public Texture2D laser5;
	public Texture2D laser6;
	public Texture2D laser7;
	public Texture2D laser8;
	public Texture2D laser9;

	public Texture2D laserDamaged0;
	public Texture2D laserDamaged1;
	public Texture2D laserDamaged2;
	public Texture2D laserDamaged3;
	public Texture2D laserDamaged4;
	public Texture2D laserDamaged5;
	public Texture2D laserDamaged6;
	public Texture2D laserDamaged7;
	public Texture2D laserDamaged8;
	public Texture2D laserDamaged9;
	public GUIStyle blank;
	private Texture2D ActiveTexture;
	private float flashTimer;
	/// <summary>
	/// Starts at 0.3 seconds, so this class clears the shared flag before HullGUI2's first
	/// one-second glitch has finished.
	/// </summary>
	private float glitchTimer;
	public float debug;
	public float d1;
	public float d2;
	private float originalWidth = 300; // the native width of the GUI, which we will scale from
	private float originalHeight = 200;
	private Vector3 scale;
	private Vector3 posOnScreen;

	public bool display=true;
	


	// Use this for initialization
	void Start () {
		turret = GameObject.FindGameObjectWithTag ("Turret");
				player = GameObject.FindGameObjectWithTag("Player");
	glitchTimer = 0.3f;
	}
	
	// Update is called once per frame
	void Update () {
				textureChange ();
		impactChange();
		//scale.x*66=width of texture
		debug = Screen.width;
		d1 = Screen.currentResolution.width;
		// Pixel x at which a 66-unit-wide texture would start if drawn flush to the right edge;
		// scale comes from the previous OnGUI call, so it is zero on the first frame. On a
		// 1200-pixel screen with scale 4 this is 1200-264 = 936.
		d2 = Screen.width - 66*scale.x;
	}


	void textureChange() {
		TurretLaserShoot turretShoot = (TurretLaserShoot)turret.GetComponent ("TurretLaserShoot");
		Player playerShip = (Player)player.GetComponent ("Player");
		if (playerShip.hullGUIImpact == false) {
			// A laserCount outside 0 to 9 matches no test and leaves the previous picture in
			// place.
			if (turretShoot.laserCount == 0) {
				ActiveTexture = laser0;
			}
			if (turretShoot.laserCount == 1) {
				ActiveTexture = laser1;
			}
			if (turretShoot.laserCount == 2) {
				ActiveTexture = laser2;
			}
			if (turretShoot.laserCount == 3) {
				ActiveTexture = laser3;
			}
			if (turretShoot.laserCount == 4) {
				ActiveTexture = laser4;
			}
			if (turretShoot.laserCount == 5) {
				ActiveTexture = laser5;
			}
			if (turretShoot.laserCount == 6) {
				ActiveTexture = laser6;
			}
			if (turretShoot.laserCount == 7) {
				ActiveTexture = laser7;
			}
			if (turretShoot.laserCount == 8) {
				ActiveTexture = laser8;
			}
			if (turretShoot.laserCount == 9) {
				ActiveTexture = laser9;
			}
		}
	}






	void OnGUI ()
	{

		scale.x = Screen.width / originalWidth; // calculate hor scale
		scale.y = Screen.height / originalHeight; // calculate vert scale
		scale.z = 1; // this will always equal 1, so it can be ignored
		posOnScreen.x = Screen.width;
		posOnScreen.y = Screen.height;
		posOnScreen.z = 0;

		var svMat = GUI.matrix; // save current matrix // substitute matrix - only scale is altered from standard
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		Player playerShip = (Player)player.GetComponent ("Player");
		// Unlike the hull gauge, this gauge is hidden once health reaches zero.
		if (display&&playerShip.PlayerHealth>0f) {
			// originalWidth-69 is 231, and 231 plus the width of 66 is 297, leaving the same
			// 3-unit margin on the right that the hull gauge leaves on the left.
			GUI.DrawTexture (new Rect (originalWidth-69, Screen.height-Screen.height+3, 66, 18), ActiveTexture);
		}
		// restore matrix before returning
		GUI.matrix = svMat;
	}
	public void impactChange()
	{
		Player playerShip = (Player)player.GetComponent ("Player");
		TurretLaserShoot turretShoot = (TurretLaserShoot)turret.GetComponent ("TurretLaserShoot");
		if (playerShip.hullGUIImpact == true) {
			if (glitchTimer > 0) {
				
				glitchTimer -= Time.deltaTime;		
				if (glitchTimer < 0f) {
					glitchTimer = 0f;
				}
				if (turretShoot.laserCount == 0) {
					ActiveTexture = laserDamaged0;
				}
				if (turretShoot.laserCount == 1) {
					ActiveTexture = laserDamaged1;
				}
				if (turretShoot.laserCount == 2) {
					ActiveTexture = laserDamaged2;
				}
				if (turretShoot.laserCount == 3) {
					ActiveTexture = laserDamaged3;
				}
				if (turretShoot.laserCount == 4) {
					ActiveTexture = laserDamaged4;
				}
				if (turretShoot.laserCount == 5) {
					ActiveTexture = laserDamaged5;
				}
				if (turretShoot.laserCount == 6) {
					ActiveTexture = laserDamaged6;
				}
				if (turretShoot.laserCount == 7) {
					ActiveTexture = laserDamaged7;
				}
				if (turretShoot.laserCount == 8) {
					ActiveTexture = laserDamaged8;
				}
				if (turretShoot.laserCount == 9) {
					ActiveTexture = laserDamaged9;
				}

				// Clearing the flag here ends the hit picture in this class and in the other HUD
				// classes that read hullGUIImpact, from the next frame on.
				if (glitchTimer == 0) {
					glitchTimer = 0.3f;
					playerShip.hullGUIImpact = false;
				}
			
			}
		}
	}
}
