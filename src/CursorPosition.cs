using UnityEngine;

/// <summary>
/// Moves this object to the mouse position each frame.
/// </summary>
public class CursorPosition : MonoBehaviour
{
    private Transform myTransform;
    private Vector3 cursorPos;

    // Use this for initialization
    void Start()
    {
        myTransform = transform;
    }

    // Update is called once per frame
    void Update()
    {
        cursorPos = Input.mousePosition;
        // The mouse position is in screen pixels and is assigned unconverted as a world position.
        myTransform.position = cursorPos;
    }

}
