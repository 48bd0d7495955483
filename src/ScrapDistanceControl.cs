using UnityEngine;

/// <summary>
/// Removes scrap that drifts more than 50 units from the player and tells the spawner to lower its
/// count.
/// </summary>
public class ScrapDistanceControl : MonoBehaviour {

	private GameObject player;
	private Transform myTransform;
	public float x, y;
	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag("Player");
		myTransform = this.transform;
	}
	
	// Update is called once per frame
	void Update () {
		// Once the player object is gone the distances are no longer taken.
		if(player)
		{
			XDifference();
		}

		// Find uses the object name, while player was looked up by tag; both must match the same
		// object.
		if(GameObject.Find("Player"))
		{
			if(Vector3.Distance(player.transform.position, this.transform.position) > 50)
			{
				ScrapSpawner scrapSpawner = (ScrapSpawner)player.GetComponent("ScrapSpawner");
				scrapSpawner.countReduce();
				Destroy(gameObject);
			}
		}
	}

	/// <summary>
	/// Stores the absolute x and y separation from the player.
	/// </summary>
	void XDifference(){
		if(player.transform.position.x >= myTransform.position.x)
		{
			x = player.transform.position.x - myTransform.position.x;
		}
		else
		{
			x = myTransform.position.x - player.transform.position.x;
		}
		
		if(player.transform.position.y >= myTransform.position.y)
		{
			y = player.transform.position.y - myTransform.position.y;
		}
		else
		{
			y = myTransform.position.y - player.transform.position.y;
		}
	}

	void findDistance(){

	}
}
