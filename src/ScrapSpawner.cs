using UnityEngine;

/// <summary>
/// Keeps at most ten pieces of scrap in play: each frame tries one spawn while scrapCounter is
/// under 10, and countReduce frees a slot.
/// </summary>
public class ScrapSpawner : MonoBehaviour {
	public GameObject scrap1;
	public GameObject scrap2;
	public GameObject scrap3;
	public GameObject scrap4;
	public GameObject scrap5;

	public int scrapCounter;

	private Transform myTransform;
	private Vector3 scrapSpawnLocation;
	private int scrapDecision;

	private bool spawnIn;

	// Use this for initialization
	void Start ()
	{
		myTransform = transform;
		spawnIn = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
		//spawn scrap
		if (scrapCounter < 10) {
				ScrapSpawning ();

		}
	}

	/// <summary>
	/// The int Random.Range excludes its upper bound, so scrapDecision is 1 to 5, one value per
	/// scrap prefab.
	/// </summary>
	void ScrapDecider()
	{
		//finds the bit of scap to be spawned
		scrapDecision = Random.Range (1, 6);

		//finds the spawning location of the scrap within a square that has dimensions of 20*20 either side of the ship
		scrapSpawnLocation.x = Random.Range (myTransform.position.x - 5 - 20, myTransform.position.x + 5 + 20);
		// Each axis spans the ship's position plus or minus 25 (5 + 20), so a ship at x = 0 gets x
		// from -25 to 25.
		scrapSpawnLocation.y = Random.Range (myTransform.position.y - 5 - 20, myTransform.position.y + 5 + 20);
		// Z is taken from the ship, so scrap spawns in the ship's plane.
		scrapSpawnLocation.z = myTransform.position.z;
	}

	void ScrapSpawning()
	{
		if (scrapCounter < 10) 
		{
			//finds the type of scrap to spawn and where to spawn it
			ScrapDecider();

			//spawns 1st type scrap
			if(scrapDecision == 1)
			{
				Instantiate(scrap1,scrapSpawnLocation,myTransform.rotation);

				//counts amount of scrap spawned
				scrapCounter ++;
			}

			//spawns 2nd type scrap
			if(scrapDecision == 2)
			{
				Instantiate(scrap2,scrapSpawnLocation,myTransform.rotation);

				//counts amount of scrap spawned
				scrapCounter++;
			}

			//spawns 3rd type scrap
			if(scrapDecision == 3)
			{
				Instantiate(scrap3,scrapSpawnLocation,myTransform.rotation);

				//counts amount of scrap spawned
				scrapCounter++;
			}

			//spawns 4th type scrap
			if(scrapDecision == 4)
			{
				Instantiate(scrap4,scrapSpawnLocation,myTransform.rotation);

				//counts amount of scrap spawned
				scrapCounter ++;
			}

			//spawns 5th type scrap
			if(scrapDecision == 5)
			{
				Instantiate(scrap5,scrapSpawnLocation,myTransform.rotation);

				//counts amount of scrap spawned
				scrapCounter++;
			}

			//runs ScrapDecider method again
			else
			{
				ScrapDecider();
			}
		}
	}

	/// <summary>
	/// Lowering the count lets Update spawn a replacement on a later frame.
	/// </summary>
	public void countReduce()
	{
		//reduces spawn counter
		scrapCounter --;
	}
}
