using UnityEngine;

public class TurretRotate : MonoBehaviour {
	
	private Vector3 mousePos;

	private Vector3 direction;

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		rotate ();
	}

	public Camera camera; 
	
	public float speed = 2.5f; 
	
	/// <summary>
	/// Only turns at timeScale 1, so the turret freezes while paused. Subtracting 90 degrees aims
	/// the turret's up axis, not its right axis, at the mouse.
	/// </summary>
	void rotate()
	{
		//if the game isn't paused
		if(Time.timeScale == 1)
		{
			//grabs mouse position
			mousePos = camera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, Input.mousePosition.z - camera.transform.position.z));

			//rotates the turret on an angle from the ship to the mouse position
			GetComponent<Rigidbody>().transform.eulerAngles = new Vector3 (0, 0, Mathf.Atan2(mousePos.y - transform.position.y, mousePos.x - transform.position.x) * Mathf.Rad2Deg - 90);
		}
	}


	private float distanceFromObject;
}
