/*
 * Steers an enemy toward a random point near the player, picking a new point when it gets close or
 * when the player moves away from it, and takes 5 health from the player every half second while
 * within 1 unit. Update steers first, then runs the distance and attack checks, then flattens the
 * body's rotation to the z axis, then records per-axis distances in x and y.
 */
using UnityEngine;

public class WarpPointChase : MonoBehaviour {
	public float x;
	public float y;
	private GameObject player;
	public Vector3 posToMoveTo;

	private Transform myTransform;
	public float Timer;	//attack timer

	public float playerDistance;
	public float posTimer;	//location timer
	public bool attacking;	//check whether my ship is nearing the player
	public float speed1;
	private Quaternion myRot;
	private Quaternion RotTo;

	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag("Player");
		myTransform = transform;

		positionSelect ();
		Timer = 0.5f;
		posTimer = 1f;
		attacking = false;
	}
	
	// Update is called once per frame
	void Update () {
		movement ();
		distanceCalculate ();
		attackTimer ();
		// Zeroing the x and y parts of the quaternion keeps the ship turning only about the z axis
		// after physics has acted.
		Quaternion rot = GetComponent<Rigidbody> ().rotation;
		rot.x = 0;
		rot.y = 0;

		GetComponent<Rigidbody> ().rotation = rot;
		distanceCalc ();
	}

	void positionSelect () {//pick a spot in a predetermined range in which to travel
		// The target lies in a square of side 1.5 centred on the player, in the player's z plane.
		posToMoveTo.x = Random.Range(player.transform.position.x-.75f,player.transform.position.x+.75f);
		posToMoveTo.y = Random.Range(player.transform.position.y-.75f,player.transform.position.y+.75f);
		posToMoveTo.z = player.transform.position.z;
	}
	void movement() {
		myRot = myTransform.rotation;
		// Atan2 gives the heading in degrees from +x; subtracting 90 aims the local up axis, along
		// which the thrust below pushes. A target straight above gives 90-90 = 0, so no turn.
		RotTo = Quaternion.Euler (new Vector3 (0f, 0f, Mathf.Atan2 (posToMoveTo.y - transform.position.y, posToMoveTo.x - transform.position.x) * 180 / Mathf.PI - 90));
		float distance = Vector3.Distance (player.transform.position, myTransform.position);
		float distanceNew = Vector3.Distance (posToMoveTo, myTransform.position);
		float distanceBetween = Vector3.Distance (posToMoveTo, player.transform.position);
		speed1 = GetComponent<Rigidbody> ().velocity.magnitude;

		float step = 4f*Time.deltaTime;
		transform.rotation = Quaternion.Slerp (myTransform.rotation, RotTo, step);

		
		GetComponent<Rigidbody> ().AddRelativeForce (Vector3.up * 120 * Time.deltaTime);
			
		if (GetComponent<Rigidbody> ().velocity.magnitude > 6f) {
			// Caps the speed at 6 while keeping the direction of travel.
			GetComponent<Rigidbody> ().velocity = (GetComponent<Rigidbody> ().velocity.normalized * 6f);
		}
		// From 5 to 7 units drag is left at its last value; from 3 up to under 5 it is 0.5, and
		// otherwise 0.3.
		if (distance > 7f) {
			GetComponent<Rigidbody> ().angularDrag = 0.3f;
			GetComponent<Rigidbody> ().drag = 0.3f;
		}
		if (distance<5f) {
			GetComponent<Rigidbody> ().angularDrag = 0.5f;
			GetComponent<Rigidbody> ().drag = 0.5f;
		}
		if (distance < 3f) {
			GetComponent<Rigidbody> ().angularDrag = 0.3f;
			GetComponent<Rigidbody> ().drag = 0.3f;
		}
		if (distanceNew < 0.75f) {
			positionSelect ();
		}
		// A target more than 1 unit from the player means the player has moved on, so a fresh
		// point is picked.
		if (distanceBetween > 1f) {
			positionSelect ();
		}

		if (myTransform.position == posToMoveTo) {
			positionSelect ();
		}
	}
	void distanceCalculate () {
		playerDistance = Vector3.Distance (player.transform.position, myTransform.position);


	}
	void attackTimer () {
		if (playerDistance < 1f) {

			Timer -= Time.deltaTime;
			// The timer runs only while in range, and it keeps its leftover value when the player
			// moves out of range.
			if (Timer < 0f) {
				Timer = 0f;
			}
			if (Timer == 0) {
				Player playerShip = (Player)player.GetComponent ("Player");
				playerShip.AddjustCurrentHealth (-5);
				attacking = true;
				Timer = 0.5f;
			}
		}
	}
	void distanceCalc()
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
