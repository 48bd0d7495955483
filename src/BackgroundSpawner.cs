/*
 * Each frame stores this object's distance to the Player-tagged object in distance, and destroys
 * the object once that distance passes 15 units. Its trigger also destroys it on meeting a
 * Background-tagged collider. Update relies on Start having found the player.
 */
using UnityEngine;

public class BackgroundSpawner : MonoBehaviour {

public Transform myTransform;
	GameObject player;
	public GameObject background;
	public float distance;
	public bool spawnedNextTo = false; 
	// Use this for initialization
	void Start () {
		myTransform = gameObject.transform;
		player = GameObject.FindGameObjectWithTag("Player");


	}
	
	// Update is called once per frame
	void Update () {
		distance = Vector3.Distance(player.transform.position, gameObject.transform.position);

		destroy();
	}
	
	private void destroy()
	{
		if(Vector3.Distance(player.transform.position, gameObject.transform.position) > 15)
		{
			Destroy(gameObject);
		}
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.CompareTag("Player"))
		{

		}
		
		if(other.gameObject.CompareTag("Background"))
		{
			Destroy(gameObject);
		}
	}
	

}
