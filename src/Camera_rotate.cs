using UnityEngine;

/// <summary>
/// Holds fields only; this behaviour does nothing at runtime.
/// </summary>
public class Camera_rotate : MonoBehaviour
{

    private Transform myTransform;
    private Quaternion cameraRotation;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }
}
