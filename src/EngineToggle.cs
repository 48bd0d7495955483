using UnityEngine;

/// <summary>
/// Picks engine and shield icons from the player's state each frame and swaps in glitched versions
/// during a hull impact.
/// </summary>
public class EngineToggle : MonoBehaviour {
	
	public Texture2D EngineOn;
	public Texture2D EngineOff;
	public Texture2D EngineOnGlitched;
	public Texture2D EngineOffGlitched;
	public Texture2D ActiveTexture;

	public Texture2D ShieldOn;
	public Texture2D ShieldOff;
	public Texture2D ShieldOnGlitched;
	public Texture2D ShieldOffGlitched;
	public Texture2D ActiveTexture2;
	private float originalWidth = 300; // the native width of the GUI, which we will scale from
	private float originalHeight = 200;


	private GameObject player;
	private Vector3 scale;
	public bool display;
	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag("Player");
		display = true;
	}
	
	// Update is called once per frame
	void Update () {
		EngineOnOff ();
		// Runs after EngineOnOff so the glitched textures override the normal ones for that frame.
		glitched ();
	}
	
	void EngineOnOff()
	{
		Player playerShip = (Player)player.GetComponent ("Player");
		if (playerShip.engine == true) {
			ActiveTexture = EngineOn;
		} else {
			ActiveTexture = EngineOff;
		}
		if (playerShip.shieldOn) {
			ActiveTexture2 = ShieldOn;
		} else {
			ActiveTexture2 = ShieldOff;
		}
	}

	void glitched()
	{
		Player playerShip = (Player)player.GetComponent ("Player");
		if(playerShip.hullGUIImpact == true)
		{
			if (playerShip.engine == true) {
				ActiveTexture = EngineOnGlitched;
			} else {
				ActiveTexture = EngineOffGlitched;
			}
			if (playerShip.shieldOn) {
				ActiveTexture2 = ShieldOnGlitched;
			} else {
				ActiveTexture2 = ShieldOffGlitched;
			}
		}


	}


	void OnGUI ()
	{

		if (display) {
			// Drawing in a fixed 300x200 space scaled to the screen keeps layout the same at any
			// resolution; e.g. 1200x800 gives a scale of 4.
			scale.x = Screen.width / originalWidth; // calculate hor scale
			scale.y = Screen.height / originalHeight; // calculate vert scale
			scale.z = 1; // this will always equal 1, so it can be ignored
			
			
			var svMat = GUI.matrix; // save current matrix
			// substitute matrix - only scale is altered from standard
			GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);


			// Icons sit at the bottom-left: 33 and 15 units above the bottom edge of the 200-high
			// virtual screen.
			GUI.DrawTexture (new Rect ((originalWidth - originalWidth) + 3, originalHeight - 33, 41, 12), ActiveTexture);
			GUI.DrawTexture (new Rect ((originalWidth - originalWidth) + 3, originalHeight - 15, 41, 12), ActiveTexture2);

				// restore matrix before returning
				GUI.matrix = svMat;
		}
	}
}
