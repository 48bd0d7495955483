/*
 * Holds inspector-set enemy fields; Start and Update are empty, so it has no behaviour.
 */
using UnityEngine;

public class Basic_Enemy : MonoBehaviour
{
	public GameObject Target;
	public Transform myTransform;
	public int health;
	public int speed;
	public int fireSpeed;
	public int rotationSpeed;

	private void Start()
	{
	}

	private void Update()
	{
	}
}
