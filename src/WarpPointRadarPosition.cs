/*
 * Each frame, stores how far the player is from this object along x and along y as non-negative
 * values in the public x and y fields. For example, player x 3 and object x 10 give x = 7. An
 * object tagged Player must exist at Start.
 */
using UnityEngine;

public class WarpPointRadarPosition : MonoBehaviour {

    public float x;
    public float y;
    public float z;
    public GameObject player;
    Transform myTransform;


	// Use this for initialization
	void Start () {
        player = GameObject.FindGameObjectWithTag("Player");
        myTransform = transform;
	}
	
	// Update is called once per frame
	void Update () {
        distanceCalc();
	}

    void distanceCalc()
    {
        if (player.transform.position.x >= myTransform.position.x)
        {
            x = player.transform.position.x - myTransform.position.x;
        }
        else
        {
            x = myTransform.position.x - player.transform.position.x;
        }

        if (player.transform.position.y >= myTransform.position.y)
        {
            y = player.transform.position.y - myTransform.position.y;
        }
        else
        {
            y = myTransform.position.y - player.transform.position.y;
        }
    }
}
