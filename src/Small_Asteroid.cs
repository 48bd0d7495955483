/*
 * Moves a small asteroid. Start picks a random heading and a speed of 20. Each frame, Update
 * pushes the asteroid, caps its speed at 4, removes it and lowers the player's astroidCount beyond
 * 50 units, and records its x and y gaps while the player exists. Contact with another asteroid or
 * the player stops it and pushes it along that body's velocity, with force and speed gains that
 * differ by tag. AddjustAstroidHealth clamps health to 0 to 10, and at zero plays the player's
 * explosion and destroys the rock.
 */
using UnityEngine;

public class Small_Asteroid : MonoBehaviour 
{

	public GameObject player;
	public GameObject target, medTarget;
	public AudioClip collision1;
	private Transform myTransform;
	public float x,y,z;
	private int asteroidHealth;
	private int maxHealth = 10;
	/// <summary>
	/// Start replaces this 0 with 20, and each collision raises it further.
	/// </summary>
	private int asteroidSpeed= 0;
	private int explMod = 60;
	public Vector3 moveDirection = new Vector3();
	int direction1 = 0;
	public Vector3 distance = new Vector3();
	public AudioClip explosion;
	
	
	
	
	
	void Start () 
	
	{
		
		myTransform = transform;
		player = GameObject.FindGameObjectWithTag("Player");
		asteroidHealth = maxHealth;
		x = myTransform.position.x + player.transform.position.x;
		y = myTransform.position.y + player.transform.position.y;
		z = myTransform.position.z + player.transform.position.z;
		directionSetter();
		speedSetter();
		
	}
	
	
	// Update is called once per frame
	void Update () 
	{
		Movement ();	
		// AstroidDestruction tests for the player with GameObject.Find before using player, so it
		// can run ahead of the null check below.
		AstroidDestruction();
		// Once the player object is gone the distances are no longer taken.
		if(player)
		{
			XDifference ();
		}
		// Once no object named Player exists, player is cleared, so XDifference is skipped from
		// the next frame on.
		if(!GameObject.Find("Player"))
		{
			player = null;
			
		}
		
	}

	private void XDifference()
	{
		// Each gap is the larger coordinate minus the smaller. Example: player x -1 and asteroid x
		// 4 gives x = 5.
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


	private void findDistance()
	{
	}

	void OnTriggerEnter(Collider other)
	{
		
		// Push strength by tag: Astroid 120 with +1 speed, Med_Asteroid 90 with +2, Small_Asteroid
		// 60 with +1, Rare_Asteroid 120 with +1, and Player 60 with +1.
		if (other.gameObject.CompareTag ("Astroid")) 
		{
			Vector3 rigCheck = other.GetComponent<Rigidbody> ().velocity;
			GetComponent<Rigidbody> ().velocity = GetComponent<Rigidbody> ().velocity.normalized * 0;
			moveDirection.x = rigCheck.x;
			moveDirection.y = rigCheck.y;
			asteroidSpeed = asteroidSpeed + 1;
			GetComponent<Rigidbody> ().AddForce (moveDirection * explMod*2);
			GetComponent<AudioSource> ().PlayOneShot (collision1);
		}

		if (other.gameObject.CompareTag ("Med_Asteroid")) 
		{
			Vector3 rigCheck = other.GetComponent<Rigidbody> ().velocity;
			GetComponent<Rigidbody> ().velocity = GetComponent<Rigidbody> ().velocity.normalized * 0;
			moveDirection.x = rigCheck.x;
			moveDirection.y = rigCheck.y;
			asteroidSpeed = asteroidSpeed + 2;
			// explMod * 1.5f is computed as a float, giving 90.
			GetComponent<Rigidbody> ().AddForce (moveDirection * (explMod*1.5f));
			GetComponent<AudioSource> ().PlayOneShot (collision1);
		}


		if (other.gameObject.CompareTag ("Small_Asteroid")) 
		{
			Vector3 rigCheck = other.GetComponent<Rigidbody> ().velocity;
			GetComponent<Rigidbody> ().velocity = GetComponent<Rigidbody> ().velocity.normalized * 0;
			moveDirection.x = rigCheck.x;
			moveDirection.y = rigCheck.y;
			asteroidSpeed = asteroidSpeed + 1;
			GetComponent<Rigidbody> ().AddForce (moveDirection * explMod);
			GetComponent<AudioSource> ().PlayOneShot (collision1);
		}

		if (other.gameObject.CompareTag ("Rare_Asteroid")) 
		{
			Vector3 rigCheck = other.GetComponent<Rigidbody> ().velocity;
			GetComponent<Rigidbody> ().velocity = GetComponent<Rigidbody> ().velocity.normalized * 0;
			moveDirection.x = rigCheck.x;
			moveDirection.y = rigCheck.y;
			asteroidSpeed = asteroidSpeed + 1;
			GetComponent<Rigidbody> ().AddForce (moveDirection * explMod*2);
			GetComponent<AudioSource> ().PlayOneShot (collision1);
		}
		
		if (other.gameObject.CompareTag ("Player")) 
		{
			// Zeroing x and y first means the additions below set the heading to the player's x
			// and y velocity.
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

	
	
	private void directionSetter()
    {
        //set Asteroid direction to these random values
	    this.moveDirection.x = Random.Range(-1f, 1f);
		this.moveDirection.y = Random.Range(-1f, 1f);
        this.moveDirection.z = 0;
	}
	
	/// <summary>
	/// Int bounds make Random.Range(1,2) return 1, so the speed starts at 20.
	/// </summary>
	private void speedSetter()
	{
		  asteroidSpeed = Random.Range(1,2)*20;
	}
	
	 public void AddjustAstroidHealth(int adj)
    {
        // A rock already broken this frame waits for its deferred Destroy and breaks only once.
        if (asteroidHealth == 0)
            return;
        // Example: health 10 with adj -3 gives 7. Then adj -9 gives -2, which is clamped to 0, so
        // the rock is destroyed without fragments or minerals.
        asteroidHealth += adj;

        if (asteroidHealth < 0)
            asteroidHealth = 0;

        if (asteroidHealth > maxHealth)
            asteroidHealth = maxHealth;

        if (asteroidHealth == 0)
        {
			// The Player script is fetched by name and cast, and it plays the explosion sound.
			Player scoreScript = (Player)player.GetComponent("Player");
			scoreScript.playExplosionSound();
            Destroy(this.gameObject);
        } 
    }
	
	  private void Movement()
    {
        // Example: heading (0.6, 0.8, 0) at speed 21 over 0.02 s gives a local force of (0.252,
        // 0.336, 0).
        GetComponent<Rigidbody>().AddRelativeForce (moveDirection*Time.deltaTime* asteroidSpeed);

       if(GetComponent<Rigidbody>().velocity.magnitude > 4)
        {
            GetComponent<Rigidbody>().velocity = GetComponent<Rigidbody>().velocity.normalized * 4;
        }
    }
	
	private void AstroidDestruction()
	{
		
		// The rock is removed beyond 50 units, and the player's astroidCount drops by one.
		if(GameObject.Find("Player") && Vector3.Distance(player.transform.position, transform.position) > 50)
			{
				DestroyObject(this.gameObject);
				Player scoreScript = (Player)player.GetComponent("Player");
				scoreScript.astroidCount = scoreScript.astroidCount-1;
			}
	}
	

	
	  public void reverseDirection()
    {
	  // Toggles the stored code: 2 becomes up, stored as 1; 4 becomes right, stored as 3. While
	  // direction1 is 0, the heading is kept.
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
		Vector3 direction =  myTransform.position - player.transform.position;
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
	
	/// <summary>
	/// Only exact unit axes match. Other vectors leave direction1 as it was.
	/// </summary>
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
  
    
}
