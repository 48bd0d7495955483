using UnityEngine;

/// <summary>
/// Each frame copies the player's texture x offset onto this turret and keeps this turret's own y
/// offset.
/// </summary>
public class TurretShieldDisplay : MonoBehaviour {

	GameObject Player;

	// Use this for initialization
	void Start ()
	{
		//fetches player
		Player = GameObject.FindGameObjectWithTag("Player");
	}
	
	// Update is called once per frame
	void Update ()
	{
		//fetches player
		Player PlayerScript = (Player)Player.GetComponent ("Player");

		//matches texture offset
		GetComponent<Renderer>().material.mainTextureOffset = new Vector2(PlayerScript.GetComponent<Renderer>().material.mainTextureOffset.x, GetComponent<Renderer>().material.mainTextureOffset.y);
	}

	/// <summary>
	/// Picks one of three x offsets: 0 without a shield, 0.3333 with a shield, and 0.667 with a
	/// shield during impact. The impact frame overwrites the shield frame set just before it.
	/// </summary>
	void ShieldsStuff()
	{
		Player PlayerScript = (Player)Player.GetComponent ("Player");

		//if player has shield
		if(PlayerScript.shieldOn == true)
		{
			GetComponent<Renderer>().material.mainTextureOffset = new Vector2 (0.3333f, GetComponent<Renderer>().material.mainTextureOffset.y);

			//if the player is collding with something
			if(PlayerScript.impact == true)
			{
				GetComponent<Renderer>().material.mainTextureOffset = new Vector2 (0.667f, GetComponent<Renderer>().material.mainTextureOffset.y);
			}
		} 

		//if player doesn't have shield
		else {
			GetComponent<Renderer>().material.mainTextureOffset = new Vector2 (0, GetComponent<Renderer>().material.mainTextureOffset.y);
		}
	}
}
