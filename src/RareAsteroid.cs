/*
 * Drives a rare asteroid. Start picks a random heading and a speed of 20 or 40. Each frame, Update
 * pushes the body along that heading, caps its speed, removes it once it strays beyond 20 units
 * from the player, and records its x and y gaps to the player. Collisions redirect it along the
 * other body's velocity. When AddjustAstroidHealth brings health to zero, it spawns three
 * fragments and one to four minerals, has the Player script play the explosion, and destroys
 * itself.
 */
using UnityEngine;

public class RareAsteroid : MonoBehaviour 
{

	/// <summary>
	/// Start overwrites player with the tag lookup, so any value assigned in the Inspector is not
	/// kept.
	/// </summary>
	public GameObject target, player;
	public AudioClip collision1;
	private Transform myTransform;
	/// <summary>
	/// After the first Update, x and y hold the absolute x and y gaps between this asteroid and the
	/// player.
	/// </summary>
	public float x,y,z;
	private int asteroidHealth;
	/// <summary>
	/// Health starts at 10 and is capped there, so ten points of total damage break the rock.
	/// </summary>
	private int maxHealth = 10;
	public int asteroidSpeed;
	/// <summary>
	/// Scales the collision push: the new heading, taken from the other body's velocity, times 60
	/// is applied as force.
	/// </summary>
	private int explMod = 60;
	public Vector3 moveDirection = new Vector3();
	/// <summary>
	/// Stays 0 until directionReset stores 1 to 4 for up, down, right and left.
	/// </summary>
	int direction1 = 0;
	public AudioClip explosion;
	/// <summary>
	/// Mineral prefabs. mineralSpawner instantiates the first numOfMinerals of them, in order.
	/// </summary>
	public GameObject jesusChristMarie1, jesusChristMarie2, jesusChristMarie3, jesusChristMarie4;
	private int soundChooser;
	public Vector3 SpawnPos = new Vector3();
	
	/// <summary>
	/// All three are instantiated at the asteroid's position and rotation when health reaches zero.
	/// </summary>
	public GameObject Fragment1, Fragment2, Fragment3;
	
	void Start () 
	{
		
		
		myTransform = transform;
		player = GameObject.FindGameObjectWithTag("Player");
		asteroidHealth = maxHealth;
		x = myTransform.position.x + player.transform.position.x;
		y = myTransform.position.y + player.transform.position.y;
		z = myTransform.position.z + player.transform.position.z;

		
		// Heading and speed must both be set before the first Update, because Movement reads both.
		directionSetter();
		speedSetter();
		
	}
	
	/// <summary>
	/// mineralSetter sets this immediately before mineralSpawner branches on it.
	/// </summary>
	private int numOfMinerals;
	
	private void SpawnDecider()
	{
		// Each mineral is offset from the asteroid's centre by mineralPositioner, so the drops scatter.
		mineralPositioner();
		// Example: an asteroid at (0, 0, 5) with offsets 1.2 and 2.0 yields SpawnPos (1.2, 2.0,
		// 5), keeping the asteroid's z.
		SpawnPos.x = myTransform.position.x + PositionOffsetX;
		SpawnPos.y = myTransform.position.y + PositionOffsetY;
		SpawnPos.z = myTransform.position.z;
	}
	// Update is called once per frame
	void Update () 
	{
		Movement ();	
		AstroidDestruction();
		// Destroy is deferred to the end of the frame, so the transform is still readable here
		// after AstroidDestruction has run.
		XDifference ();
		
	}
	private void XDifference()
	{
		// Each branch subtracts the smaller coordinate from the larger. Example: player x 3 and
		// asteroid x 7 gives x = 4.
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
	void OnTriggerEnter(Collider other)
	{

		if (other.gameObject.CompareTag ("Astroid")) 
		{
			// The asteroid stops and adopts the other body's x and y velocity as its heading, so
			// it is knocked along the direction the other was moving. The z of moveDirection is
			// kept.
			Vector3 rigCheck = other.GetComponent<Rigidbody> ().velocity;
			GetComponent<Rigidbody> ().velocity = GetComponent<Rigidbody> ().velocity.normalized * 0;
			moveDirection.x = rigCheck.x;
			moveDirection.y = rigCheck.y;
			// Each hit raises speed by one, which strengthens Movement's per-frame push.
			asteroidSpeed = asteroidSpeed + 1;
			// AddForce acts in world axes, whereas Movement's AddRelativeForce uses the body's
			// local axes.
			GetComponent<Rigidbody> ().AddForce (moveDirection * explMod);
			GetComponent<AudioSource> ().PlayOneShot (collision1);
		}

		if (other.gameObject.CompareTag ("Med_Asteroid")) 
		{
			// This can bring speed to zero. Movement then raises it back to 1.
			asteroidSpeed = asteroidSpeed - 1;
			GetComponent<AudioSource> ().PlayOneShot (collision1);
		}


		if (other.gameObject.CompareTag ("Small_Asteroid")) 
		{
			GetComponent<AudioSource> ().PlayOneShot (collision1);
		}

		if (other.gameObject.CompareTag ("Rare_Asteroid")) 
		{
			Vector3 rigCheck = other.GetComponent<Rigidbody> ().velocity;
			GetComponent<Rigidbody> ().velocity = GetComponent<Rigidbody> ().velocity.normalized * 0;
			moveDirection.x = rigCheck.x;
			moveDirection.y = rigCheck.y;
			asteroidSpeed = asteroidSpeed + 1;
			GetComponent<Rigidbody> ().AddForce (moveDirection * explMod);
			GetComponent<AudioSource> ().PlayOneShot (collision1);
		}

		if (other.gameObject.CompareTag ("Player")) 
		{
			// Subtracting each component from itself zeroes x and y, so the additions below leave
			// moveDirection equal to the player's x and y velocity.
			this.moveDirection.x = this.moveDirection.x - this.moveDirection.x;
			this.moveDirection.y = this.moveDirection.y - this.moveDirection.y;
			GetComponent<Rigidbody>().velocity = GetComponent<Rigidbody>().velocity.normalized * 0;
			this.moveDirection.x = this.moveDirection.x + other.GetComponent<Rigidbody>().velocity.x;
			this.moveDirection.y = this.moveDirection.y + other.GetComponent<Rigidbody>().velocity.y;
			asteroidSpeed = asteroidSpeed + 1;
			GetComponent<Rigidbody> ().AddForce (moveDirection * explMod);
			GetComponent<AudioSource> ().PlayOneShot (collision1);
		}
		
		
		
	}
	
	/// <summary>
	/// Random.Range with int bounds excludes the upper bound, so the count is 1 to 4.
	/// </summary>
	private void  mineralSetter()
	{
		  numOfMinerals = Random.Range(1,5);
		
	}
	
	
	
	private void directionSetter()
    {
        //set Asteroid direction to these random values
	    this.moveDirection.x = Random.Range(-1f, 1f);
		this.moveDirection.y = Random.Range(-1f, 1f);
        this.moveDirection.z = 0;
	}
	
	/// <summary>
	/// Random.Range(1,3) with int bounds returns 1 or 2, so the speed is 20 or 40.
	/// </summary>
	private void speedSetter()
	{
		//Here because its a Rare one set it to fastest speeds
		  asteroidSpeed = Random.Range(1,3)*20;
	}
	
	 public void AddjustAstroidHealth(int adj)
    {
        // A rock already broken this frame waits for its deferred Destroy and breaks only once.
        if (asteroidHealth == 0)
            return;
        // Example: health 10 with adj -4 gives 6. A further -7 gives -1, which is clamped to 0 and
        // breaks the rock. A positive adj heals up to 10.
        asteroidHealth += adj;

        if (asteroidHealth < 0)
            asteroidHealth = 0;

        if (asteroidHealth > maxHealth)
            asteroidHealth = maxHealth;

        if (asteroidHealth == 0)
        {

			
			Instantiate(Fragment1,transform.position,transform.rotation);
			Instantiate(Fragment3,transform.position,transform.rotation);
			Instantiate(Fragment2,transform.position,transform.rotation);
			
			// mineralSetter must run before mineralSpawner, which branches on the count it sets.
			mineralSetter();
			mineralSpawner();
			// The Player component is fetched by name and cast, and the explosion sound is played
			// through that script.
			Player scoreScript = (Player)player.GetComponent("Player");
			scoreScript.playExplosionSound();
            Destroy(this.gameObject);
        } 
    }
	
	private void mineralSpawner()
	{
			
		// Every Instantiate is preceded by its own SpawnDecider call, so each mineral gets a fresh
		// offset. The final else covers the count of 4.
		if(numOfMinerals == 1)
		{
			SpawnDecider();
			Instantiate(jesusChristMarie1, SpawnPos,transform.rotation);
		}  
		
		else if(numOfMinerals == 2)
		{
			SpawnDecider ();
			Instantiate (jesusChristMarie1, SpawnPos,transform.rotation);

			SpawnDecider ();
			Instantiate (jesusChristMarie2, SpawnPos,transform.rotation);
		}
		else if(numOfMinerals == 3)
		{
			SpawnDecider ();
			Instantiate (jesusChristMarie1, SpawnPos,transform.rotation);

			SpawnDecider ();
			Instantiate (jesusChristMarie2, SpawnPos,transform.rotation);


			SpawnDecider ();
			Instantiate (jesusChristMarie3, SpawnPos,transform.rotation);
		}
		else 
		{
			SpawnDecider();
			Instantiate(jesusChristMarie1, SpawnPos,transform.rotation);
			SpawnDecider();
			Instantiate(jesusChristMarie2, SpawnPos,transform.rotation);
			
			SpawnDecider();
			Instantiate(jesusChristMarie3, SpawnPos,transform.rotation);
			SpawnDecider();
			Instantiate(jesusChristMarie4, SpawnPos,transform.rotation);
		}

		
	}
	
	private float PositionOffsetX, PositionOffsetY;
	
	/// <summary>
	/// Both offsets are positive, from 1 to 2.5 units, so minerals land above and to the right of
	/// the centre in world axes.
	/// </summary>
	private void mineralPositioner()
	{
		
		PositionOffsetX = Random.Range(1f, 2.5f);
		
		PositionOffsetY = Random.Range(1f, 2.5f);
		
	}
	
	
	
	  private void Movement()
    {
		// Raising a zero speed to 1 keeps the heading producing some force after Med_Asteroid
		// hits.
		if (asteroidSpeed == 0) 
		{
			asteroidSpeed = 1;
		}
		// Force scales with frame time and speed. Example: heading (0.5, -0.5, 0) at speed 40 over
		// 0.02 s gives (0.4, -0.4, 0) in local axes.
		GetComponent<Rigidbody>().AddRelativeForce (moveDirection*Time.deltaTime* asteroidSpeed);

       // Speed above 4 is scaled down to exactly 4. Example: velocity (6, 8, 0), magnitude 10,
       // becomes (2.4, 3.2, 0).
       if(GetComponent<Rigidbody>().velocity.magnitude > 4)
        {
            GetComponent<Rigidbody>().velocity = GetComponent<Rigidbody>().velocity.normalized * 4;
        }
    }
	
	private void AstroidDestruction()
	{
		
		// GameObject.Find checks by name that a Player object still exists, while player was found
		// by tag. Beyond 20 units, the rock is removed and the player's astroidCount drops by one.
		if(GameObject.Find("Player") && Vector3.Distance(player.transform.position, transform.position) > 20)
			{
				DestroyObject(this.gameObject);
				Player scoreScript = (Player)player.GetComponent("Player");
				scoreScript.astroidCount = scoreScript.astroidCount-1;
			}
	}
	

	
	  public void reverseDirection()
    {
        // Flips the stored code. From 1, the heading becomes down and directionReset stores 2. The
        // next call sets the heading up and stores 1. While direction1 is 0, moveDirection is left
        // unchanged.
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
	  
            // Velocity is zeroed so the new heading starts from rest, then directionReset records
            // the code for that heading.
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
		  // Only exact unit axes match. Any other vector leaves direction1 unchanged.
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
  
    
}
