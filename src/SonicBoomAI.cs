/*
 * Enemy that turns toward the player and is pushed by physics forces, animating itself by swapping
 * textures. Within 3 units it shoves the player and plays a five-frame attack that ends with a
 * sound and a 2-second cooldown. Update first applies activeTexture to the material and then runs
 * movement, attack, distance and both animation steps, so texture changes made in a frame appear
 * on the next one. Health starts at 50 and is lowered through adjCurrentHealth.
 */
using UnityEngine;

public class SonicBoomAI : MonoBehaviour {
	public float x;
	public float y;
	private Vector3 posToMoveTo;
	private Quaternion myRot;
	private Quaternion RotTo;
	private GameObject player;
	private Transform myTransform;
	public bool test;

	public Texture2D activeTexture;
	public Texture2D MovTex1;
	public Texture2D MovTex2;
	public Texture2D MovTex3;
	public Texture2D MovTex4;
	public Texture2D MovTex5;
	public Texture2D MovTex6;
	public Texture2D MovTex7;
	public Texture2D MovTex8;
	public Texture2D MovTex9;
	public Texture2D attack1;
	public Texture2D attack2;
	public Texture2D attack3;
	public Texture2D attack4;
	public Texture2D attack5;

	private float timer;
	public bool forward;
	public bool attacking;
	private int health;
	private bool moveAnimateDo;
	public AudioClip attackSound;
	public float playerDistance;
	public float timer2 = 0.025f;

	// Use this for initialization
	void Start () {
		moveAnimateDo = true;
		health = 50;
		activeTexture = MovTex1;
		player = GameObject.FindGameObjectWithTag("Player");
		myTransform = transform;
		test = false;
		forward = true;
		attacking = false;
		timer = 0.025f;
		// Sets the move target in Start so that movement has a valid posToMoveTo from its first
		// call.
		positionSelect();
	}

	// Update is called once per frame
	void Update () {
		GetComponent<Renderer>().material.mainTexture = activeTexture;
		movement();
		attack();
		distanceCalc();
		MoveAnimation();
		attackAnimation();
	}

	void movement() {
		// Atan2 gives the angle from the +x axis, and 90 is subtracted because the sprite faces
		// its local up. A player straight above gives 90 - 90 = 0, meaning no turn.
		RotTo = Quaternion.Euler(new Vector3(0f, 0f, Mathf.Atan2(player.transform.position.y - transform.position.y, player.transform.position.x - transform.position.x) * Mathf.Rad2Deg - 90f));
		transform.rotation = Quaternion.Slerp(myTransform.rotation, RotTo, 4f * Time.deltaTime);

		float distanceToPlayer = Vector3.Distance(player.transform.position, myTransform.position);
		float distanceToTarget = Vector3.Distance(posToMoveTo, myTransform.position);
		float targetToPlayer = Vector3.Distance(posToMoveTo, player.transform.position);

		Rigidbody body = GetComponent<Rigidbody>();
		// Thrust is applied along local up and scaled by deltaTime; the speed is then capped at 6
		// units per second.
		body.AddRelativeForce(Vector3.up * 60f * Time.deltaTime);

		if (body.velocity.magnitude > 6f) {
			body.velocity = body.velocity.normalized * 6f;
		}
		// Drag bands are 0.2 beyond 7 units, 0.5 under 5 and 0.75 under 3, with the later test
		// overriding the earlier one. Between 5 and 7 units the previous drag is kept.
		if (distanceToPlayer > 7f) {
			body.angularDrag = 0.2f;
			body.drag = 0.2f;
		}
		if (distanceToPlayer < 5f) {
			body.angularDrag = 0.5f;
			body.drag = 0.5f;
		}
		if (distanceToPlayer < 3f) {
			body.angularDrag = 0.75f;
			body.drag = 0.75f;
		}
		// The target snaps back to the player's position once reached, or once the player is more
		// than 1 unit away from it.
		if (distanceToTarget < 0.75f) {
			positionSelect();
		}
		if (targetToPlayer > 1f) {
			positionSelect();
		}
	}

	void positionSelect() {
		posToMoveTo.x = player.transform.position.x;
		posToMoveTo.y = player.transform.position.y;
		posToMoveTo.z = player.transform.position.z;
	}

	void attack() {
		playerDistance = Vector3.Distance(player.transform.position, myTransform.position);
		// The attacking latch allows one shove per attack and stays set until attack5 finishes.
		// Setting MovTex1 is what lets attackAnimation start its sequence.
		if (playerDistance <= 3f && !attacking) {
			attacking = true;
			activeTexture = MovTex1;
			test = true;
			player.GetComponent<Rigidbody>().AddForce(myTransform.up * 60f);
		}
	}

	/// <summary>
	/// Steps forward through MovTex1 to MovTex5 and back every 0.025 s. Resetting timer in a block
	/// makes every later block in the same call see a nonzero timer, so only one frame changes per
	/// call.
	/// </summary>
	void MoveAnimation() {
		timer -= Time.deltaTime;
		if (timer < 0) {
			timer = 0;
		}

		// MovTex1 only moves on while the enemy is not attacking, so the movement loop holds
		// during an attack.
		if (activeTexture == MovTex1 && forward && timer == 0 && !attacking) {
			activeTexture = MovTex2;
			timer = 0.025f;
		} else if (activeTexture == MovTex1 && !forward && timer == 0 && !attacking) {
			timer = 0.025f;
			activeTexture = MovTex2;
			forward = true;
		}

		if (activeTexture == MovTex2 && forward && timer == 0) {
			timer = 0.025f;
			activeTexture = MovTex3;
		} else if (activeTexture == MovTex2 && !forward && timer == 0) {
			timer = 0.025f;
			activeTexture = MovTex1;
		}

		if (activeTexture == MovTex3 && forward && timer == 0) {
			timer = 0.025f;
			activeTexture = MovTex4;
		} else if (activeTexture == MovTex3 && !forward && timer == 0) {
			timer = 0.025f;
			activeTexture = MovTex2;
		}

		if (activeTexture == MovTex4 && forward && timer == 0) {
			timer = 0.025f;
			activeTexture = MovTex5;
		} else if (activeTexture == MovTex4 && !forward && timer == 0) {
			timer = 0.025f;
			activeTexture = MovTex3;
		}

		// MovTex5 is the turning point: the loop steps back to MovTex4 and reverses direction.
		if (activeTexture == MovTex5 && forward && timer == 0) {
			timer = 0.025f;
			activeTexture = MovTex4;
			forward = false;
		}

		if (activeTexture == MovTex6 && forward && timer == 0) {
			timer = 0.025f;
			activeTexture = MovTex7;
		} else if (activeTexture == MovTex6 && !forward && timer == 0) {
			timer = 0.025f;
			activeTexture = MovTex1;
			forward = true;
		}

		if (activeTexture == MovTex7 && forward && timer == 0) {
			timer = 0.025f;
			activeTexture = MovTex8;
		} else if (activeTexture == MovTex7 && !forward && timer == 0) {
			timer = 0.025f;
			activeTexture = MovTex7;
		}

		if (activeTexture == MovTex8 && forward && timer == 0) {
			timer = 0.025f;
			activeTexture = MovTex9;
		} else if (activeTexture == MovTex8 && !forward && timer == 0) {
			timer = 0.025f;
			activeTexture = MovTex7;
		}

		if (activeTexture == MovTex9 && forward && timer == 0) {
			timer = 0.025f;
			activeTexture = MovTex8;
			forward = false;
		}
	}

	void attackAnimation() {
		timer2 -= Time.deltaTime;
		if (timer2 < 0) {
			timer2 = 0;
		}

		// Works like MovTex1 to MovTex5, one attack frame per 0.025 s, and only while attacking is
		// true.
		if (activeTexture == MovTex1 && timer2 == 0 && attacking) {
			activeTexture = attack1;
			timer2 = 0.025f;
		}
		if (activeTexture == attack1 && timer2 == 0 && attacking) {
			activeTexture = attack2;
			timer2 = 0.025f;
		}
		if (activeTexture == attack2 && timer2 == 0 && attacking) {
			activeTexture = attack3;
			timer2 = 0.025f;
		}
		if (activeTexture == attack3 && timer2 == 0 && attacking) {
			activeTexture = attack4;
			timer2 = 0.025f;
		}
		if (activeTexture == attack4 && timer2 == 0 && attacking) {
			activeTexture = attack5;
			timer2 = 0.025f;
		}
		if (activeTexture == attack5 && timer2 == 0 && attacking) {
			GetComponent<AudioSource>().PlayOneShot(attackSound);
			forward = true;
			activeTexture = MovTex1;
			// The 2.025 s wait delays attack1 after the next attack starts, so the enemy shows
			// MovTex1 during that gap.
			timer2 = 2.025f;
			attacking = false;
		}
	}

	/// <summary>
	/// Stores the absolute x and y distances to the player in the public fields.
	/// </summary>
	void distanceCalc() {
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

	/// <summary>
	/// Health only changes while it is positive and the enemy is destroyed at zero or below; 50
	/// health with -10 damage takes five hits.
	/// </summary>
	public void adjCurrentHealth(int adj) {
		if (health > 0) {
			health += adj;
		}
		if (health <= 0) {
			Destroy(this.gameObject);
		}
	}
}
