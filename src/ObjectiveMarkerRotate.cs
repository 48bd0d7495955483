/*
 * Each frame, turns this object about the z axis toward a target, which defaults to the object
 * tagged Player. hide shifts the object four units.
 */
using UnityEngine;

public class ObjectiveMarkerRotate : MonoBehaviour 
{
    public GameObject target;
    public Camera camera1;
    private Vector3 mousePos;
	// Use this for initialization
	void Start () 
    {   
	}
	
	// Update is called once per frame
	void Update () 
    {
        faceObject(target);
    }

    public void faceObject(GameObject objectToFace)
    {
        if (target == null)
        {
            target = GameObject.FindGameObjectWithTag("Player");
        }
        objectToFace = target;
        mousePos = camera1.ScreenToWorldPoint(new Vector3(target.transform.position.x,target.transform.position.y, target.transform.position.z - camera1.transform.position.z));
      
        // This is the angle to the target in degrees, minus 90 so that local up points at it. For
        // example, a target straight above gives 90 − 90 = 0.
        GetComponent<Rigidbody>().transform.eulerAngles = new Vector3(0, 0, Mathf.Atan2(target.transform.position.y - transform.position.y, target.transform.position.x - transform.position.x) 
        * (180 / Mathf.PI) - 90);
    }
    public void hide(int x)
    {
        // A value of 1 moves the object up and 0 moves it down, both in local space. Any other
        // value only logs.
        if(x == 1)
        {
            transform.Translate(0,4,0);
        }
        else if(x == 0)
        {
            transform.Translate(0,-4,0);
        }
        else
        {
            Debug.Log("Error");
        }
    }
}
