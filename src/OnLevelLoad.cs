/*
 * At scene start, spawns copies of the player and camera prefabs at one shared point, (0, 0,
 * −4.5).
 */
using UnityEngine.UI;
using UnityEngine;

public class OnLevelLoad : MonoBehaviour {

    public GameObject player;
    public GameObject camera;
    private Quaternion spawnRot;
    private Vector3 spawnPos;

	void awake () 
    {
    }
	
    void Start()
    {

        // Setting x, y and z to 0 and w to 1 forms the identity quaternion, so neither copy is
        // rotated.
        spawnRot.x = 0;
        spawnRot.y = 0;
        spawnRot.z = 0;
        spawnRot.w = 1;

       
        spawnPos.x = 0;
        spawnPos.y = 0;
        spawnPos.z = -4.5f;
        Instantiate(player, spawnPos, spawnRot);
        Instantiate(camera, spawnPos, spawnRot);
            
        
    }
	void Update () 
    {

	}
}
