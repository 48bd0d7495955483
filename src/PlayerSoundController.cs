/*
 * Plays the ship's one-shot sounds on its AudioSource. collisionPlay and changeShields read
 * Player.shieldOn from the same object to choose between paired clips, so Player must set the flag
 * before calling them.
 */
using UnityEngine;

public class PlayerSoundController : MonoBehaviour {

	public AudioClip laser, shieldCollision, noShieldCollision, engineThrust1, engineThrust2, engineThrustOff, shieldsUp, ShieldsDown;
	public float timer = 0.1f;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void laserPlay(){
		GetComponent<AudioSource>().PlayOneShot(laser);
	}

	public void collisionPlay()
	{
		Player playerScript = (Player)GetComponent("Player");
		if(playerScript.shieldOn)
		{
			GetComponent<AudioSource>().PlayOneShot(shieldCollision);
		}
		else
		{
			GetComponent<AudioSource>().PlayOneShot(noShieldCollision);
		}
	}

	/// <summary>
	/// While W is held, this repeats the thrust clip every 0.1 s, using the same clamp-to-zero
	/// countdown that Player uses.
	/// </summary>
	public void engineThrust()
	{
		if(Input.GetKey(KeyCode.W))
		{
			timer -= Time.deltaTime;
			if(timer < 0)
			{
				timer = 0;
			}
			if(timer == 0)
			{
				GetComponent<AudioSource>().PlayOneShot(engineThrust1);
				timer = 0.1f;
			}
		}
	}

	public void engineStop()
	{
		GetComponent<AudioSource>().PlayOneShot(engineThrustOff);
	}

	public void changeShields()
	{
		Player playerScript = (Player)GetComponent("Player");
		if(playerScript.shieldOn == true)
		{
			GetComponent<AudioSource>().PlayOneShot(shieldsUp);
		}
		else
		{
			GetComponent<AudioSource>().PlayOneShot(ShieldsDown);
		}
	}
}
