/*
 * Fills the area around the player with bone prefabs, trying one spawn per frame while fewer than
 * 50 counted bones exist. Each spawn picks a prefab by a weighted roll, a random point near the
 * player and a fresh random rotation. BoneCollision lowers the count when it removes a bone, which
 * lets spawning resume.
 */
using UnityEngine;

public class BoneSpawner : MonoBehaviour
{
    public GameObject bone1;
    public GameObject bone2;
    public GameObject bone3;
    public GameObject bone4;
    public GameObject bone5;
    public GameObject bone6;
    public GameObject bone7;
    public GameObject player;

    private Vector3 spawnLocation;
    /// <summary>
    /// Counts live bones; BoneCollision and Laser lower it through countReduce when they destroy one.
    /// </summary>
    private int boneCounter;
    private int boneDecide;

    /// <summary>
    /// Public, so the inspector shows it, and rewritten by rotationDecide before every spawn.
    /// </summary>
    public Quaternion spawnRotation;

	// Use this for initialization
	void Start () {
        player = GameObject.FindGameObjectWithTag("Player");
        boneCounter = 0;
        boneDecide = 0;
        rotationDecide();
	}
	
	// Update is called once per frame
	void Update () {

        spawnBone();
    }

    void spawnLocationDecide()
    {
        // The spawn point is uniform within 20 units of the player on x and y, and lies on the
        // player's own depth plane.
        spawnLocation.x = Random.Range(player.transform.position.x - 20.0f, player.transform.position.x + 20.0f);
        spawnLocation.y = Random.Range(player.transform.position.y - 20.0f, player.transform.position.y + 20.0f);
        spawnLocation.z = player.transform.position.z;
    }

    void rotationDecide()
    {
        spawnRotation = Random.rotation;
    }

    public void countReduce()
    {
        boneCounter--;
    }

    void spawnBone()
    {
        // Integer Random.Range excludes its upper bound, so the roll runs from 1 to 99. The ranges
        // below don't overlap, so at most one prefab spawns per frame: 2-20 bone1, 21-35 bone2,
        // 36-50 bone3, 51-60 bone4, 61-70 bone5, 71-80 bone6, 81-85 bone7, and 86-99 bone1 again.
        // This makes bone1 the most likely, at 33 of 99.
        boneDecide = Random.Range(1, 100);
        // At 50 new spawns stop, and the count only falls when countReduce is called.
        if (boneCounter < 50)
        {
            if (boneDecide > 1 && boneDecide <= 20)
            {
                boneCounter++;
                spawnLocationDecide();
                rotationDecide();

                Instantiate(bone1, spawnLocation, spawnRotation);
            }

            if (boneDecide > 20 && boneDecide <= 35)
            {
                boneCounter++;
                spawnLocationDecide();
                rotationDecide();

                Instantiate(bone2, spawnLocation, spawnRotation);
            }
            if (boneDecide > 35 && boneDecide <= 50)
            {
                boneCounter++;
                spawnLocationDecide();
                rotationDecide();

                Instantiate(bone3, spawnLocation, spawnRotation);
            }

            if (boneDecide > 50 && boneDecide <= 60)
            {
                boneCounter++;
                spawnLocationDecide();  
                rotationDecide();
                
                Instantiate(bone4, spawnLocation, spawnRotation);
            }

            if (boneDecide > 60 && boneDecide <= 70)
            {
                boneCounter++;
                spawnLocationDecide();
                rotationDecide();

                Instantiate(bone5, spawnLocation, spawnRotation);
            }
            if (boneDecide > 70 && boneDecide <= 80)
            {
                boneCounter++;
                spawnLocationDecide();
                rotationDecide();

                Instantiate(bone6, spawnLocation, spawnRotation);
            }
            if (boneDecide > 80 && boneDecide <= 85)
            {
                boneCounter++;
                spawnLocationDecide();
                rotationDecide();

                Instantiate(bone7, spawnLocation, spawnRotation);
            }

            if (boneDecide > 85 && boneDecide <= 100)
            {
                boneCounter++;
                spawnLocationDecide(); 
                rotationDecide();
                
                Instantiate(bone1, spawnLocation, spawnRotation);
            }
        }
    }
} 
