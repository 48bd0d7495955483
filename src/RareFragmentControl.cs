/*
 * Controls a fragment left by a broken rare asteroid. Start gives it a random heading, a one-off
 * push along that heading, and a speed of 20. Each frame it is pushed along the heading, capped at
 * speed 4, removed beyond 50 units from the player, and has its x and y gaps to the player
 * recorded. Contact with asteroids or the player redirects it along that body's velocity. A laser
 * hit spawns a mineral, plays the explosion through the player and destroys both objects.
 */
using UnityEngine;

public class RareFragmentControl : MonoBehaviour 
{

	public Vector3 moveDirection = new Vector3();
	int direction1 = 0;
	/// <summary>
	/// Base push multiplier. OnTriggerEnter doubles it to 120.
	/// </summary>
	private int explMod = 60;
	private int  asteroidSpeed;
	private Transform myTransform;
	public GameObject target, player;
	public float x,y,z;
	/// <summary>
	/// Mineral prefabs. mineralSpawner instantiates the first numOfMinerals of them.
	/// </summary>
	public GameObject jesusChristMarie1, jesusChristMarie2;
	public AudioClip collision1;
	public Vector3 SpawnPos = new Vector3();
	private int numOfMinerals;
	public AudioClip explosion;
	
	private float PositionOffsetX, PositionOffsetY;
	
	void Start () 
	
	{
		myTransform = transform;
		player = GameObject.FindGameObjectWithTag("Player");
		directionSetter();
		// The push is applied in world axes right after the heading is chosen, before speedSetter
		// runs, so it does not depend on speed.
		GetComponent<Rigidbody>().AddForce (moveDirection*explMod);
		speedSetter();
		
		
	}
	
	private void findDistance()
	{
	}




	/// <summary>
	/// Random.Range(1,2) with int bounds returns 1.
	/// </summary>
	private void mineralSetter()
	{
		  numOfMinerals = Random.Range(1,2);
		
	}
	
	private void mineralPositioner()
	{
		
		PositionOffsetX = Random.Range(1f, 2.5f);
		
		PositionOffsetY = Random.Range(1f, 2.5f);
		
	}

	private void mineralSpawner()
	{
		
		if(numOfMinerals == 1)
		{
			SpawnDecider();
			Instantiate(jesusChristMarie1, SpawnPos,transform.rotation);
		}  
		
		else if(numOfMinerals == 2)
		{
			SpawnDecider();
			Instantiate(jesusChristMarie1, SpawnPos,transform.rotation);
			SpawnDecider();
			Instantiate(jesusChristMarie2, SpawnPos,transform.rotation);
		}



		
	}
	
	/// <summary>
	/// Each call draws a new point within one unit of the centre on x and y and keeps z, so
	/// successive minerals land apart.
	/// </summary>
	private void SpawnDecider()
	{
		SpawnPos.x = Random.Range (myTransform.position.x + 1, myTransform.position.x - 1);
		SpawnPos.y = Random.Range (myTransform.position.y + 1, myTransform.position.y - 1);
		SpawnPos.z = myTransform.position.z;
	}
	
	void Update () 
	{
		
		Movement ();	
		AstroidDestruction();
		findDistance();
		XDifference ();
		
	}
	
	private void XDifference()
	{
		// Absolute gap. Example: player y -2 and fragment y 1 gives y = 3.
		if (player.transform.position.x >= myTransform.position.x) 
		{
			this.x = player.transform.position.x - myTransform.position.x;
		}
		else 
		{
			this.x = myTransform.position.x - player.transform.position.x;
		}
		
		if (player.transform.position.y >= myTransform.position.y) 
		{
			this.y = player.transform.position.y - myTransform.position.y;
		}
		else 
		{
			this.y = myTransform.position.y - player.transform.position.y;
		}
		
	}

	
	private void AstroidDestruction()
	{
		
		// Beyond 50 units the fragment is removed. Unlike the rare asteroid, this does not change
		// astroidCount.
		if(GameObject.Find("Player") && Vector3.Distance(player.transform.position, transform.position) > 50)
			{
				DestroyObject(this.gameObject);
			}
	}
	
    private void directionSetter()
    {
        //set Asteroid direction to these random values
	    this.moveDirection.x = Random.Range(-1f, 1f);
		this.moveDirection.y = Random.Range(-1f, 1f);
        this.moveDirection.z = 0;
	}
	
	/// <summary>
	/// Int bounds make Random.Range(1,2) return 1, so the speed is always 20.
	/// </summary>
	private void speedSetter()
	{
		  asteroidSpeed = Random.Range(1,2)*20;
	}
	
	  private void Movement()
    {
        // Example: heading (1, 0, 0) at speed 20 over 0.02 s gives a local force of (0.4, 0, 0).
        // Speed above 4 is then cut back to 4.
        GetComponent<Rigidbody>().AddRelativeForce (moveDirection*Time.deltaTime* asteroidSpeed);

       if(GetComponent<Rigidbody>().velocity.magnitude > 4)
        {
            GetComponent<Rigidbody>().velocity = GetComponent<Rigidbody>().velocity.normalized * 4;
        }
    }
	
	public void reverseDirection()
    {
	  // Toggles the stored code: 1 becomes down, stored as 2; 3 becomes left, stored as 4. While
	  // direction1 is 0, the heading is left as it was.
	  if(direction1 == 1) 
	  {
		   moveDirection = Vector3.down; 
	  }

        if(direction1 == 2)
	  {
		  moveDirection =  Vector3.up;
	  }  
	 if(direction1 == 3)
	  {
		  moveDirection = Vector3.left;
	  }
	if(direction1 == 4)
	  {
		 moveDirection = Vector3.right; 
	  }
	  
            GetComponent<Rigidbody>().velocity = GetComponent<Rigidbody>().velocity.normalized*0;
            this.directionReset(moveDirection);
    }
	  
	private void directionChange()
	{
		Vector3 direction = player.transform.position - myTransform.position;
			moveDirection = transform.InverseTransformDirection(direction);
	}
	
	private void dragChange()
	{
		float save = GetComponent<Rigidbody>().drag;
						GetComponent<Rigidbody>().drag = 10;						
						GetComponent<Rigidbody>().angularDrag = 10;
						GetComponent<Rigidbody>().drag = save;
						GetComponent<Rigidbody>().angularDrag = save;
	}
	
	  private void directionReset(Vector3 Dir)
	  {
		  if(Dir == Vector3.up)
		  {
			  direction1 = 1;
		  }
		  if(Dir == Vector3.down) 
		  {
		   direction1 = 2; 
	 	  }
		  if(Dir == Vector3.right) 
		  {
		   direction1 = 3; 
	  	  }
		  if(Dir == Vector3.left) 
		  {
		   direction1 = 4; 
	  	 }
		  
	  }
  
	void OnTriggerEnter (Collider other)
	{
		// All four tags get the same response: the fragment stops, takes the other body's x and y
		// velocity as its heading, gains one speed, and is pushed with 120 times that heading.
		if (other.gameObject.CompareTag ("Astroid") || other.gameObject.CompareTag ("Med_Asteroid") ||other.gameObject.CompareTag ("Player") ||other.gameObject.CompareTag ("Small_Asteroid")) 
		{
			Vector3 rigCheck = other.GetComponent<Rigidbody> ().velocity;
			GetComponent<Rigidbody> ().velocity = GetComponent<Rigidbody> ().velocity.normalized * 0;
			moveDirection.x = rigCheck.x;
			moveDirection.y = rigCheck.y;
			asteroidSpeed = asteroidSpeed + 1;
			GetComponent<Rigidbody> ().AddForce (moveDirection * explMod*2);
			GetComponent<AudioSource> ().PlayOneShot (collision1);
		}
		
		
		
		// A laser removes both the fragment and the laser; the explosion clip is played on the
		// player's AudioSource, which outlives the fragment.
		if(other.gameObject.CompareTag("Laser"))
		{
			// The count must be set before mineralSpawner branches on it.
			mineralSetter();
			mineralSpawner();
			player.GetComponent<AudioSource> ().PlayOneShot (explosion);
		Destroy(this.gameObject);
		Destroy(other.gameObject);
		}
	
	}


}
