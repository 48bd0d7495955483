/*
 * Replaces the hidden system pointer with a texture drawn at the mouse on every GUI pass.
 */
using UnityEngine;

public class CustomCursor : MonoBehaviour
{
    public Texture2D cursor;
    int cursorSizeX = 9;
    int cursorSizeY = 9;
	// Use this for initialization
	void Start () 
    {
        Cursor.visible = false;
	}
	
	// Update is called once per frame
	void Update () 
    {

	}

    void OnGUI()
    {
        GUI.depth = -1;
        
        Vector2 mousePos = Event.current.mousePosition;

        // With sizes of 9, the rectangle is 27 by 27 and starts 9 pixels left of and above the
        // pointer.
        GUI.DrawTexture((new Rect(mousePos.x - cursorSizeX, Event.current.mousePosition.y - cursorSizeX, cursorSizeX * 3, cursorSizeY * 3)), cursor);
    }

}
