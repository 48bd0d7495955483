using UnityEngine;

/// <summary>
/// Exposes the unit direction vectors and the Rigidbody velocity as public fields, refreshed every
/// frame.
/// </summary>
public class VectorInfo : MonoBehaviour {

	public Vector3 Up;
	public Vector3 Down;
	public Vector3 Right;
	public Vector3 Left;
	public Vector3 Move;

	// Use this for initialization
	void Start () {
		



	}
	
	// Update is called once per frame
	void Update () {
				Left = Vector3.left;
				Right = Vector3.right;
				Up = Vector3.up;
				Down = Vector3.down;

				// Requires a Rigidbody on the same object.
				Move = GetComponent<Rigidbody> ().velocity;
		
		
	}
}
