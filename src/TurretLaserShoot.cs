using UnityEngine;

/// <summary>
/// Heat model: each shot adds 1 to laserCount. One point cools every 0.5 seconds while not
/// overheated, and reaching 9 locks firing for 2.5 seconds.
/// </summary>
public class TurretLaserShoot : MonoBehaviour {
	
	public int laserCount;
	
	private Transform myTransform;
	public float laserTimer;
	public GameObject laser;
	private Vector3 laserSpawn;

	private bool Fired;
	private float offsetTimer;

	private GameObject player;

	public float overheating;

	public bool overheated;

	// Use this for initialization
	void Start ()
	{
		//checks if there was leftover heat from a previous playthrough
		if(PlayerPrefs.GetInt("LaserTemp") > 0)
		{
			//sets laser temp to what it was left off at
			laserCount = PlayerPrefs.GetInt("LaserTemp");
		}

		//if there was no laser temp
		else
		{
			//sets laser temp and count to 0
			laserCount = 0;
		}

		//grabs all the required variables
		myTransform = transform;
		// Seconds per heat point cooled, so a count of 8 cools to 0 in 4 seconds.
		laserTimer = 0.5f;
		overheating = 2.5f;
		overheated = false;
		offsetTimer = 0.1f;
		Fired = false;

		//saves laser temp
		PlayerPrefs.SetInt("ResetLaserTemp", PlayerPrefs.GetInt("LaserTemp"));

		//grabs reference to player
		player = GameObject.FindGameObjectWithTag ("Player");
	}
	
	// Update is called once per frame
	void Update ()
	{
		//grabs location to spawn lasers
		laserSpawn.x = myTransform.position.x;
		laserSpawn.y = myTransform.position.y;
		laserSpawn.z = myTransform.position.z + 0.05f;

		//runs main methods
		shootLaser ();

		//if the player fired the laser
		if(Fired)
		{
			//run method
			textureOffset();
		}

		//if the laser is not overheated
		if(overheated == false)
		{
			//run method
			laserCooldown ();
		}

		//if the laser is overheated
		if(overheated == true)
		{
			//run method
			overheatTimer();
		}
	}

	/// <summary>
	/// Fires on mouse button release, only below 9 heat and only at timeScale 1, so a paused game
	/// cannot fire.
	/// </summary>
	void shootLaser()
	{
		//if the player has not overheated and fires the laser
		if(laserCount < 9 && Input.GetMouseButtonUp(0) && Time.timeScale == 1)
		{
			//spawns the laser
			Instantiate(laser, laserSpawn, myTransform.rotation);

			//adds 1 to meter
			laserCount ++;

			//sets fired to true
			Fired = true;

			//fetches player script and plays sound
			PlayerSoundController soundscript = (PlayerSoundController)player.GetComponent("PlayerSoundController");
			soundscript.laserPlay();
		}
	}

	/// <summary>
	/// Negative values are clamped to exactly 0 so that the == 0 check ends the lock.
	/// </summary>
	void overheatTimer()
	{
		//if the laser overheated
		if(overheated == true)
		{
			//minus from timer
			overheating -= Time.deltaTime;
		}

		//if timer is over
		if(overheating < 0)
		{
			//set timer to 0
			overheating = 0;
		}

		//if the timer is 0
		if(overheating == 0)
		{
			//sets overheat to false
			overheated = false;
		}
	}

	/// <summary>
	/// Overheat needs overheating to equal exactly 2.5. After a lock ends it sits at 0, with
	/// laserCount still 9, until heat drops below 8, so the lock does not restart at once.
	/// </summary>
	void laserCooldown()
	{
		//if the timer is over
		if(laserTimer < 0)
		{
			//set timer to 0
			laserTimer = 0;
		}

		//if the meter is not 0
		if(laserCount > 0)
		{
			//take from the timer
			laserTimer -= Time.deltaTime;
		}

		//if the timer is 0
		if(laserTimer <= 0)
		{
			//take 1 off the meter
			laserCount --;

			//reset timer
			laserTimer = 0.5f;
		}

		//if the meter is not overheating
		if(laserCount < 8)
		{
			//resets overheating timer abit
			overheating = 2.5f;
		}

		//if meter goes overheating
		if(laserCount == 9 && overheating == 2.5f)
		{
			//set overheating to true
			overheated = true;
		}
	}

	/// <summary>
	/// Shows the firing frame at y 0.5 for 0.1 seconds, then returns y to 0 and rearms the timer.
	/// </summary>
	void textureOffset()
	{
		//grabs renderer and changes texture offset
		GetComponent<Renderer>().material.mainTextureOffset = new Vector2 (GetComponent<Renderer>().material.mainTextureOffset.x, 0.5f);

		//if timer is over 0
		if(offsetTimer > 0)
		{
			//takes remaining time from timer
			offsetTimer -= Time.deltaTime;
		}

		//if the timer is 0 or "over"
		if(offsetTimer < 0)
		{
			//set timer to 0
			offsetTimer = 0;
		}

		//if the timer is at 0
		if(offsetTimer == 0)
		{
			//sets fired to false
			Fired = false;

			//removes renderer offset
			GetComponent<Renderer>().material.mainTextureOffset = new Vector2 (GetComponent<Renderer>().material.mainTextureOffset.x, 0);

			//resets timer
			offsetTimer = 0.1f;
		}
	}
}
