/*
 * Handles a clickable main-menu item. Hovering shifts its texture offset by half a width, and
 * leaving shifts it back. A click plays a blip, then acts on the object's tag. Play resets the
 * saved run values and loads scene 1, while Options and Controls slide the camera 9 units and
 * switch on the MenuOptions or HowToPlay script, which must sit on the same object.
 */
using UnityEngine;
public class MenuObject : MonoBehaviour {
	private bool options;
	private Vector3 cameraOriginal;
	private Vector3 cameraAlt;
	private Vector3 scale;
	public AudioClip blip;
	public float volume;
	// Use this for initialization
	void Start () {
		// 0.5 is the volume until the player applies one in the options; a saved one is kept.
		PlayerPrefs.SetFloat("Volume", PlayerPrefs.GetFloat("Volume", .5f));
		// Read after the default is written above, so the key always exists here.
		volume = PlayerPrefs.GetFloat("Volume");
		cameraOriginal = Camera.main.transform.position;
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
		blipPlay();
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
			PlayerPrefs.SetFloat("ShieldDecay",.6f);
			PlayerPrefs.SetInt("LaserDam",0);
			PlayerPrefs.SetFloat("ShieldRecharge",0f);
			// The time scale is set back to 1 so a new run plays at normal speed even if an
			// earlier scene changed it.
			Time.timeScale = 1;
			
			Application.LoadLevel(1);
		}
		else if(this.gameObject.tag == "Options"){
			Camera.main.transform.Translate(9f,0f,0f);
			// The string lookup searches only this object, so the MenuOptions script must be
			// attached to the same menu item.
			MenuOptions menuOptions = (MenuOptions) gameObject.GetComponent("MenuOptions");
			menuOptions.options = true;
		}
		else if(this.gameObject.tag == "Controls"){
			Camera.main.transform.Translate(9f,0f,0f);
			HowToPlay help = (HowToPlay)gameObject.GetComponent("HowToPlay");
			help.howToPlay = true;
		}
	}
	void blipPlay(){
		GetComponent<AudioSource>().PlayOneShot(blip);
	}
}
