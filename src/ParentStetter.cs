using UnityEngine;

public class ParentStetter : MonoBehaviour {

    public GameObject Player;
    public GameObject me;
	// Use this for initialization
	void Start () {
        me = this.gameObject;
        Player = GameObject.FindGameObjectWithTag("Player");
	}
	
	// Update is called once per frame
	void Update () {
        // Re-parenting every frame keeps this object following the player's transform.
        me.transform.parent = Player.transform;
	}
}
