/*
 * Makes the attached camera orthographic and, each frame, sizes and centres it so that one world
 * unit is one screen pixel, with the origin at the bottom-left corner.
 */
using UnityEngine;

public class Orthographic : MonoBehaviour {
    private float offset;
	
	// Use this for initialization
	void Start () {
        if (SystemInfo.graphicsDeviceVersion.ToLower().StartsWith("direct3d 9"))
        {
            offset = 0.5f;
        }

        GetComponent<Camera>().orthographic = true;
	}
	
	// Update is called once per frame
	void Update () {
        GetComponent<Camera>().orthographicSize = Screen.height / 2;
        transform.position = new Vector3(Screen.width / 2 - offset, Screen.height / 2 - offset, -1);
	}
}
