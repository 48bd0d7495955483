/*
 * Steers an enemy toward the object tagged Player by turning its local up axis to face it and
 * pushing it along that axis once a second. Within 1.5 units it switches to a draining state and
 * moves along with the player.
 */
using UnityEngine;

public class JFAI : MonoBehaviour 
{
	GameObject player;
	public float x;
	public float y;
	
	public Vector3 posToMoveTo;
	float health;
	public bool draining;
	float timer = 1.0f;
	public bool getDif;
	public float speed1;
	
	Quaternion myRot;
	Quaternion RotTo;
	
	public float difX;
	public float difY;
	
	public Vector3 difMod;
	
	
	void Start() 
	{
		player = GameObject.FindGameObjectWithTag("Player");
	}
	
	void Update() 
	{
		move();
		moveTimer();
		detectPlayer();
		// This is stored after move, so the next move reads last frame's offset. The new position
		// is the player's current position minus (the player's old position minus the enemy's old
		// position), which shifts the enemy by exactly as far as the player moved.
		difMod = player.transform.position - transform.position;
	}
	
	void drain()
	{

	}
	
	void moveTimer()
	{
		timer -= Time.deltaTime;
				
		if(timer < 0.0f)
		{
			timer = 0.0f;
		}
		
		if(timer == 0.0f)
		{
			// No push is applied at a speed of 8 or more. Each push is scaled by that frame's
			// deltaTime.
			if(GetComponent<Rigidbody>().velocity.magnitude < 8 && !draining)
			{
				GetComponent<Rigidbody>().AddRelativeForce(Vector3.up * 3000 * Time.deltaTime);
			}

			timer = 1.0f;
		}
	}
	
	void move()
	{
		if(!draining)
		{
			myRot = transform.rotation;
			// Atan2 gives the angle to the player measured from +x, and subtracting 90 degrees
			// points local +y at the player. Slerp at 4 times deltaTime eases the turn over
			// several frames.
			RotTo = Quaternion.Euler(new Vector3(0,0,Mathf.Atan2( (player.transform.position.y) - (transform.position.y), (player.transform.position.x) - (transform.position.x))* Mathf.Rad2Deg -90));
			transform.rotation = Quaternion.Slerp(myRot, RotTo, 4.0f * Time.deltaTime);
		}
		else if(draining)
		{
			myRot = transform.rotation;
			RotTo = Quaternion.Euler( new Vector3(0,0,Mathf.Atan2( (player.transform.position.y) - (transform.position.y), (player.transform.position.x) - (transform.position.x))* Mathf.Rad2Deg -180));
			transform.rotation = Quaternion.Slerp(myRot, RotTo, 4.0f * Time.deltaTime);
					

			transform.position = new Vector3(player.transform.position.x - difMod.x, player.transform.position.y - difMod.y, -4.5f);
		}
		
		
	}
	
	void getDifferance()
	{
		Vector3 myPos = transform.position;
		Vector3 thePlayerPos = player.transform.position;
		
		
		if(getDif = false)
		{
			difMod = thePlayerPos - myPos;
			
			difX = difMod.x;
			difY = difMod.y;
			
			Debug.Log(difMod);
			
			getDif = true;
		}
	}
	
	void detectPlayer()
	{
		// Nothing in this script clears draining, so once it is set the enemy stays attached.
		if(Vector3.Distance(player.transform.position, transform.position) < 1.5)
		{
			draining = true;
		}
	}
}
