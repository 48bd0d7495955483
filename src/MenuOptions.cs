/*
 * Draws the options panel while options is true: a volume slider, the current resolution with step
 * buttons, and Back and Apply buttons, all laid out in a 300x200 space scaled to the screen. Start
 * finds the index of the current resolution and loads the saved volume. The panel edits these
 * working values, and only Apply writes them back through AudioListener, PlayerPrefs and
 * Screen.SetResolution. Back reloads the saved volume, and both buttons move the main camera 9
 * units left and close the panel.
 */
using UnityEngine;

public class MenuOptions : MonoBehaviour
{
	public Texture2D background;
	public bool options;
	private float sfxVolume;
	public GUIStyle back;
	public GUIStyle resolutions;
	public GUIStyle IncreaseStyle;
	public GUIStyle DecreaseStyle;
	public GUIStyle ResStyle;
	public GUIStyle ApplyStyle;
	public GUIStyle SFXSliderStyle;
	public GUISkin test;
	public AudioClip blip;
	private Vector3 scale;
	/// <summary>
	/// Index into Screen.resolutions of the resolution shown; the step buttons keep it within 0 to
	/// Length - 1.
	/// </summary>
	private int x;
	private int resArrayBound;
	private float originalWidth = 300f;
	private float originalHeight = 200f;

	private void Start()
	{
		this.resArrayBound = Screen.resolutions.Length - 1;
		this.setResInOptions();
		this.audioSetup();
	}

	private void Update()
	{
	}

	private void audioSetup()
	{
		// PlayerPrefs.GetFloat returns 0 if Volume was never saved.
		this.sfxVolume = PlayerPrefs.GetFloat("Volume");
	}

	private void setResInOptions()
	{
		Resolution[] resolutions = Screen.resolutions;
		// Keeps the last entry that matches the current screen size; if none matches, x stays 0.
		for (int i = 0; i <= this.resArrayBound; i++)
		{
			if (resolutions[i].height == Screen.height && resolutions[i].width == Screen.width)
			{
				this.x = i;
			}
		}
	}

	private void OnGUI()
	{
		GUI.skin = this.test;
		GUI.depth = 0;
		this.scale.x = Screen.width / this.originalWidth;
		this.scale.y = Screen.height / this.originalHeight;
		this.scale.z = 1f;
		Matrix4x4 matrix = GUI.matrix;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, this.scale);
		if (this.options)
		{
			GUI.DrawTexture(new Rect(this.originalWidth / 2f - 55f, this.originalHeight - this.originalHeight / 4f * 3f + 10f, 111f, 84f), this.background);
			this.test.horizontalSliderThumb.fixedWidth = 1f;
			this.test.horizontalSliderThumb.fixedHeight = 9f;
			this.test.horizontalSliderThumb = this.SFXSliderStyle;
			// originalHeight - originalHeight is 0, so these y values are plain offsets (86, 76,
			// 78, 125) in virtual units.
			this.sfxVolume = GUI.HorizontalSlider(new Rect(this.originalWidth - 142f, this.originalHeight - this.originalHeight + 86f, 38f, 10f), this.sfxVolume, 0f, 1f);
			Resolution[] resolutions = Screen.resolutions;
			int resLen = resolutions.Length;
			GUI.Box(new Rect(this.originalWidth - 140f, this.originalHeight - this.originalHeight + 76f, 26f, 6f), resolutions[this.x].width + "X" + resolutions[this.x].height, this.ResStyle);
			// At heights of 1000 or more the Increase button sits 4 units further right, for
			// example for 1920X1080 compared with 1280X720.
			if (resolutions[this.x].height < 1000)
			{
				if (GUI.Button(new Rect(this.originalWidth - 106f, this.originalHeight - this.originalHeight + 78f, 3f, 5f), string.Empty, this.IncreaseStyle))
				{
					this.blipPlay();
					if (this.x < resLen - 1)
					{
						this.x++;
					}
				}
			}
			else if (resolutions[this.x].height >= 1000 && GUI.Button(new Rect(this.originalWidth - 102f, this.originalHeight - this.originalHeight + 78f, 3f, 5f), string.Empty, this.IncreaseStyle))
			{
				this.blipPlay();
				if (this.x < resLen - 1)
				{
					this.x++;
				}
			}
			if (GUI.Button(new Rect(this.originalWidth - 144f, this.originalHeight - this.originalHeight + 78f, 3f, 5f), string.Empty, this.DecreaseStyle))
			{
				this.blipPlay();
				if (this.x > 0)
				{
					this.x--;
				}
			}
			if (GUI.Button(new Rect(this.originalWidth / 2f + 18f, this.originalHeight - this.originalHeight + 125f, 30f, 13f), string.Empty, this.back))
			{
				this.blipPlay();
				this.sfxVolume = PlayerPrefs.GetFloat("Volume");
				Camera.main.transform.Translate(-9f, 0f, 0f);
				this.options = false;
			}
			if (GUI.Button(new Rect(this.originalWidth / 2f - 48f, this.originalHeight - this.originalHeight + 125f, 30f, 13f), string.Empty, this.ApplyStyle))
			{
				this.blipPlay();
				// Sets the listener volume, saves it under Volume, then switches to the chosen
				// resolution in windowed mode.
				AudioListener.volume = this.sfxVolume;
				PlayerPrefs.SetFloat("Volume", this.sfxVolume);
				Camera.main.transform.Translate(-9f, 0f, 0f);
				Screen.SetResolution(resolutions[this.x].width, resolutions[this.x].height, false);
				this.options = false;
			}
		}
		GUI.matrix = matrix;
	}

	private void blipPlay()
	{
		// Needs an AudioSource on this GameObject; PlayOneShot does not stop a blip that is still
		// playing.
		base.GetComponent<AudioSource>().PlayOneShot(this.blip);
	}
}
