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
            // The rectangle starts at zero and takes the screen's size, so it covers the whole screen.
            GUI.Box(new Rect(Screen.width - Screen.width, Screen.height - Screen.height, Screen.width, Screen.height), dark);
        }     
    }
}
