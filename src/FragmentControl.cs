/*
 * Drives a fragment left after an asteroid breaks: it starts with a random push, drifts like the
 * rocks, bounces off any rock or the player, and is removed beyond 50 units from the player. Start
 * must run before Update, since it caches the transform and the player and sets direction and
 * speed. Unlike the rocks, it has no health, and removing it leaves the Player's astroidCount
 * unchanged.
 */
using UnityEngine;

public class FragmentControl : MonoBehaviour {
	public Vector3 moveDirection;
	private int direction1;
	private int asteroidSpeed;
	private Transform myTransform;
	public GameObject target;
    public GameObject player;
	public Vector3 distance;
	public AudioClip collision1; 
    public float x;
    public float y;
	public float z;
	private int explMod = 60;
    // Use this for initialization
    void Start() {
		myTransform = transform;
        player = GameObject.FindGameObjectWithTag("Player");
        directionSetter();
		// The opening kick uses the random direction rolled just above, so directionSetter must
		// come first; the kick is 60 times that direction.
		this.GetComponent<Rigidbody>().AddForce(moveDirection * explMod);
        speedSetter();
    }

    // Update is called once per frame
    void Update() {
        Movement();
        AstroidDestruction();
        findDistance();
        XDifference();
    }
	void XDifference(){
		// These are the same absolute gaps as on the rocks: player y -2 and fragment y 1 take the
		// else branch and give y = 3.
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
	void AstroidDestruction(){
        if (GameObject.Find("Player"))
        {
            if (Vector3.Distance(player.transform.position, this.transform.position) > 50f)
            {
				DestroyObject(gameObject);
            }
        }
    }
	void directionSetter(){
		moveDirection.x = Random.Range(-1f,1f);
        moveDirection.y = Random.Range(-1f,1f);
        moveDirection.z = 0;
    }
    void speedSetter(){
        // With Unity's exclusive upper bound this is always 1, so every fragment starts at speed
        // 20.
        asteroidSpeed = Random.Range(1,2) * 20;
    }

    void Movement() {
        GetComponent<Rigidbody>().AddRelativeForce(moveDirection * Time.deltaTime * asteroidSpeed);
		// Speeds above 4 are scaled back to 4 along the same heading, whatever the pushes add up
		// to.
		if(GetComponent<Rigidbody>().velocity.magnitude > 4f){
			GetComponent<Rigidbody>().velocity = GetComponent<Rigidbody>().velocity.normalized * 4f;
		}
    }
	public void reverseDirection(){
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
	void OnTriggerEnter(Collider other){
		// All five tags get the same bounce; for the player, the player's own velocity sets the
		// new direction.
		if(other.gameObject.CompareTag("Astroid") || other.gameObject.CompareTag("Med_Asteroid") || other.gameObject.CompareTag("Player") || other.gameObject.CompareTag("Small_Asteroid") || other.gameObject.CompareTag("Rare_Asteroid")){
			Vector3 rigCheck = other.GetComponent<Rigidbody>().velocity;
			GetComponent<Rigidbody>().velocity = GetComponent<Rigidbody>().velocity.normalized * 0;
			moveDirection.x = rigCheck.x;
			moveDirection.y = rigCheck.y;
			// Each bounce adds one to the per-frame push in Movement, while the velocity stays
			// capped at 4.
			asteroidSpeed++;
			GetComponent<Rigidbody>().AddForce(moveDirection * explMod);
			GetComponent<AudioSource>().PlayOneShot(collision1);
		}
	}
}
