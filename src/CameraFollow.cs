using UnityEngine;

/// <summary>
/// Keeps the camera centred on the object tagged Player, at a fixed depth.
/// </summary>
public class CameraFollow : MonoBehaviour
{

    private GameObject target;
    private Transform myTransform;

    // Use this for initialization
    void Start()
    {
        // Only looked up once, so a Player object spawned later is not followed.
        target = GameObject.FindGameObjectWithTag("Player");

        myTransform = transform;
    }

    // Update is called once per frame
    void Update()
    {

        // The z value stays fixed so the camera keeps the same distance from the play plane.
        myTransform.position = new Vector3(target.transform.position.x, target.transform.position.y, -0.892575f);
    }
}
