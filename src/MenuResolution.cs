/*
 * Shows the cursor on start and draws one fixed message box below the centre of a 300x200 virtual
 * layout, scaled to the screen on each OnGUI pass.
 */
using UnityEngine;

public class MenuResolution : MonoBehaviour
{
	private Vector3 scale;
	public GUIStyle style;
	private float originalWidth = 300f;
	private float originalHeight = 200f;

	private void Start()
	{
		Cursor.visible = true;
	}

	private void Update()
	{
	}

	private void OnGUI()
	{
		GUI.depth = 0;
		this.scale.x = Screen.width / this.originalWidth;
		this.scale.y = Screen.height / this.originalHeight;
		this.scale.z = 1f;
		Matrix4x4 matrix = GUI.matrix;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, this.scale);
		// Virtual rect (100, 150, 100, 30); at a 1200x800 screen the scale is 4, so it covers x
		// 400 to 800 and y 600 to 720 in pixels.
		GUI.Box(new Rect(this.originalWidth / 2f - 50f, this.originalHeight / 2f + 50f, 100f, 30f), "If you are using chrome, switch to fullscreen mode due to problems with Keyboard input for Open GL on Newgrounds", this.style);
		GUI.matrix = matrix;
	}
}
