/*
 * Each frame puts this object at the Player-tagged object's x and y, with z fixed at -10.
 */
using UnityEngine;

public class testCameraMoveScript : MonoBehaviour {
	GameObject target;
	Transform myTransform;

	void Start () {
		
		target = GameObject.FindGameObjectWithTag("Player");
		myTransform = transform;
		
	}
	
	void Update () {

		myTransform.position = new Vector3(target.transform.position.x, target.transform.position.y, -10f);
		
	}
}
