/*
 * Drives a medium asteroid that drifts on a random heading, bounces off rocks and the player, and
 * at zero health splits into two fragments and is destroyed. Start caches the transform and the
 * player and rolls direction and speed before any Update. Each frame the rock is pushed and its
 * speed capped at 4, and it is culled beyond 50 units from the player. While the player exists,
 * its absolute x and y gaps to the player are stored. Its health changes through
 * AddjustAstroidHealth, which reports the explosion to the Player script.
 */
using UnityEngine;

public class Med_Asteroid : MonoBehaviour {
    public GameObject player;
    public GameObject target;
    public GameObject smallTarget;
	public AudioClip collision1; 
	private Transform myTransform;
    public float x;
    public float y;
	public float z;
    public int asteroidHealth;
    public int asteroidSpeed;
    public Vector3 moveDirection;
    private int maxHealth = 10;
	private int direction1;
	private int explMod = 60;
	public AudioClip explosion;
    public Vector3 distance;
    public GameObject Fragment1;
    public GameObject Fragment2;
    // Use this for initialization
    void Start() {
		myTransform = transform;
        player = GameObject.FindGameObjectWithTag("Player");
        asteroidHealth = maxHealth;
		// These sums hold only until the first Update, where XDifference replaces x and y; z keeps
		// its sum.
		x = myTransform.position.x + player.transform.position.x;
		y = myTransform.position.y + player.transform.position.y;
		z = myTransform.position.z + player.transform.position.z;
		directionSetter();
        speedSetter();

    }

    // Update is called once per frame
    void Update() {

        Movement();
        AstroidDestruction();
        // Once the player is gone the distances are no longer taken.
        if(player){
            XDifference();
        }
		// Once no object named Player is found, the reference is cleared, so the check above skips
		// XDifference on later frames.
		if(!GameObject.Find("Player")){
			player = null;
		}
    }
	void XDifference(){
		if(player.transform.position.x >= myTransform.position.x){
			x = player.transform.position.x - myTransform.position.x;
		}	else {
			x = myTransform.position.x - player.transform.position.x;
		}
		
		if(player.transform.position.y >= myTransform.position.y){
			y = player.transform.position.y - myTransform.position.y;
		} else{
			y = myTransform.position.y - player.transform.position.y;
		}
	}
	
	void OnTriggerEnter(Collider other){
		if(other.gameObject.CompareTag("Astroid")){
			Vector3 rigCheck = other.GetComponent<Rigidbody>().velocity;
			
			GetComponent<Rigidbody>().velocity = GetComponent<Rigidbody>().velocity.normalized * 0;
			
			// Only x and y of the other rock's velocity are taken, so moveDirection.z keeps its
			// value.
			moveDirection.x = rigCheck.x;
			moveDirection.y = rigCheck.y;
			asteroidSpeed++;
			
			// Large and rare rocks hit harder: their velocity is scaled by 120, not the 60 used
			// for medium rocks and the player.
			GetComponent<Rigidbody>().AddForce(moveDirection * (explMod * 2));
			GetComponent<AudioSource>().PlayOneShot(collision1);
		}
		
		if(other.gameObject.CompareTag("Med_Asteroid")){
			Vector3 rigCheck = other.GetComponent<Rigidbody>().velocity;
			
			GetComponent<Rigidbody>().velocity = GetComponent<Rigidbody>().velocity.normalized * 0;
			
			moveDirection.x = rigCheck.x;
			moveDirection.y = rigCheck.y;
			asteroidSpeed++;
			
			GetComponent<Rigidbody>().AddForce(moveDirection * explMod);
			GetComponent<AudioSource>().PlayOneShot(collision1);
		}
		if(other.gameObject.CompareTag("Small_Asteroid")){
			// A small rock only makes a sound; this rock's course and speed are untouched.
			GetComponent<AudioSource>().PlayOneShot(collision1);
		}
		if(other.gameObject.CompareTag("Rare_Asteroid")){
			Vector3 rigCheck = other.GetComponent<Rigidbody>().velocity;
			
			GetComponent<Rigidbody>().velocity = GetComponent<Rigidbody>().velocity.normalized * 0;
			
			moveDirection.x = rigCheck.x;
			moveDirection.y = rigCheck.y;
			asteroidSpeed++;
			
			GetComponent<Rigidbody>().AddForce(moveDirection * (explMod * 2));
			GetComponent<AudioSource>().PlayOneShot(collision1);
		}
		
		if(other.gameObject.CompareTag("Player")){
			// Zeroing x and y first means that after the additions the direction is just the
			// player's x and y velocity.
			moveDirection.x -= moveDirection.x;
			moveDirection.y -= moveDirection.y;
			
			GetComponent<Rigidbody>().velocity = GetComponent<Rigidbody>().velocity.normalized * 0;
			
			moveDirection.x += other.GetComponent<Rigidbody>().velocity.x;
			moveDirection.y += other.GetComponent<Rigidbody>().velocity.y;
			
			asteroidSpeed++;
			GetComponent<Rigidbody>().AddForce(moveDirection * explMod);
			GetComponent<AudioSource>().PlayOneShot(collision1);
		}
	}
    void directionSetter(){
        moveDirection.x = Random.Range(-1f,1f);
        moveDirection.y = Random.Range(-1f,1f);
        moveDirection.z = 0;
    }
    void speedSetter(){
        // The upper bound is excluded, so this is 1 or 2 times 20, a speed of 20 or 40.
        asteroidSpeed = Random.Range(1,3) * 20;
    }

    public void AddjustAstroidHealth(int adj) {
        // A rock already broken this frame waits for its deferred Destroy and breaks only once.
        if (asteroidHealth == 0) {
            return;
        }
        // Example: health 10 and adj -12 give -2, which is clamped to 0, so the rock breaks at
        // once; adj +5 on 8 is capped at 10.
        asteroidHealth += adj;

        if (asteroidHealth < 0) {
            asteroidHealth = 0;
        }

        if (asteroidHealth > maxHealth) {
            asteroidHealth = maxHealth;
        }

        if (asteroidHealth == 0) {
            // Two fragments spawn where the rock is, one fewer than the large asteroid makes.
            Instantiate(Fragment1, transform.position, transform.rotation);
            Instantiate(Fragment2, transform.position, transform.rotation);

            // This lookup goes through the player reference, which Update clears once no Player
            // object exists, so breaking relies on the player still being present.
            Player scoreScript = (Player)player.GetComponent("Player");
            scoreScript.playExplosionSound();
            Destroy(gameObject);

        }

    }
    void Movement() {
        // The force is in local space and scaled by frame time and speed: speed 20, direction (1,
        // 0, 0) and a 0.02 s frame push by (0.4, 0, 0).
        GetComponent<Rigidbody>().AddRelativeForce(moveDirection * Time.deltaTime * asteroidSpeed);
		if(GetComponent<Rigidbody>().velocity.magnitude > 4f){
			GetComponent<Rigidbody>().velocity = GetComponent<Rigidbody>().velocity.normalized * 4f;
		}
    }
    void AstroidDestruction(){
        if (GameObject.Find("Player"))
        {
            if (Vector3.Distance(player.transform.position, this.transform.position) > 50f)
            {
                // The object is only removed at the end of the frame, so the count update after
                // this call still runs.
                DestroyObject(gameObject);
				Player scoreScript = (Player)player.GetComponent("Player");
				scoreScript.astroidCount = scoreScript.astroidCount - 1;
            }
        }
    }
	void findDistance(){
	}
	public void reverseDirection(){
		// Flips the stored axis code to its opposite; while direction1 is 0, as after Start, the
		// method only clears the velocity.
		if(direction1 == 1){
			moveDirection = Vector3.down;
		}
		if(direction1 == 2){
			moveDirection = Vector3.up;
		}
		if(direction1 == 3){
			moveDirection = Vector3.left;
		}
		if(direction1 == 4){
			moveDirection = Vector3.right;
		}
		GetComponent<Rigidbody>().velocity = GetComponent<Rigidbody>().velocity.normalized * 0;
		directionReset(moveDirection);
	}
	void directionChange(){
		Vector3 direction = (player.transform.position - myTransform.position);
		// Local space is needed because Movement applies moveDirection as a relative force.
		moveDirection = transform.InverseTransformDirection(direction);
	}
	void dragChange(){
		float currentDrag = this.GetComponent<Rigidbody>().drag;
        GetComponent<Rigidbody>().drag = 10;
        GetComponent<Rigidbody>().angularDrag = 10;
        GetComponent<Rigidbody>().drag = currentDrag;
        GetComponent<Rigidbody>().angularDrag = currentDrag;
	}
	void directionReset(Vector3 Dir){
		if(Dir == Vector3.up){
			direction1 = 1;
		}
		if(Dir == Vector3.down){
			direction1 = 2;
		}
		if(Dir == Vector3.right){
			direction1 = 3;
		}
		if(Dir == Vector3.left){
			direction1 = 4;
		}
	}
}
