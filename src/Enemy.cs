using UnityEngine;

/// <summary>
/// Enemy that flies forward and turns toward the player at rotationSpeed.
/// </summary>
public class Enemy : Basic_Enemy {

    // Use this for initialization
    void Start()
    {
        health = 20;
        speed = 2;
        fireSpeed = 2;
        rotationSpeed = 4;
        Target = GameObject.FindGameObjectWithTag("Player");
        myTransform = transform;
    }

    // Update is called once per frame
    void Update()
    {
        Movement();
    }

    void Movement()
    {
        Vector3 targetDir = (Target.transform.position - myTransform.position).normalized;
        float forwardAmount = Vector3.Dot(targetDir, myTransform.forward);

        // Translate works in local space by default, so the local forward moves the enemy along
        // the way it faces.
        myTransform.Translate(Vector3.forward * speed * Time.deltaTime);
        // Slerp with rate times deltaTime eases the turn. If a frame takes longer than 0.25 s the
        // factor reaches 1 and the enemy snaps straight at the player.
        myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(Target.transform.position - myTransform.position), rotationSpeed * Time.deltaTime);
    }
}
