/*
 * When the player enters this trigger, copies the player's health, shields, minerals, laser heat,
 * upgrade values and effects volume into PlayerPrefs, then loads the next scene chosen from the
 * current scene name. getVariables must run before setVariables, which only writes the fields the
 * first one filled.
 */
using UnityEngine;

public class WarpPointLevelChange : MonoBehaviour {
	int minerals;
	int laserTemp;
	int areShieldsOn;
	float playerHealth;
	float shields;
	bool shieldsOn;
	GameObject player;
	GameObject turret;
	GameObject upgrade;
	private Transform myTransform;
	public float x;
	public float y;
	int laser;
	float shieldDecay;
	float shieldRecharge;
	float volume;

	// Use this for initialization
	void Start () {
		myTransform = this.gameObject.transform;
		x = 0;
		y = 0;
	}
	
	// Update is called once per frame
	void Update () {
	}
	void getVariables()
	{
		player = GameObject.FindGameObjectWithTag ("Player");
		turret = GameObject.FindGameObjectWithTag ("Turret");
		Player playerShip = (Player)player.GetComponent ("Player");
		TurretLaserShoot turretShoot = (TurretLaserShoot)turret.GetComponent ("TurretLaserShoot");

		minerals = playerShip.minerals;
		playerHealth = playerShip.PlayerHealth;
		shields = playerShip.shields;
		laserTemp = turretShoot.laserCount;
		shieldsOn = playerShip.shieldOn;
		shieldRecharge = playerShip.shieldRechargeVar;
		// The volume and the upgrade values are read from components on the main camera.
		NewPauseMenu pauseMenu = (NewPauseMenu)Camera.main.GetComponent ("NewPauseMenu");
		volume = pauseMenu.sfxVolume;
		UpgradeMenu upgrade = (UpgradeMenu)Camera.main.GetComponent ("UpgradeMenu");
		laser = upgrade.damage;
		shieldDecay = upgrade.shields;
	}
	void setVariables()
	{

		PlayerPrefs.SetInt ("Minerals", minerals);
		PlayerPrefs.SetFloat ("PlayerHealth", playerHealth);
		PlayerPrefs.SetFloat ("Shields", shields);
		PlayerPrefs.SetInt ("LaserTemp", laserTemp);
		PlayerPrefs.SetFloat ("ShieldDecay", shieldDecay);
		PlayerPrefs.SetInt ("LaserDam", laser);
		PlayerPrefs.SetFloat ("ShieldRecharge", shieldRecharge);
		PlayerPrefs.SetFloat ("Volume", volume);
		// PlayerPrefs has no bool setter, so the shield state is stored as 1 or 0.
		if (shieldsOn) {
			areShieldsOn = 1;
			PlayerPrefs.SetInt ("ShieldsOn", areShieldsOn);
		} else {
			areShieldsOn = 0;
			PlayerPrefs.SetInt ("ShieldsOn", areShieldsOn);
		}
	}
	void OnTriggerEnter(Collider other)	{
		if (other.gameObject.CompareTag ("Player")) {
			getVariables();
			setVariables();
			// Level1 goes to LoadScreen3, Level2 to LoadScreen2 and Level3 to DemoEnd; any other
			// scene name saves the values but loads nothing.
			if (Application.loadedLevelName == "Level2") {
				Application.LoadLevel ("LoadScreen2");
			} else if (Application.loadedLevelName == "Level1") {
				Application.LoadLevel ("LoadScreen3");
			}
			else if (Application.loadedLevelName == "Level3") {
				Application.LoadLevel ("DemoEnd");
			}
		}
	}
	/// <summary>
	/// Stores the absolute distance to the player on each axis; for example, player x 2 and this x
	/// 5 give x = 3. It uses the player field, which is set only once getVariables has run.
	/// </summary>
	void XDifference()
	{
		if (player.transform.position.x >= myTransform.position.x) {
			x = player.transform.position.x - myTransform.position.x;
		} else {
			x = myTransform.position.x - player.transform.position.x;
		}
		if (player.transform.position.y >= myTransform.position.y) {
			y = player.transform.position.y - myTransform.position.y;
		} else {
			y = myTransform.position.y - player.transform.position.y;
		}
	}
}
