/*
 * Drives a story load screen. Start fills six GUIText lines with the first page of intro text.
 * Each frame it checks Enter to load the scene that follows the current one, and the arrow keys to
 * flip the page flags. textAlter writes the page's lines into the GUIText objects whenever the
 * flags change.
 */
using UnityEngine;

public class LoadScreenScript : MonoBehaviour
{
	public GUIStyle background;
	public GUIStyle noBG;
	public GUIText line1;
	public GUIText line2;
	public GUIText line3;
	public GUIText line4;
	public GUIText line5;
	public GUIText line6;
	private string line1Ver1;
	private string line2Ver1;
	private string line3Ver1;
	private string line4Ver1;
	private string line5Ver1;
	private string line6Ver1;
	private bool text1;
	private bool text2;
	private bool text3;
	private Vector3 scale;
	public GUITexture backgroundTex;
	private int originalWidth = 300;
	private int originalHeight = 200;

	private void Start()
	{
		this.textSetup();
		this.textAlter();
	}

	private void Update()
	{
		// Logs the screen size every frame.
		UnityEngine.Debug.Log(Screen.width + " " + Screen.height);
		this.checkForSkip();
		this.textChange();
	}

	private void textSetup()
	{
		this.text1 = true;
		this.text2 = false;
		this.text3 = false;
		this.line1Ver1 = "The year is 2106, Humanity has colonised";
		this.line2Ver1 = "The solar system and now sets its sights";
		this.line3Ver1 = "on the stars beyond. However space travel";
		this.line4Ver1 = "Is reliant on spitgp, a rare resource on";
		this.line5Ver1 = "Earth so scouts such as you to find more";
		this.line6Ver1 = "In space, However nothing is that simple.";
	}

	private void OnGUI()
	{
		GUI.depth = 0;
		// Both operands are int, so the scale is truncated: a 1024x768 screen gives (3, 3), not
		// about (3.41, 3.84).
		this.scale.x = Screen.width / this.originalWidth;
		this.scale.y = Screen.height / this.originalHeight;
		this.scale.z = 1f;
		Matrix4x4 matrix = GUI.matrix;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, this.scale);
	}

	private void checkForSkip()
	{
		// GetKey is true on every frame Enter is held. The current scene name picks the
		// destination, and any scene not listed ignores Enter.
		if (Input.GetKey(KeyCode.Return))
		{
			if (Application.loadedLevelName == "LoadScreen1")
			{
				Application.LoadLevel("Level2");
			}
			else if (Application.loadedLevelName == "LoadScreen2")
			{
				Application.LoadLevel("Level1");
			}
			else if (Application.loadedLevelName == "LoadScreen3")
			{
				Application.LoadLevel("Level3");
			}
			else if (Application.loadedLevelName == "DemoEnd")
			{
				Application.LoadLevel("MainMenu");
			}
		}
	}

	private void textChange()
	{
		// Acts on key release: right arrow moves only from page one to page two, and left arrow
		// only back.
		if (Input.GetKeyUp(KeyCode.RightArrow) && this.text1)
		{
			this.text1 = false;
			this.text2 = true;
			this.textAlter();
		}
		if (Input.GetKeyUp(KeyCode.LeftArrow) && this.text2)
		{
			this.text1 = true;
			this.text2 = false;
			this.textAlter();
		}
	}

	private void textAlter()
	{
		if (this.text1)
		{
			this.line1.text = this.line1Ver1;
			this.line2.text = this.line2Ver1;
			this.line3.text = this.line3Ver1;
			this.line4.text = this.line4Ver1;
			this.line5.text = this.line5Ver1;
			this.line6.text = this.line6Ver1;
		}
		if (this.text2)
		{
		}
	}
}
