using UnityEngine;

/// <summary>
/// Draws the control help over a 300x200 virtual screen when howToPlay is set, with a back button.
/// </summary>
public class HowToPlay : MonoBehaviour {
	public Texture2D w;
	public Texture2D a;
	public Texture2D s;
	public Texture2D d;
	public Texture2D q;
	public Texture2D e;
	public Texture2D esc;
	public Texture2D mouse;
	private Vector3 scale;
	public bool howToPlay;
	public GUIStyle text;
	public GUIStyle back;

	public float originalWidth = 300; // the native width of the GUI, which we will scale from
	public float originalHeight = 200;
	// Use this for initialization
	void Start () {
				
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnGUI()
	{
		// Depth 0 draws this GUI in front of OnGUI calls with higher depth values.
		GUI.depth=0;

		scale.x = Screen.width / originalWidth; // calculate hor scale
		scale.y = Screen.height / originalHeight; // calculate vert scale
		scale.z = 1; // this will always equal 1, so it can be ignored
		
		
		var svMat = GUI.matrix; // save current matrix // substitute matrix - only scale is altered from standard
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		if (howToPlay == true) {
						// Positions are offsets from the virtual size, so with 300x200 the labels
						// start at x 100 and the key icons at x 50 to 83.
						GUI.Box (new Rect (originalWidth-200, originalHeight-170, 15, 50), "Movement",text);	
							GUI.DrawTexture (new Rect (originalWidth-250, originalHeight-170, 10, 12),w);
							GUI.DrawTexture (new Rect (originalWidth-239, originalHeight-170, 10, 12),a);
							GUI.DrawTexture (new Rect (originalWidth-228, originalHeight-170, 10, 12),s);
							GUI.DrawTexture (new Rect (originalWidth-217, originalHeight-170, 10, 12),d);

							GUI.Box (new Rect (originalWidth-200, originalHeight-150, 15, 50), "Shields On/Off",text);
							GUI.DrawTexture (new Rect (originalWidth-217, originalHeight-150, 10, 12),q);

							GUI.Box (new Rect (originalWidth-200, originalHeight-130, 15, 50), "Engines On/Off",text);
							GUI.DrawTexture (new Rect (originalWidth-217, originalHeight-130, 10, 12),e);

							GUI.Box (new Rect (originalWidth-200, originalHeight-110, 15, 50), "Pause Menu",text);
							GUI.DrawTexture (new Rect (originalWidth-217, originalHeight-110, 10, 12),esc);

							GUI.Box (new Rect(originalWidth-200,originalHeight-80,15,50),"Left Mouse to Shoot",text);
							GUI.Box (new Rect(originalWidth-200,originalHeight-65,15,50),"Move Mouse to Aim",text);
							GUI.DrawTexture(new Rect(originalWidth-247,originalHeight-80,40,50),mouse);

						  // back to the main menu
					    if (GUI.Button(new Rect(originalWidth / 2 + 50,originalHeight - originalHeight + 125,60,26), string.Empty,back)) {
							// Moving the camera 9 units left returns it to the main menu view; the
							// help screen is assumed to be 9 units to the right.
							Camera.main.transform.Translate(-9, 0, 0);
							howToPlay=false;
						}
						
				}

		// Restoring the saved matrix keeps this scaling from affecting later GUI code.
		GUI.matrix = svMat;
	}
}
