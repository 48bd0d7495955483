/*
 * Drives the player ship each frame: it reads keys for the engine, thrust, turning and shield
 * toggling, changes speed and shield energy on timers, spawns asteroids around the ship and draws
 * a scaled HUD. Start loads saved values from PlayerPrefs, treating a stored 0 as unset, and
 * copies them under Reset keys. Collisions pass damage through DealDamage and
 * AddjustCurrentHealth, where an active shield absorbs hits before health does. Many behaviours
 * share one countdown pattern: clamp a negative timer to 0, subtract Time.deltaTime while it is
 * positive, and act only when it equals 0 exactly. PlayerSoundController reads shieldOn back, so
 * the flag must be set before its sound calls.
 */
using UnityEngine;

public class Player : MonoBehaviour {

	public float shieldMax = 100;				//Sets maximum value of the bar that represents shields
	public Transform playerTransform;
	/// <summary>
	/// Asteroid prefabs used by spawnAstroid, and the popup prefabs spawned when minerals and scrap
	/// are picked up.
	/// </summary>
	public GameObject laser, flash, astroid, med_asteroid, small_asteroid, rare_asteroid, mineralPlus10, hullPlus10;
	public AudioClip collision1;
	public AudioClip engineStop;
	public Font pixle;
	public bool animationPlay;
	public AudioClip explosion;
	private int bigAstCount = 0;				//variable used to check amount of large astroids that have been spawned
	private int bigAstLimit = 10;
	public float shields;						//variable used to change shield when player has been hit
	public float decayRate = 0.6f;				//the rate at which the shields have been decayed
	private bool notBeenHit;
	private int asteroidSelector;
	public float PlayerHealth;						//variable holding current player health
	private float maxHealth = 100;				//variable holding max possible player health
	public float PlayerSpeed;
	private float astroidSpawnTime;
	private int rotationSpeed = 4;
	/// <summary>
	/// Cap on live asteroids; spawnAstroid stops spawning once astroidCount reaches it.
	/// </summary>
	private int astroidLimit;
	/// <summary>
	/// Raised by spawnAstroid and lowered through the public astroidDestroy.
	/// </summary>
	public int astroidCount;
	private int score;
	private float healthBarLength;				//Length of the top GUI bar representing health
	private float healthBackgroundLength;
	private float turnSpeed = 5;
	/// <summary>
	/// Horizontal texture offsets: offset puts the shield overlay in its hit position, and
	/// defaultShields is its resting position while shields are on.
	/// </summary>
	private float offset = 0.667f;
	private float defaultShields = 0.333f;
	private float coolDown = 0.5f;
	private float reset;
	public float shieldDisplayTimer;
	private GameObject Target;
	public float timer;
	public float ForwardTimer = 3f;
	public float rechargeTimer = 1f;
	public float shieldRechargeVar = 0.1f;
	public float shieldEnergyLength;
	public bool impact;											//Used for impact GUI flash
	private Vector3 scale;
	private float originalWidth = 300f;
	private float originalHeight = 200f;
	public bool e1, e2, e3, e4;
	private int remainder;
	private int sum;
	public bool canMove = true;
	public bool playSound = true;
	public bool display = true;
	private int asteroidDamage;
	private Vector3 cameraRotation;
	public GameObject camera1;
	private GameObject hullGUI;
	public bool hullGUIImpact;
	public float hullTimer;
	/// <summary>
	/// Laser heat units: laserCooldown removes one every 0.5 s and flags overheating at exactly 9.
	/// Start restores the value from the LaserTemp key.
	/// </summary>
	public int laserCount;
	public float currentShields;
	public bool notFireing;
	public bool boost;
	public int minerals;
	public GUIStyle TestStyle;
	public AudioClip laserSound1, laserSound2, engineSound;
	private AudioSource engineAudioSource;
	public float laserTimer;
	public float timeSinceFired;
	public float momentumTimer;
	public bool movement;
	private int soundSelect;
	public float altMomentumTimer;
	/// <summary>
	/// Seconds of overheat lockout left; laserCooldown refills it to 2.5 while laserCount is below
	/// 8, and overheatTimer drains it once overheated is set.
	/// </summary>
	public float overheating;
	public bool overheated;
	private float shieldRecTimer;
	public bool engine;
	public bool shieldOn;
	public float ShieldsTemp;
	private float shieldTimer;
	public bool countdown;
	public bool recharge;
	public GameObject background;
	private Quaternion mineralSignRotation;
	public Texture2D MineralsSprite;
	public GUIStyle mineralDisplay;
	public GUISkin blueSkin;
	public GUIStyle blue;
	public GUIStyle blackStyle;
	public Texture2D black;
	private float shieldExcess;

	// Use this for initialization
	void Start () {
		// A looping AudioSource created at runtime for the engine; Movement starts and stops it.
		engineAudioSource = gameObject.AddComponent<AudioSource>();
		engineAudioSource.loop = true;
		engineAudioSource.clip = engineSound;

		// PlayerPrefs returns 0 for a missing key, so 0 means unset: the field's default is
		// written back as the stored rate, and any other stored value overrides the field.
		if (PlayerPrefs.GetFloat("ShieldRecharge") == 0)
		{
			PlayerPrefs.SetFloat("ShieldRecharge", shieldRechargeVar);
		}
		else
		{
			shieldRechargeVar = PlayerPrefs.GetFloat("ShieldRecharge");
		}

		if (PlayerPrefs.GetFloat("ShieldDecay") == 0)
		{
			PlayerPrefs.SetFloat("ShieldDecay", decayRate);
		}
		else
		{
			decayRate = PlayerPrefs.GetFloat("ShieldDecay");
		}

		animationPlay = false;
		camera1 = GameObject.FindGameObjectWithTag("MainCamera");

		// Health, shields, laser heat and minerals load only when the saved value is above 0.
		// Otherwise full health, 100 shields or 0 is used, so a saved 0 is never restored.
		if(PlayerPrefs.GetFloat("PlayerHealth") > 0)
		{	
			PlayerHealth = PlayerPrefs.GetFloat("PlayerHealth");
		}
		else
		{
			PlayerHealth = maxHealth;
		}
		if (PlayerPrefs.GetFloat ("Shields") > 0)
		{
			shields = PlayerPrefs.GetFloat ("Shields");
		}
		else
		{
			shields = 100;
		}
		// Screen.width / 2 is integer division: 1921 pixels gives 960, and 70 of 100 health gives
		// a 672-pixel bar.
		healthBarLength = (Screen.width / 2) * (PlayerHealth / maxHealth);	//used to decide length of the health bar at the top of the screen "healhBar"
		healthBackgroundLength = (Screen.width / 2 )* (1);
		playerTransform = this.transform;
		astroidSpawnTime = 0.5f;

		astroidLimit = 60;
		score = 0;
		bigAstCount = 0;
		shieldDisplayTimer = 0.0f;
		timer = 2.5f;
		notBeenHit = true;
		cameraRotation.x = 0;
		cameraRotation.y = 180;
		cameraRotation.z = 0;
		hullTimer = 0.2f;
		hullGUIImpact = false;

		if(PlayerPrefs.GetInt("LaserTemp") > 0)
		{	
			laserCount = PlayerPrefs.GetInt("LaserTemp");
		}
		else
		{	
			laserCount = 0;
		}
		e1 = true;
		laserTimer = 2f;
		engine = true;
		// Only a stored 1 turns shields on; a missing key reads as 0.
		if (PlayerPrefs.GetInt("ShieldsOn") == 1)
		{
			shieldOn = true; 
		}
		else
		{
			shieldOn = false;
		}
		ShieldsTemp = 100;
		shieldEnergyLength = (Screen.width / 2) * shields;
		shieldTimer = 0.1f;
		shieldRecTimer = 0.1f;
		momentumTimer = 0.05f;
		altMomentumTimer = 0.1f;
		if (PlayerPrefs.GetInt ("Minerals") > 0)
		{
			minerals = PlayerPrefs.GetInt ("Minerals");
		}
		else
		{
			minerals = 0;
		}
		impact = false;

		// Snapshot of the values this level started with; the shield-on state has a key of its own.
		PlayerPrefs.SetFloat ("ResetHealth", PlayerPrefs.GetFloat ("PlayerHealth"));
		// The snapshot copies the raw stored keys, not the fields, so a key that was unset
		// snapshots as 0 even though the field took its default.
		PlayerPrefs.SetFloat ("ResetShields", PlayerPrefs.GetFloat ("Shields"));
		PlayerPrefs.SetInt ("ResetMinerals", PlayerPrefs.GetInt ("Minerals"));
		if (shieldOn)
		{
			PlayerPrefs.SetInt ("ResetShieldsOn", 1);
		}
		else
		{
			PlayerPrefs.SetInt ("ResetShieldsOn", 0);
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Order matters: shieldRecharge clamps shields into 0..shieldMax before ShieldSwitch tests
		// for exactly 0, and shieldDrain spends energy only after that test.
		Movement();
		preserveMomentum();
		momentumReduce();
		spawnAstroid();
		ShieldReset();
		shieldRecharge();
		ShieldSwitch();
		shieldDrain();
	}
	void preserveMomentum(){
		// While movement is set and speed is under 3, speed rises by 0.2 each time momentumTimer
		// runs out, then waits 0.15 s; from 0 it takes about 15 steps to reach 3.
		if(PlayerSpeed < 3 && movement == true){
			if(PlayerSpeed < 0){
				PlayerSpeed = 0;
			}

			// A timer that overshoots below 0 is snapped to 0 on the next call, and only then does
			// the == 0 test pass, so each step fires one frame after its time runs out.
			if(momentumTimer < 0){
				momentumTimer = 0;
			}

			if(momentumTimer > 0){
				momentumTimer -= Time.deltaTime;
			}

			if(momentumTimer == 0){	
				PlayerSpeed += 0.2f;
				momentumTimer = 0.15f;
			}
		}
	}

	void momentumReduce(){
		// Coasting with the engine on moves the ship along its local down axis by vertical input
		// times PlayerSpeed. Speed decays by 0.05 every 0.1 s, so a speed of 3 reaches 0 in about
		// 6 s.
		if(movement == false && engine == true){	
			transform.Translate (Input.GetAxis ("Vertical") * Vector3.down * Time.deltaTime * PlayerSpeed);
			
			if(PlayerSpeed < 0){
				PlayerSpeed = 0;
			}

			if(altMomentumTimer < 0){
				altMomentumTimer = 0;
			}
			
			if(altMomentumTimer > 0){
				altMomentumTimer -= Time.deltaTime;
			}
			
			if(altMomentumTimer == 0 && PlayerSpeed > 0){	
				PlayerSpeed -= 0.05f;
				altMomentumTimer = 0.1f;
			}
		}

		// With the engine off, speed drops by 3 every 0.15 s, so any speed up to 3 is gone after
		// one step; a negative result is clamped to 0 on the next call.
		if(engine == false){
			transform.Translate (Input.GetAxis ("Vertical") * Vector3.down * Time.deltaTime * PlayerSpeed);

			if(PlayerSpeed < 0){
				PlayerSpeed = 0;
			}
			
			if(altMomentumTimer < 0){
				altMomentumTimer = 0;
			}
			
			if(altMomentumTimer > 0){
				altMomentumTimer -= Time.deltaTime;
			}
			
			if(altMomentumTimer == 0 && PlayerSpeed > 0){	
				PlayerSpeed -= 3f;
				altMomentumTimer = 0.15f;
			}

			if(PlayerSpeed == 2.6){
				PlayerSpeed -= 2.6f;
			}
		}
	}

	void soundSelector(){
		// Integer Random.Range excludes the upper bound, so soundSelect is 1 or 2, and each laser
		// clip plays about half the time.
		soundSelect = Random.Range(1, 3);
		soundPlay();
	}

	void soundPlay(){
		if(soundSelect == 1){
			GetComponent<AudioSource>().PlayOneShot(laserSound1);
		}else{
			GetComponent<AudioSource>().PlayOneShot(laserSound2);
		}
	}

	void overheatTimer(){
		// Drains the lockout only while overheated; once overheating reaches 0 the flag clears, so
		// it stays set for about 2.5 s.
		if(overheated == true){
			overheating -= Time.deltaTime;
			
		}
		if(overheating < 0){
			overheating = 0;
		}
		if(overheating == 0){
			overheated = false;
		}
	}

	void laserCooldown(){
		if(laserTimer < 0){
			laserTimer = 0;
			}
		// Heat cools only while laserCount is positive. laserTimer starts at 2 s and resets to 0.5
		// s after each unit, so 9 units take about 2 + 8 × 0.5 = 6 s to clear.
		if(laserCount > 0){
			laserTimer -= Time.deltaTime;
			}
		if(laserTimer <= 0){
			laserCount -= 1;
			laserTimer = 0.5f;
			}
		// Below 8 units the lockout is kept full at 2.5, so overheated is set only at exactly 9
		// units, before the lockout has started draining.
		if(laserCount < 8){
			overheating = 2.5f;
			}
		if(laserCount == 9 && overheating == 2.5f){
			overheated = true;
			}
	}

	void shieldRecharge(){
		// Recharge needs the engine on and the shield off: every 0.1 s shields gain
		// shieldRechargeVar, so 0.1 per step refills 0 to 100 in about 100 s. The clamps run
		// before the add, so one step can leave shields just above shieldMax until the next frame.
		if(engine == true){
			if(shieldRecTimer < 0){
				shieldRecTimer = 0;	
			}

		if(shieldRecTimer > 0){
			shieldRecTimer -= Time.deltaTime;
		}

		if(shields > shieldMax)
		{
			shields = shieldMax;
		}

		if(shields < 0)
		{
			shields = 0;
		}

		if(shields < shieldMax && shieldRecTimer == 0 && shieldOn == false)
		{
			shields += shieldRechargeVar;
			shieldRecTimer += 0.1f;
		}
		}
	}

	public void increaseRechargeRate(){
		// Each call adds one shield point per second at the 0.1 s step; the raised rate is not
		// written to PlayerPrefs here.
		shieldRechargeVar += 0.1f;
	}

	void asteroidSelection(){
		// Integer Random.Range excludes 100, so the result is 1 to 99; spawnAstroid splits this
		// range into its four buckets.
		asteroidSelector = Random.Range(1, 100);
	}
	
	void ShieldSwitch(){
		// The Q release toggles only while the game is unpaused, and turning shields on also needs
		// the engine. The flag changes before changeShields runs, because that method reads
		// shieldOn to choose the up or down clip.
		if(Input.GetKeyUp(KeyCode.Q) && Time.timeScale == 1)
		{
			if(shieldOn == false && engine == true)
			{
				shieldOn = true;
				PlayerSoundController playerSound = (PlayerSoundController)GetComponent("PlayerSoundController");
				playerSound.changeShields();
			}
			else
			{
				shieldOn = false;
				PlayerSoundController playerSound = (PlayerSoundController)GetComponent("PlayerSoundController");
				playerSound.changeShields();
			}
		}
		// After the toggle, an engine that is off or shields at exactly 0 force the shield off,
		// which also stops shieldDrain.
		if(!engine && Time.timeScale == 1)
		{
			shieldOn = false;
		}
		if(shields == 0 && Time.timeScale == 1)
		{
			shieldOn = false;
		}
	}

	void booster(){
		// Each Shift release adds 1 to PlayerSpeed and sets boost; nothing in this class clears
		// boost.
		if(Input.GetKeyUp (KeyCode.LeftShift))
		{
			PlayerSpeed += 1;
			boost = true;
		}
	}

	void shieldDrain(){
		// While the shield is on and has energy, decayRate is taken every 0.1 s. At 0.6 that is 6
		// per second, so 100 lasts about 17 s. The last step can push shields below 0, and the
		// next shieldRecharge call clamps it while the engine runs.
		if(shieldTimer < 0){
			shieldTimer = 0;	
		}
		
		if(shieldTimer > 0){
			shieldTimer -= Time.deltaTime;
		}
		
		if(shieldOn == true && shields > 0 && shieldTimer == 0)
		{
			shields -= decayRate;
			shieldTimer = 0.1f;
		}
	}

	/// <summary>
	/// Limits continuous thrust: while countdown is set, ForwardTimer drains from 3. At 0, canMove
	/// clears and rechargeTimer drains for 1 s before canMove returns and both timers reset.
	/// </summary>
	void moveTimer(){
		
		if(ForwardTimer < 0)
		{
			ForwardTimer = 0;
		}
		
		if(ForwardTimer > 0 && countdown == true)
		{
			ForwardTimer -= Time.deltaTime;
		}
		
		if(ForwardTimer == 0)
		{
			canMove = false;
			countdown = false;
			recharge = true;
			ForwardTimer = 3f;
		}
		
		if(rechargeTimer < 0)
		{
			rechargeTimer = 0;
		}
		
		if(recharge == true)
		{
			rechargeTimer -= Time.deltaTime;
		}
		
		// The <= test fires on the same frame the timer goes negative, without the one-frame wait
		// that the == 0 checks have.
		if(rechargeTimer <= 0)
		{
			canMove = true;
			recharge = false;
			rechargeTimer = 1f;
		}
		
	}
	
	void Movement () {
		
		// The force is scaled by Time.smoothDeltaTime so thrust per second stays roughly even
		// across frame rates.
		float thrust = 125.0f;
		
		// The E release toggles the engine only while unpaused; turning the engine off cancels any
		// running thrust countdown and sets ForwardTimer to 3.5.
		if (Input.GetKeyUp (KeyCode.E) && Time.timeScale == 1)
		{	
			if(engine == false)
			{
				engine = true;
			}
			
			else
			{
				engine = false;
			}
		}
		
		if(engine == false && countdown == true)
		{
			countdown = false;
			ForwardTimer = 3.5f;
		}
		
		if(engine == true)
		{
			// && binds tighter than ||, so each key is tested together with the pause check.
			// playSound lets the engine loop start once per press instead of restarting every
			// frame.
			if (Input.GetKey (KeyCode.W) && Time.timeScale == 1 || Input.GetKey (KeyCode.UpArrow) && Time.timeScale == 1)
			{
				engineAudioSource.loop = true;

				if(playSound == true)
				{
					engineAudioSource.Play();
					playSound = false;
				}
				countdown = true;
				GetComponent<Rigidbody>().AddRelativeForce(Vector3.up * thrust * Time.smoothDeltaTime);
				animationPlay = true;
			}
			
			else
			{
				// On release, the loop stops once and the stop clip plays; the countdown is
				// cancelled unless the post-thrust recharge is running.
				if(playSound == false)
				{
					engineAudioSource.loop = false;
					engineAudioSource.Stop();
					engineAudioSource.PlayOneShot(engineStop);
					playSound = true;
				}

				if(recharge == false)
				{
					countdown = false;
					ForwardTimer = 3.5f;
				}
				animationPlay = false;
			}
			
			if (Input.GetKey (KeyCode.D) && Time.timeScale == 1 || Input.GetKey (KeyCode.RightArrow) && Time.timeScale == 1)
			{
				// 90 degrees times 1.25 turns the ship 112.5 degrees per second about its z axis.
				transform.Rotate(0, 0, 90 * Time.deltaTime * 1.25f);
			}
			
			if (Input.GetKey (KeyCode.A) && Time.timeScale == 1 || Input.GetKey (KeyCode.LeftArrow) && Time.timeScale == 1)
			{
				transform.Rotate(0, 0, -90 * Time.deltaTime * 1.25f);
			}

			Vector3 velocity = GetComponent<Rigidbody>().velocity;
			// Speed is capped at 6 by rescaling the velocity: (6, 8), magnitude 10, becomes (3.6,
			// 4.8).
			if (velocity.magnitude > 6) 
			{
				GetComponent<Rigidbody>().velocity = GetComponent<Rigidbody>().velocity.normalized * 6;
			}
		}
	}

	void shieldChange(){
		// Puts the overlay in the hit position while the display timer runs, and at reset's offset
		// once shields are exactly 0.
		if(shields > 0 && shieldDisplayTimer > 0)		//statement'ensures' shield is always shown, even when not hit
		{
			GetComponent<Renderer>().material.mainTextureOffset = new Vector2(offset, 0.000f);
		}
		
		
		if(shields == 0)	//brings the shield below the player if it is on 0
		{
			GetComponent<Renderer>().material.mainTextureOffset = new Vector2(reset, 0.000f);
		}
	}

	void guiGlitch(){
		// Only sets hullGUIImpact; in this class only Start sets it back to false.
		hullGUIImpact = true;
	}

	//If player collides with something specific, will deal with that collision or interaction appropriately
	void OnTriggerEnter (Collider other)
	{
		// Each tag sets its own negative damage (30, 20, 10, 30, 5) before DealDamage runs.
		// ShieldDisplay moves the overlay first, so the flash still shows when the hit drains the
		// last of the shield.
		if (other.gameObject.CompareTag("Astroid"))
		{ 
			asteroidDamage = -30;
			guiGlitch();
			ShieldDisplay();
			DealDamage();
			notBeenHit = false;
			timer = 2.5f;
			// Speed loss depends on the tag: 1 here, 0.5 for medium, 0.25 for the rest. The speed
			// handlers clamp a negative result to 0 on the next frame.
			PlayerSpeed -= 1;
			PlayerSoundController playerSoundController = (PlayerSoundController)GetComponent("PlayerSoundController");
			playerSoundController.collisionPlay();
		}
		
		if (other.gameObject.CompareTag("Med_Asteroid"))
		{
			asteroidDamage = -20;
			GetComponent<AudioSource>().PlayOneShot(collision1);
			guiGlitch();
			ShieldDisplay();
			DealDamage();
			notBeenHit = false;
			timer = 2.5f;
			PlayerSpeed -= 0.5f;
			PlayerSoundController playerSoundController = (PlayerSoundController)GetComponent("PlayerSoundController");
			playerSoundController.collisionPlay();
		}
		
		if (other.gameObject.CompareTag("Small_Asteroid"))
		{
			asteroidDamage = -10;
			GetComponent<AudioSource>().PlayOneShot(collision1);
			guiGlitch();
			ShieldDisplay();
			DealDamage();
			notBeenHit = false;
			timer = 2.5f;
			PlayerSpeed -= 0.25f;
			PlayerSoundController playerSoundController = (PlayerSoundController)GetComponent("PlayerSoundController");
			playerSoundController.collisionPlay();
		}
		
		if (other.gameObject.CompareTag("Rare_Asteroid"))
		{
			asteroidDamage = -30;
			GetComponent<AudioSource>().PlayOneShot(collision1);
			guiGlitch();
			ShieldDisplay();
			DealDamage();
			notBeenHit = false;
			timer = 2.5f;
			PlayerSpeed -= 0.25f;
			PlayerSoundController playerSoundController = (PlayerSoundController)GetComponent("PlayerSoundController");
			playerSoundController.collisionPlay();
		}

		if (other.gameObject.CompareTag("Fragment"))
		{
			asteroidDamage = -5;
			GetComponent<AudioSource>().PlayOneShot(collision1);
			guiGlitch();
			ShieldDisplay();
			DealDamage();
			notBeenHit = false;
			timer = 2.5f;
			PlayerSpeed -= 0.25f;
			PlayerSoundController playerSoundController = (PlayerSoundController)GetComponent("PlayerSoundController");
			playerSoundController.collisionPlay();
		}
		// Identity rotation for the pickup popups.
		mineralSignRotation.x = 0;
		mineralSignRotation.y = 0;
		mineralSignRotation.z = 0;
		mineralSignRotation.w = 1;
		//Deal with interactions with collectible mineral
		if (other.gameObject.CompareTag("Mineral"))
		{
			// Each mineral adds 1 and removes the pickup.
			minerals += 1;
			Instantiate(mineralPlus10, transform.position, mineralSignRotation);
			Destroy(other.gameObject);
		}
		
		//Deal with interactions with collectible scrap
		if (other.gameObject.CompareTag("Scrap"))
		{
			// The +10 goes through AddjustCurrentHealth, so with the shield on and charged it goes
			// into shields instead of health. countReduce keeps ScrapSpawner's count in step with
			// the removed scrap.
			AddjustCurrentHealth(10);
			Instantiate(hullPlus10, transform.position, mineralSignRotation);
			ScrapSpawner scrapSpawner = (ScrapSpawner)GetComponent("ScrapSpawner");
			scrapSpawner.countReduce();
			Destroy(other.gameObject);
			// At loaded level index 2, Level1Controller's first-scrap prompt runs while that
			// script's firstTimeHittingScrap flag is set.
			if(Application.loadedLevel == 2)
			{
				Level1Controller levelOneScript = (Level1Controller)Camera.main.GetComponent("Level1Controller");
				if(levelOneScript.firstTimeHittingScrap == true)
				{
					levelOneScript.displayingText = true;
					levelOneScript.hideBottomGUI();
					levelOneScript.scrapHitFirstTime();
				}
			}
		}
		
		//Deal with interaction with aliens - farther away
		if (other.gameObject.CompareTag("EyeSpawner") || (other.gameObject.CompareTag("EyeSpawner2")) )
		{
			Vector3 bounce;
			// x minus twice x is -x, so bounce is the reversed velocity: (3, -1) gives (-3, 1).
			// The ship is stopped, then pushed with twice that, (-6, 2), back the way it came.
			bounce.x = GetComponent<Rigidbody>().velocity.x - GetComponent<Rigidbody>().velocity.x * 2;
			bounce.y = GetComponent<Rigidbody>().velocity.y - GetComponent<Rigidbody>().velocity.y * 2;
			bounce.z = 0;
			GetComponent<Rigidbody>().velocity = GetComponent<Rigidbody>().velocity.normalized * 0f;
			GetComponent<Rigidbody>().AddForce (bounce * 2);
			PlayerSoundController playerSoundController = (PlayerSoundController)GetComponent("PlayerSoundController");
			playerSoundController.collisionPlay();
		}

		//Deal with interaction with aliens - closer in
		if (other.gameObject.CompareTag("Bone"))
		{
			PlayerSoundController playerSoundController = (PlayerSoundController)GetComponent("PlayerSoundController");
			playerSoundController.collisionPlay();
		}

	}
	
	//Shield gets damaged or player health, when asteroid is hit
	void DealDamage()
	{	
		// An active shield with energy takes the whole hit and stops at 0, so 20 shields against
		// -30 leaves 0. An active but empty shield takes nothing and health is untouched; health
		// falls only with the shield off.
		if(shieldOn == true && shields > 0)
		{
			shields += asteroidDamage;
			if(shields< 0)
			{
				shields = 0;
			}
			ShieldDisplay();
		}
		if(shieldOn == false)
		{
			AddjustCurrentHealth(asteroidDamage);
		}
	}

	void ShieldDisplay ()		//Moves Shield from below player to top
	{
		// Only with the shield on: keeps the texture's y offset, moves x to the hit position and
		// holds it there for 0.5 s while ShieldReset counts down.
		if(shieldOn == true)
		{
			shieldDisplayTimer = 0.5f;
			float placeHolderY  =  GetComponent<Renderer>().material.mainTextureOffset.y;
			GetComponent<Renderer>().material.mainTextureOffset = new Vector2(offset, placeHolderY);
			impact = true;
		}
	}

	void ShieldReset()			//returns shield from top of player to below
	{
		if(shieldDisplayTimer > 0)				//reduce timer value used to set shield overlay above character
		{
			shieldDisplayTimer -= Time.deltaTime;
		}
		
		if(shieldDisplayTimer < 0)
		{
			shieldDisplayTimer = 0;
		}
		
		if(shieldDisplayTimer == 0)					//when time limit is reached shield returns to low position
		{
			// Runs every frame once the timer is 0. It rewrites the offset to the resting
			// position, or, with the shield off, to reset's offset, which nothing in this class
			// assigns and so stays 0.
			if(shieldOn == true)
			{
				float placeHolderY =  GetComponent<Renderer>().material.mainTextureOffset.y;
				GetComponent<Renderer>().material.mainTextureOffset = new Vector2(defaultShields, placeHolderY);
				impact = false;
			}
			else
			{
				float placeHolderY =  GetComponent<Renderer>().material.mainTextureOffset.y;
				GetComponent<Renderer>().material.mainTextureOffset = new Vector2(reset, placeHolderY);
				impact = false;
			}
		}
	}

	public void AddjustCurrentHealth(int adj)
	{
		// With the shield on, every adjustment, gain or loss, goes to shields and none to health;
		// a gain is dropped while shields are at 0.
		if(shieldOn)
		{
			if(shields > 0)
			{
				shields += adj;
			}
			if(shields < 0)
			{
				shields = 0;
			}
			ShieldDisplay();
		}
		if(!shieldOn)
		{
			PlayerHealth += adj;
			// The bar is computed before the clamps below: 95 health plus 10 gives a bar for 105
			// of 100 on that call, while health itself is clamped to 100.
			healthBarLength = (Screen.width / 2) * (PlayerHealth / maxHealth);	//length of visible part of health bar is changed here, since current health and max health are being altered
			
			if(PlayerHealth < 0)
			{
				PlayerHealth = 0;
			}
			
			if(PlayerHealth > maxHealth)
			{
				PlayerHealth = maxHealth;
			}
			
			if(maxHealth < 1)
			{
				maxHealth = 1;
			}
			
			// Health is tested after clamping, so any fatal hit reaches exactly 0 and loads the
			// game-over scene.
			if(PlayerHealth == 0)
			{
				Application.LoadLevel("GameOverTemp");
			}
		}
	}

	
	void spawnAstroid()
	{
		Vector3 spawnPosition;						//Where the asteroid spawns
		Quaternion rotation;				//Store rotation of player
		
		// The spawn point is uniform in a square reaching 57 units each way from the ship on x and
		// y, at the ship's z, so it can land right beside the ship.
		spawnPosition.x = Random.Range(playerTransform.position.x - 22 - 35, playerTransform.position.x + 22 + 35);		//Creates a random position next to the player, for asteroid object to spawn
		spawnPosition.y = Random.Range(playerTransform.position.y - 22 - 35 , playerTransform.position.y + 22 + 35);
		spawnPosition.z = playerTransform.position.z;
		
		rotation.x = Random.Range(playerTransform.rotation.x - 180, playerTransform.rotation.x + 180);
		rotation.y = playerTransform.rotation.y;
		rotation.z = playerTransform.rotation.z;
		
		asteroidSelection();

		// One spawn per frame while fewer than astroidLimit exist; at 60 fps an empty field fills
		// to 60 in about a second.
		if((astroidCount) < astroidLimit)
		{
			// With a selector of 1..99, the four buckets hold 29, 25, 15 and 30 of the 99 values.
			if(asteroidSelector >= 1 && asteroidSelector < 30)
			{
				//Spawn Small Asteroid(30%)
				Instantiate(small_asteroid, spawnPosition, playerTransform.rotation);
				astroidCount += 1;
			}
			
			if(asteroidSelector >= 30 && asteroidSelector < 55)
			{
				//Spawns Medium Asteroid (25%)
				Instantiate(med_asteroid, spawnPosition, playerTransform.rotation);
				astroidCount += 1;
			}
			
			if(asteroidSelector >= 55 && asteroidSelector < 70)
			{
				//Spawns Large Asteroid (15%)
				Instantiate(astroid, spawnPosition, playerTransform.rotation);
				astroidCount += 1;
			}

			if(asteroidSelector >= 70 && asteroidSelector < 101)
			{
				//Spawns Rare Asteroid (30%)
				Instantiate(rare_asteroid, spawnPosition, playerTransform.rotation);
				astroidCount += 1;
			}
		}
	}
		
	void OnGUI()
	{
		// Draws in a 300 by 200 virtual space scaled to the screen; at 1920 by 1080 the scale is
		// 6.4 by 5.4. Dividing by a float avoids integer truncation.
		scale.x = Screen.width / originalWidth;
		scale.y = Screen.height / originalHeight;
		scale.z = 1;
		var svMat = GUI.matrix; // save current matrix
		// substitute matrix - only scale is altered from standard
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		if(display == true)
		{
			GUI.Box (new Rect(originalWidth/2 - 20,originalHeight / 11,41,5), string.Empty, mineralDisplay);
			GUI.Box (new Rect( originalWidth / 2 + 20 + 2, originalHeight / 11 - 2,200,200), string.Empty + minerals, TestStyle);
			// The shield bar is shields times 0.66 virtual units wide, so 100 shields spans 66 of
			// the 300.
			GUI.Box (new Rect(originalWidth - originalWidth + 3, originalHeight - originalHeight + 22, shields * 0.66f, 1), string.Empty, blue);
		}
		// While paused, a box with the black texture is drawn over the view.
		if(Time.timeScale == 0)
		{
			GUI.Box (new Rect(originalWidth - originalWidth, originalHeight - originalHeight, Screen.width, originalHeight), black);
			GUI.depth = 1;
		}
		// Restoring the saved matrix keeps this scale from affecting GUI code drawn after this
		// method.
		GUI.matrix = svMat; // restore matrix
	}
	
	public void decreaseDecay(){
		// Lowers the drain per step by 0.1; going from 0.6 to 0.5 stretches 100 shields from about
		// 17 s to 20 s.
		decayRate -= 0.1f;
	}

	public void astroidDestroy()
	{
		// Frees one slot under astroidLimit for spawnAstroid.
		astroidCount -= 1;
	}
	
	public void ScoreIncrease ()
	{
		// score only grows here and is not drawn by OnGUI.
		score += 10;
	}

	public void playExplosionSound(){
		GetComponent<AudioSource>().PlayOneShot(explosion);
	}
}
