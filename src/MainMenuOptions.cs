using UnityEngine;
/// <summary>
/// Menu button script: hover shifts the texture, click acts on the object's tag, and OnGUI draws
/// the options background box.
/// </summary>
public class MainMenuOptions : MonoBehaviour {
	public bool options;
	private Vector3 cameraOriginal;
	private Vector3 cameraAlt;
	
	private Vector3 scale;
	private float originalWidth = 300f;
	private float originalHeight = 200f;
	private int x;
	private float sfxVolume;
	public GUISkin test;

	private int resArrayBound;

	public GUIStyle SFXSliderStyle;
	public GUIStyle IncreaseStyle;
	public GUIStyle DecreaseStyle;
	public GUIStyle ResStyle;
	public GUIStyle ApplyStyle;
	public GUIStyle CancelStyle;
	public GUIStyle OptionsBGStyle;
	// Use this for initialization
	void Start () {
		// 0.5 is the volume until the player applies one; a saved volume carries over into the menu.
		PlayerPrefs.SetFloat("Volume", PlayerPrefs.GetFloat("Volume", .5f));
		cameraOriginal = Camera.main.transform.position;
		// cameraAlt is the start position moved 10 units along x.
		cameraAlt.x = Camera.main.transform.position.x + 10;
		cameraAlt.y = Camera.main.transform.position.y;
		cameraAlt.z = Camera.main.transform.position.z;
		options = false;
	}
	
	void OnMouseEnter(){
		GetComponent<Renderer>().material.mainTextureOffset = new Vector2(0.5f,GetComponent<Renderer>().material.mainTextureOffset.y);
	}
	
	void OnMouseExit(){
		GetComponent<Renderer>().material.mainTextureOffset = new Vector2(0f,GetComponent<Renderer>().material.mainTextureOffset.y);
	}
	
	
	
	void OnMouseDown(){
		if(this.gameObject.tag == "Exit"){
			Application.Quit();
		}
		else if(this.gameObject.tag == "Play"){
			PlayerPrefs.SetInt("Minerals",0);
			PlayerPrefs.SetFloat("PlayerHealth",100f);
			PlayerPrefs.SetFloat("Shields",100);
			PlayerPrefs.SetInt("LaserTemp", 0);
			PlayerPrefs.SetInt("ShieldsOn", 0);
			PlayerPrefs.SetInt("TUT",1);
			PlayerPrefs.SetFloat("ShieldDecay",0);
			PlayerPrefs.SetInt("LaserDam",0);
			PlayerPrefs.SetFloat("ShieldRecharge",0f);
			Time.timeScale = 1;
			
			Application.LoadLevel(1);
		}
		else if(this.gameObject.tag == "Options"){
			// The options toggle moves the camera 9 units along x each way, so two clicks bring it
			// back to where it started.
			if(options){
				Camera.main.transform.Translate(-9f,0f,0f);
				options = false;
			}
			else{
				Camera.main.transform.Translate(9f,0f,0f);
				options = true;
			}
		}
		else if(this.gameObject.tag == "Controls"){
			
		}
	}
	
	/// <summary>
	/// The box is laid out in a originalWidth by originalHeight space, 300 by 200 as in the other
	/// menus, and scaled to the screen.
	/// </summary>
	void OnGUI(){
		//BG box
		GUI.depth = 0;
		scale.x = Screen.width / originalWidth;
		scale.y = Screen.height / originalHeight;
		scale.z = 1;
		// The previous GUI matrix is kept and restored, so the scaling affects only this box.
		var svMat = GUI.matrix;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);	
		// The 111 by 83 box is centred: in the 300 by 200 layout its corner is at (94.5, 58.5).
		GUI.Box(new Rect(originalWidth / 2 - (111f/2),originalHeight / 2 - (83f / 2), 111,83), string.Empty, OptionsBGStyle);
		GUI.matrix = svMat;
	}
}
