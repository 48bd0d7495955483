/*
 * Nudges a mineral a short way from where it appeared and tracks how far it sits from the player.
 * Start picks a random point up to 1 unit away on x and y. Each frame the absolute x and y gaps to
 * the player are stored, and the mineral moves toward that point at 2 units per second, stopping
 * once it arrives.
 */
using UnityEngine;

public class MineralDistance : MonoBehaviour {
	GameObject player;
	Transform myTransform;
	public float x;
	public float y;
	private Vector3 movePos;
	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag("Player");
		myTransform = transform;
		decidePosition();
	}
	
	// Update is called once per frame
	void Update () {
		directionFromPlayer();
		movement();
	}
	
	void directionFromPlayer(){
		if(player.transform.position.x >= myTransform.position.x){
			x = player.transform.position.x - myTransform.position.x;
		}	else {
			x = myTransform.position.x - player.transform.position.x;
		}
		
		if(player.transform.position.y >= myTransform.position.y){
			y = player.transform.position.y - myTransform.position.y;
		} else {
			y = myTransform.position.y - player.transform.position.y;
		}
	}
	
	void decidePosition(){
		movePos.x = Random.Range((myTransform.position.x - 1f),(myTransform.position.x + 1f));
		movePos.y = Random.Range((myTransform.position.y - 1f),(myTransform.position.y + 1f));
		movePos.z = myTransform.position.z;
	}
	
	void movement(){
		if(myTransform.position != movePos){
			float step = 2 * Time.deltaTime;
			// MoveTowards never overshoots, so the mineral ends exactly on movePos and the check
			// above stops further moves.
			transform.position = Vector3.MoveTowards(myTransform.position, movePos, step);
		}
	}
	
}
