/*
 * Drives a swarm enemy that hovers around the object tagged Player. It keeps picking random points
 * near the player, turns toward the current point and thrusts along its local up axis, with speed
 * capped and drag rising as it gets closer. Within 1 unit it bites every half second for 5 damage
 * and raises attacking for 0.45 seconds. A Laser trigger deals 10 damage, enough to destroy it
 * from its starting health and lower the level controller's eye count.
 */
using UnityEngine;

public class SwarmAI : MonoBehaviour 
{
	public float x;
	public float y;
	
	GameObject player;
	
	public Vector3 posToMoveTo;
	
	Transform myTransform;
	
	int health;
	
	public float Timer;
	public float playerDistance;

	
	public float posTimer;

	public bool attacking;
	// Time left of the bite's attack state, counted down across frames by whileAttacking.
	float attackTimeLeft = 0.45f;
	
	public float speed1;

	Quaternion myRot;
	Quaternion RotTo;
	
	
	void Start () 
	{
		player = GameObject.FindGameObjectWithTag("Player");
		myTransform = transform;
		
		positionSelect();
		
		health = 10;
		Timer = 0.5f;
		posTimer = 1.0f;
		
		attacking = false;
	}
	
	void Update () 
	{	
		movement();
		
		distanceCalculate();
		
		attackTimer();
		
		// Zeroing the x and y parts of the quaternion leaves only z and w, which keeps the body
		// turned about z alone.
		Quaternion tempRot = GetComponent<Rigidbody>().rotation;
		tempRot[0] = 0.0f;
		tempRot[1] = 0.0f;
		GetComponent<Rigidbody>().rotation = tempRot;
		

		if(attacking)
		{
			whileAttacking();
		}
		
		distanceCalc();
		
		
	}
	
	void positionSelect()
	{
		// The target is a random point in a 1.5 by 1.5 square centred on the player, at the
		// player's z.
		posToMoveTo.x = Random.Range(player.transform.position.x - 0.75f, player.transform.position.x + 0.75f);
		posToMoveTo.y = Random.Range(player.transform.position.y - 0.75f, player.transform.position.y + 0.75f);
		posToMoveTo.z = player.transform.position.z;
	}
	
	void movement()
	{
		myRot = myTransform.rotation;
		RotTo = Quaternion.Euler(new Vector3(0,0,Mathf.Atan2( (posToMoveTo.y) - (transform.position.y), (posToMoveTo.x) - (transform.position.x))* Mathf.Rad2Deg -90));
		
		float playerDist = Vector3.Distance(player.transform.position, myTransform.position);
		float moveDist = Vector3.Distance(posToMoveTo, myTransform.position);
		float getPlayer = Vector3.Distance(posToMoveTo, player.transform.position);
		
		speed1 = GetComponent<Rigidbody>().velocity.magnitude;
		
		float rotationSmooth = 4.0f * Time.deltaTime;
		
		
		transform.rotation = Quaternion.Slerp(myTransform.rotation, RotTo, rotationSmooth);
		
		// The thrust goes along local up, which the rotation above aims at the target. The cap
		// below then limits speed to 6.
		GetComponent<Rigidbody>().AddRelativeForce(Vector3.up * 120 * Time.deltaTime);
		
		if(GetComponent<Rigidbody>().velocity.magnitude > 6)
		{
			GetComponent<Rigidbody>().velocity = GetComponent<Rigidbody>().velocity.normalized * 6;
		}
		
		// Later tests override earlier ones: beyond 7 units drag is 0.3, under 5 it is 0.4, and
		// under 3 it is 0.5. Between 5 and 7 the previous value is kept.
		if(playerDist > 7)
		{
			GetComponent<Rigidbody>().angularDrag = 0.3f;
			GetComponent<Rigidbody>().drag = 0.3f;
			
		}
		if(playerDist < 5)
		{
			GetComponent<Rigidbody>().angularDrag = 0.4f;
			GetComponent<Rigidbody>().drag = 0.4f;
		}
		if(playerDist < 3)
		{
			GetComponent<Rigidbody>().angularDrag = 0.5f;
			GetComponent<Rigidbody>().drag = 0.5f;
			
		}
		
		// A new point is chosen when this one is within 0.75, or when the player has moved so the
		// point is more than 1 unit away from them.
		if(moveDist < 0.75)
		{
			positionSelect();
		}
		
		if(getPlayer > 1)
		{
			positionSelect();
		}
		
		if(myTransform.position == posToMoveTo)
			positionSelect();
		
	}

	
	void OnTriggerEnter(Collider laser)
	{
		if(laser.gameObject.CompareTag("Laser"))
			{	
				// Starting from health 10, a single hit brings it to 0.
				AddjustHealth(10);
			}
	}
	
	void AddjustHealth(int adj)
	{
		// Here a positive adj is damage, the opposite of the spawner's health method.
		health -= adj;
		
		if(health < 0)
			health = 0;
		 
		if(health == 0)
		{
			Level2Controller levelController = (Level2Controller)Camera.main.GetComponent("Level2Controller");
			levelController.initialEyeCount-=1;
			
			Destroy(gameObject);
		}
	}
	
	void distanceCalculate()
	{
		playerDistance = Vector3.Distance(player.transform.position, myTransform.position);
	}
	
	void attackTimer()
	{
		// Timer only runs while the player is in range and keeps what is left when the player
		// leaves, so coming back in range can trigger a bite in less than 0.5 s.
		if(playerDistance < 1.0f)
		{
			Timer -= Time.deltaTime;

			if(Timer < 0.0f)
			{
				Timer = 0.0f;
			}
			
			if(Timer == 0.0f)
			{
				Player playerScript = (Player)player.GetComponent("Player");
				playerScript.AddjustCurrentHealth(-5);
				
				attacking = true;
				
				Timer = 0.5f;
			}
		}
	}
	
	void whileAttacking()
	{
		// attacking goes back to false 0.45 seconds after the bite, and the timer is set for the
		// next one.
		if(attackTimeLeft > 0.0f)
		{
			attackTimeLeft -= Time.deltaTime;
		}
		
		if(attackTimeLeft < 0.0f)
		{
			attackTimeLeft = 0.0f;
		}
		
		if(attackTimeLeft == 0.0f)
		{
			attacking = false;
			attackTimeLeft = 0.45f;
		}
	}
	/// <summary>
	/// Stores the absolute separation on each axis. For example, player y of -1 and own y of 2 give
	/// y = 3.
	/// </summary>
	void distanceCalc()
	{
		if(player.transform.position.x >= myTransform.position.x)
		{
			x = player.transform.position.x - myTransform.position.x;	
		}
		else
		{
			x =  myTransform.position.x - player.transform.position.x;
		}
		
		if(player.transform.position.y >= myTransform.position.y)
		{
			y = player.transform.position.y - myTransform.position.y;	
		}
		else
		{
			y =  myTransform.position.y - player.transform.position.y;
		}
		
	
		
	}
}
