using UnityEngine;

public class BoneRotFix : MonoBehaviour {

	// Use this for initialization
	void Start () {
        Quaternion q = this.GetComponent<Rigidbody>().rotation;

        // Only z and w stay, so the bone starts rotated about z only.
        q[0] = 0;
        q[1] = 0;
        this.GetComponent<Rigidbody>().rotation = q;
        
	}
	
	// Update is called once per frame
	void Update () {

        
	}
}
