using UnityEngine;

/// <summary>
/// Shows shield state through the texture's x offset: 0 while shieldOn is true, 0.5 while it is
/// false. The y offset is left as it is.
/// </summary>
public class ShieldDisplay : MonoBehaviour {
	
	GameObject Player;
	GameObject LaserGUI;

	// Use this for initialization
	void Start ()
	{
		//fetches player, laserGUI
		Player = GameObject.FindGameObjectWithTag ("Player");
		LaserGUI = GameObject.FindGameObjectWithTag("LaserGUI");
	}

	// Update is called once per frame
	void Update ()
	{
		onOff ();
	}

	void onOff()
	{
		//fetches player script
		Player PlayerScript = (Player)Player.GetComponent ("Player");

		//if player has shield
		if(PlayerScript.shieldOn == true)
		{
			//change texture offset
			GetComponent<Renderer>().material.mainTextureOffset = new Vector2 (0, GetComponent<Renderer>().material.mainTextureOffset.y);
		}

		//if player has no shields
		if(PlayerScript.shieldOn == false)
		{
			//changes texture offset
			GetComponent<Renderer>().material.mainTextureOffset = new Vector2 (0.5f, GetComponent<Renderer>().material.mainTextureOffset.y);
		}
	}

	/// <summary>
	/// Copies the y offset from Laser_GUI and keeps the current x offset, so the shield frame is
	/// not changed.
	/// </summary>
	void damageOffset()
	{
		//fetches laserGUI
		 Laser_GUI LaserGUIscript = (Laser_GUI)LaserGUI.GetComponent ("Laser_GUI");

		//changes the y texture offset
		GetComponent<Renderer>().material.mainTextureOffset = new Vector2 (GetComponent<Renderer>().material.mainTextureOffset.x, LaserGUIscript.Yoffset);
	}
}
