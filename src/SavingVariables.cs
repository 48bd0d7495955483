using UnityEngine;

/// <summary>
/// Copies Player and turret state into PlayerPrefs so it carries into the next level.
/// </summary>
public class SavingVariables : MonoBehaviour {

	private int minerals, laserTemp, areShieldsOn;
	private float playerHealth, shields;
	private bool shieldsOn, level1Complete, level2Complete;
	private GameObject player, turret;

	// Use this for initialization
	void Start () {
		// Both tagged objects must exist when this starts, or the lookups below fail.
		player = GameObject.FindGameObjectWithTag("Player");
		turret = GameObject.FindGameObjectWithTag("Turret");
		getVariables();
		// The reset snapshot holds values from the start of this scene.
		PlayerPrefs.SetFloat ("ResetHealth", playerHealth);
		PlayerPrefs.SetFloat("ResetShields", shields);
		PlayerPrefs.SetInt ("ResetMinerals", minerals);
		PlayerPrefs.SetInt ("ResetLaserTemp", laserTemp);
	}
	
	// Update is called once per frame
	void Update () {
	}

	void getVariables(){
		Player playerScript = (Player)player.GetComponent("Player");
		TurretLaserShoot turretLaser = (TurretLaserShoot)turret.GetComponent("TurretLaserShoot");
		minerals = playerScript.minerals;
		playerHealth = playerScript.PlayerHealth;
		shields = playerScript.shields;
		laserTemp = turretLaser.laserCount;
		shieldsOn = playerScript.shieldOn;
	}

	/// <summary>
	/// Writes the keys Player.Start reads back, as the ship and turret stand now. A saved 0 health
	/// or shields is treated there as unset.
	/// </summary>
	void setVariables(){
		getVariables();
		PlayerPrefs.SetInt ("Minerals", minerals);
		PlayerPrefs.SetFloat ("PlayerHealth", playerHealth);
		PlayerPrefs.SetFloat ("Shields", shields);
		PlayerPrefs.SetInt ("LaserTemp", laserTemp);

		if(shieldsOn)
		{
			areShieldsOn = 1;
			PlayerPrefs.SetInt ("ShieldsOn", areShieldsOn);
		}
		else
		{
			areShieldsOn = 0;
			PlayerPrefs.SetInt ("ShieldsOn", areShieldsOn);
		}
	}
}
