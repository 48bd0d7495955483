/*
 * Drives a large asteroid that drifts on a random heading, bounces off other rocks and the player,
 * and breaks into three fragments when its health runs out. Start must run first: it caches the
 * transform, finds the object tagged Player and rolls direction and speed, and Update reads all of
 * these every frame. Each frame the rock is pushed and its speed capped at 4. It is removed once
 * it is more than 50 units from the player, and its absolute x and y gaps to the player are
 * stored. Damage arrives through AddjustAstroidHealth, which at zero reports to the Player script
 * and destroys the rock.
 */
using UnityEngine;

public class Astroid : MonoBehaviour {
    public GameObject target;

    public GameObject player;
	public AudioClip collision1; 
	private Transform myTransform;
    public float x;
    public float y;
	public float z;
    /// <summary>
    /// Stays between 0 and maxHealth; after Start, only AddjustAstroidHealth changes it.
    /// </summary>
    private int asteroidHealth;
    public int asteroidSpeed;
    public Vector3 moveDirection;
    private int maxHealth = 10;
	private int direction1;
	private int explMod = 60;
	private int soundChooser;
	public AudioClip explosion;
	public GameObject Fragment1;
    public GameObject Fragment2;
	public GameObject Fragment3;

    // Use this for initialization
    void Start() {
		myTransform = transform;
        player = GameObject.FindGameObjectWithTag("Player");
        asteroidHealth = maxHealth;
		directionSetter();
        speedSetter();
    }

    // Update is called once per frame
    void Update() {
        Movement();
        AstroidDestruction();
        XDifference();
    }
	
	void XDifference(){
		// Stores absolute gaps that are never negative: player x 3 and rock x 7 take the else
		// branch and give x = 4.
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
	
	void findDistance(){
	}
	
	void OnTriggerEnter(Collider other){
		if(other.gameObject.CompareTag("Astroid")){
			// The other rock's velocity is read before this body is stopped, and only its x and y
			// become the new direction, so moveDirection.z keeps its value.
			Vector3 rigCheck = other.GetComponent<Rigidbody>().velocity;
			
			GetComponent<Rigidbody>().velocity = GetComponent<Rigidbody>().velocity.normalized * 0;
			
			moveDirection.x = rigCheck.x;
			moveDirection.y = rigCheck.y;
			// Each bounce off a large or rare rock or the player raises the per-frame push in
			// Movement by one, and a hit from a medium rock lowers it by one.
			asteroidSpeed++;
			
			// A one-off push of 60 times the other body's velocity; Movement still caps the result
			// at speed 4 in the next Update.
			GetComponent<Rigidbody>().AddForce(moveDirection * explMod);
			GetComponent<AudioSource>().PlayOneShot(collision1);
		}
		
		if(other.gameObject.CompareTag("Med_Asteroid")){
			asteroidSpeed--;
			GetComponent<AudioSource>().PlayOneShot(collision1);
		}
		if(other.gameObject.CompareTag("Small_Asteroid")){
			GetComponent<AudioSource>().PlayOneShot(collision1);
		}
		if(other.gameObject.CompareTag("Rare_Asteroid")){
			Vector3 rigCheck = other.GetComponent<Rigidbody>().velocity;
			
			GetComponent<Rigidbody>().velocity = GetComponent<Rigidbody>().velocity.normalized * 0;
			
			moveDirection.x = rigCheck.x;
			moveDirection.y = rigCheck.y;
			asteroidSpeed++;
			
			GetComponent<Rigidbody>().AddForce(moveDirection * explMod);
			GetComponent<AudioSource>().PlayOneShot(collision1);
		}
		
		if(other.gameObject.CompareTag("Player")){
			// Subtracting each component from itself zeroes x and y, so after the additions below
			// the direction equals the player's x and y velocity.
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
        // Unity's integer Random.Range excludes its upper bound, so this yields 1 or 2 and the
        // speed starts at 20 or 40.
        asteroidSpeed = Random.Range(1,3) * 20;
    }

    public void AddjustAstroidHealth(int adj) {
        // A rock already broken this frame waits for its deferred Destroy and breaks only once.
        if (asteroidHealth == 0) {
            return;
        }
        // Example: health 10 and adj -4 give 6; a later adj -8 gives -2, which is clamped to 0 and
        // breaks the rock. A positive adj heals, but never above 10.
        asteroidHealth += adj;

        if (asteroidHealth < 0) {
            asteroidHealth = 0;
        }

        if (asteroidHealth > maxHealth) {
            asteroidHealth = maxHealth;
        }

        if (asteroidHealth == 0) {
            // The fragments spawn at the rock's position and rotation before it is destroyed; the
            // sound plays through the Player script on the player found in Start.
            Instantiate(Fragment1, transform.position, transform.rotation);
            Instantiate(Fragment3, transform.position, transform.rotation);
            Instantiate(Fragment2, transform.position, transform.rotation);
            Player scoreScript = (Player)player.GetComponent("Player");
            scoreScript.playExplosionSound();
            Destroy(gameObject);

        }

    }
    void Movement() {
        // The force is in local space and scaled by frame time: direction (0.5, 0.5, 0), speed 40
        // and a 0.02 s frame give a push of (0.4, 0.4, 0).
        GetComponent<Rigidbody>().AddRelativeForce(moveDirection * Time.deltaTime * asteroidSpeed);
		// Any speed above 4 is cut back to 4 along the same heading.
		if(GetComponent<Rigidbody>().velocity.magnitude > 4f){
			GetComponent<Rigidbody>().velocity = GetComponent<Rigidbody>().velocity.normalized * 4f;
		}
    }
    void AstroidDestruction(){
        // Rocks are culled only while an object named Player exists, because the count update
        // below goes through the player.
        if (GameObject.Find("Player"))
        {
            if (Vector3.Distance(player.transform.position, this.transform.position) > 50f)
            {
				Player scoreScript = (Player)player.GetComponent("Player");
				// The Player's astroidCount drops by one for each rock culled here; rocks broken
				// in AddjustAstroidHealth leave it unchanged.
				scoreScript.astroidCount = scoreScript.astroidCount - 1;
				DestroyObject(gameObject);
            }
        }
    }
	public void reverseDirection(){
		// With direction1 at 1 to 4 the rock is sent the opposite way; at 0, as after Start, no
		// case matches and only the velocity is cleared.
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
		// Recording the new direction lets a second call flip it back: code 1 sets down,
		// directionReset stores 2, and the next call sets up.
		directionReset(moveDirection);
	}
	void directionChange(){
		Vector3 direction = (player.transform.position - myTransform.position);
		// The world-space vector toward the player is turned into local space because Movement
		// applies moveDirection as a relative force.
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
