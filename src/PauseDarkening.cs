using UnityEngine;


/// <summary>
/// Draws a darkening overlay over the screen whenever the game is paused by a zero time scale.
/// </summary>
public class PauseDarkening : MonoBehaviour
{
    public Texture2D dark;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnGUI()
    {
        if (Time.timeScale == 0)
        {
            GUI.depth = 0;
            // The rectangle starts at zero and uses a fixed 3000 by 1000 size, so it covers any
            // screen up to that size.
            GUI.Box(new Rect(Screen.width - Screen.width, Screen.height - Screen.height, 3000, 1000), dark);
        }     
    }
}
