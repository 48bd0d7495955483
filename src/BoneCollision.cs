/*
 * Keeps a spawned bone moving under a speed cap, removes it once it drifts too far from the
 * player, and reacts to trigger contacts by damaging the player or taking on the other body's
 * velocity. Removal goes through destroyBone, which lowers the BoneSpawner's live count before
 * destroying the object, so the spawner can refill up to its cap.
 */
using UnityEngine;

public class BoneCollision : MonoBehaviour {

    public GameObject player;
    public GameObject spawner;
    public GameObject SonicBoom;
    
	// Use this for initialization
	void Start () {
        player = GameObject.FindGameObjectWithTag("Player");
        spawner = GameObject.FindGameObjectWithTag("WarpPoint");
	}
	
	// Update is called once per frame
	void Update () {
         Vector3 BoneVelocity = this.GetComponent<Rigidbody>().velocity;
        
       
        // Speed is capped at 4 every frame, so a velocity of length 10 keeps its direction but
        // drops to length 4. This also removes, on the next frame, any extra speed that trigger
        // contacts added.
        if (BoneVelocity.magnitude > 4)
        {
            this.GetComponent<Rigidbody>().velocity = this.GetComponent<Rigidbody>().velocity.normalized * 4;
        }
        // Distance is measured in 3D from the player's position.
        if (Vector3.Distance(this.transform.position,player.transform.position) > 20)
        {
            destroyBone();
        }
    }

    void OnTriggerEnter( Collider other )
    {
        if (other.gameObject.CompareTag("Player"))
        {
            Player health = (Player)other.GetComponent("Player");
            health.AddjustCurrentHealth(-5);
            Debug.Log("hit");
            this.GetComponent<Rigidbody>().velocity += player.GetComponent<Rigidbody>().velocity;
            Vector3 spawnLocation;
            // The effect appears at a random point within 50 units of the player on x and y, at a
            // fixed depth of -4.5.
            spawnLocation.x = Random.Range(player.transform.position.x - 50.0f, player.transform.position.x + 50.0f);
            spawnLocation.y = Random.Range(player.transform.position.y - 50.0f, player.transform.position.y + 50.0f);
            spawnLocation.z = -4.5f;
            Instantiate(SonicBoom, spawnLocation, Quaternion.identity);
        }
        if (other.gameObject.CompareTag("Bone"))
        {
            Debug.Log("hit");
            this.GetComponent<Rigidbody>().velocity += other.GetComponent<Rigidbody>().velocity;
        }
        if(other.gameObject.CompareTag("Astroid") || other.gameObject.CompareTag("Med_Asteroid")
           || other.gameObject.CompareTag("Small_Asteroid") || other.gameObject.CompareTag("Rare_Asteroid"))
        {
            Debug.Log("hit");
            this.GetComponent<Rigidbody>().velocity += other.GetComponent<Rigidbody>().velocity;
        }
    }
    

    void  destroyBone()
    {
        // BoneSpawner must be on the main camera, or boneSpawner is null here.
        BoneSpawner boneSpawner =  (BoneSpawner)Camera.main.GetComponent("BoneSpawner");
        boneSpawner.countReduce();
        Destroy(gameObject);
    }
}
