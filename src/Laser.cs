/*
 * Moves a laser bolt along its own up axis every frame and destroys it after a countdown. On
 * trigger contact it checks the other collider's tag, applies its damage to that object's health
 * script or removes the object, spawns an impact effect, plays a sound, and for most asteroid tags
 * updates the player's counters. Damage comes from the "LaserDam" PlayerPrefs key in Start and is
 * also pushed to the upgrade menu on the main camera. The tag checks are separate ifs, so a
 * collider whose tag matches none of them is ignored.
 */
using UnityEngine;

public class Laser : MonoBehaviour {

	public float lazorSpeed = 1f;
	/// <summary>
	/// Lifetime in seconds, counted down by timer(); the bolt destroys itself once the value drops
	/// below zero.
	/// </summary>
	public float timeSinceFired = 3f;
	public Transform lazorTransform;
	/// <summary>
	/// Negative because every health method it is passed to adds it, so -10 lowers a target's
	/// health by 10.
	/// </summary>
	public int damage = -10;
	public bool hit;
	public GameObject LaserImpact;

	public GameObject target;

	public GameObject Player;
	/// <summary>
	/// Re-found by tag in the asteroid branches, while the capitalised Player field is refreshed in
	/// Start and on every timer() call.
	/// </summary>
	private GameObject player;

	public AudioClip laserSound1;
	public AudioClip laserSound2;
	public AudioClip explosion1;
	public AudioClip explosion2;
	public AudioClip explosion;
	private int explosionSelect;
	private int soundSelect;

	// Use this for initialization
	void Start () {
        Player = GameObject.FindGameObjectWithTag("Player");

        // The upgrade menu is given the damage this laser carries once the saved value is loaded below.
        UpgradeMenu upgradeMenu = (UpgradeMenu)Camera.main.GetComponent("UpgradeMenu");


		// GetInt returns 0 for a missing key, so 0 means nothing is saved yet and the inspector
		// value is stored as the seed; any nonzero saved value replaces the inspector damage.
		if(PlayerPrefs.GetInt("LaserDam") == 0)
		{
			PlayerPrefs.SetInt("LaserDam", damage);
		}else
		{
			damage = PlayerPrefs.GetInt("LaserDam");
		}
        // Requires an UpgradeMenu on the main camera; the menu then starts from the same damage
        // value this bolt uses.
        upgradeMenu.damage = damage;
       

        lazorTransform = transform;

	}
	/// <summary>
	/// The integer Random.Range excludes its upper bound, so each selector becomes 1 or 2 with even
	/// odds.
	/// </summary>
	void soundSelector(){
		soundSelect = Random.Range(1,3);
		explosionSelect = Random.Range(1,3);
		soundPlay();
	}
	void soundPlay(){
		if (soundSelect == 1) {
						GetComponent<AudioSource>().PlayOneShot (laserSound1);
				} else {
			GetComponent<AudioSource>().PlayOneShot (laserSound2);
		}
	}
	/// <summary>
	/// explosionSelect stays 0 until soundSelector runs, and any value other than 1 plays
	/// explosion2.
	/// </summary>
	void explodePlay(){
		if (explosionSelect == 1) {
			GetComponent<AudioSource>().PlayOneShot (explosion1);
		} else {
			GetComponent<AudioSource>().PlayOneShot (explosion2);
		}
	}
		
	// Update is called once per frame
	void Update () {
        // Translate works in local space by default, so the bolt travels along its facing at
        // lazorSpeed units per second.
        lazorTransform.Translate(Vector3.up * Time.deltaTime * lazorSpeed);
		
		timer ();
	}
	void OnTriggerEnter(Collider other) {
		if (other.gameObject.CompareTag ("Enemy")) {
			explodePlay();
			Instantiate(LaserImpact, other.transform.position, transform.rotation);
			Destroy(this.gameObject);
				}
		if(other.gameObject.CompareTag ("Astroid")) {

            target = other.gameObject;
            Astroid selectedAstroid = (Astroid)target.GetComponent("Astroid");
            selectedAstroid.AddjustAstroidHealth(damage);

            Instantiate(LaserImpact, other.transform.position, transform.rotation);
            player = GameObject.FindGameObjectWithTag("Player");
            Player minScore = (Player)player.GetComponent("Player");
            // Both counters are bumped on every hit, whether or not the asteroid's health has run
            // out.
            minScore.astroidDestroy();
            minScore.ScoreIncrease();
            Destroy(this.gameObject);
        }
        if (other.gameObject.CompareTag("Rare_Asteroid"))
        {
            target = other.gameObject;
           RareAsteroid selectedAstroid = (RareAsteroid)target.GetComponent("RareAsteroid");
            selectedAstroid.AddjustAstroidHealth(damage);
            Instantiate(LaserImpact, other.transform.position, transform.rotation);
            // Uses the cached Player field rather than a fresh lookup and only calls
            // astroidDestroy, with no ScoreIncrease.
            Player minScore = (Player)Player.GetComponent("Player");
            minScore.astroidDestroy();
			Destroy(this.gameObject);
		}

		if (other.gameObject.CompareTag ("Med_Asteroid")) {
			target = other.gameObject;
			Med_Asteroid selectedAstroid = (Med_Asteroid)target.GetComponent("Med_Asteroid");
			selectedAstroid.AddjustAstroidHealth(damage);
			explodePlay();
			Instantiate(LaserImpact, other.transform.position, transform.rotation);

			player = GameObject.FindGameObjectWithTag("Player");
			Player minScore = (Player)player.GetComponent("Player");
			minScore.astroidDestroy();
			minScore.ScoreIncrease();

			Destroy(this.gameObject);
		}

		       if (other.gameObject.CompareTag ("Small_Asteroid")) {
			target = other.gameObject;
			Small_Asteroid selectedAstroid = (Small_Asteroid)target.GetComponent("Small_Asteroid");
			selectedAstroid.AddjustAstroidHealth(damage);

			GetComponent<AudioSource>().PlayOneShot (explosion1);
			
			Instantiate(LaserImpact, other.transform.position, transform.rotation);

			player = GameObject.FindGameObjectWithTag("Player");
			Player minScore = (Player)player.GetComponent("Player");
			minScore.astroidDestroy();
			minScore.ScoreIncrease();

			Destroy(this.gameObject);
		}
        if (other.gameObject.CompareTag("Fragment"))
        {
			GetComponent<AudioSource>().PlayOneShot (explosion1);			
			Instantiate(LaserImpact, other.transform.position, transform.rotation);
            Player selectedPlayer = (Player)Player.GetComponent("Player");
            selectedPlayer.playExplosionSound();
            // Fragments have no health script here; one hit removes them outright.
            Destroy(other.gameObject);
			Destroy(this.gameObject);
		}
        if (other.gameObject.CompareTag("RareFrag"))
        {
			GetComponent<AudioSource>().PlayOneShot (explosion1);			
			Instantiate(LaserImpact, other.transform.position, transform.rotation);
            Player selectedPlayer = (Player)Player.GetComponent("Player");
            selectedPlayer.playExplosionSound();
            Destroy(other.gameObject);
			Destroy(this.gameObject);
		}
        if (other.gameObject.CompareTag("EyeSpawner"))
        {
			GetComponent<AudioSource>().PlayOneShot (explosion1);
			// For this tag and the ones after it, the impact is spawned at the bolt's own position
			// instead of the target's.
			Instantiate(LaserImpact, transform.position, transform.rotation);
            EyeSpawnerHealth eyespawner = (EyeSpawnerHealth)other.GetComponent("EyeSpawnerHealth");
            eyespawner.AddjustCurrentHealth(damage);
			Destroy(this.gameObject);
		}

        if (other.gameObject.CompareTag("EyeSpawner2"))
        {
			GetComponent<AudioSource>().PlayOneShot (explosion1);
			Instantiate(LaserImpact, transform.position, transform.rotation);
            // These colliders sit on a child object, so the health script is read from the parent
            // transform.
            EyeSpawnerHealth eyespawner = (EyeSpawnerHealth)other.transform.parent.GetComponent("EyeSpawnerHealth");
            eyespawner.AddjustCurrentHealth(damage);
			Destroy(this.gameObject);
		}

        if (other.gameObject.CompareTag("Bone"))
        {
			GetComponent<AudioSource>().PlayOneShot (explosion1);
			Instantiate(LaserImpact, transform.position, transform.rotation);
            BoneSpawner boneSpawner = (BoneSpawner)Camera.main.GetComponent("BoneSpawner");
            // Tells the camera's BoneSpawner that one bone is gone before the bone object is
            // destroyed.
            boneSpawner.countReduce();
            Destroy(other.gameObject);
			Destroy(this.gameObject);
		}
        
		if (other.gameObject.CompareTag("SonicBoom"))
		{
			GetComponent<AudioSource>().PlayOneShot (explosion1);
			Instantiate(LaserImpact, transform.position, transform.rotation);
			SonicBoomAI sonicBoomAI = (SonicBoomAI)other.GetComponent("SonicBoomAI");
			// Passes the negative damage straight to SonicBoomAI, which subtracts it while its
			// health is above zero.
			sonicBoomAI.adjCurrentHealth(damage);
			Destroy(this.gameObject);
		}       
    }

	private void timer(){
		// Refreshes the cached player reference every frame so the Rare_Asteroid and fragment
		// branches use a current object.
		Player = GameObject.FindGameObjectWithTag("Player");
		if (timeSinceFired > 0) {
			timeSinceFired -= Time.deltaTime;
		}
		if (timeSinceFired < 0) {
			Destroy(this.gameObject);		}
	}
}
