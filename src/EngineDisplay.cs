/*
 * Shows the engine state on a two-column sprite. Each frame the horizontal texture offset is 0
 * when the Player's engine flag is on and 0.5 when it is off, and the vertical offset is kept.
 */
using UnityEngine;

public class EngineDisplay : MonoBehaviour
{
    GameObject Player;
    GameObject LaserGUI;

    // Use this for initialization
    void Start()
    {
        Player = GameObject.FindGameObjectWithTag("Player");
        LaserGUI = GameObject.FindGameObjectWithTag("LaserGUI");
    }

    // Update is called once per frame
    void Update()
    {
        onOff();
    }

    void onOff()
    {
        Player script = Player.GetComponent("Player") as Player;

        if (script.engine)
        {
            GetComponent<Renderer>().material.mainTextureOffset = new Vector2(0f, GetComponent<Renderer>().material.mainTextureOffset.y);      
        }

        if (!script.engine)
        {
            GetComponent<Renderer>().material.mainTextureOffset = new Vector2(0.5f, GetComponent<Renderer>().material.mainTextureOffset.y);
        }
    }

    /// <summary>
    /// Copies Laser_GUI's Yoffset into this sprite's row and keeps the column, so both show the
    /// same row.
    /// </summary>
    void damageOffset()
    {
        Laser_GUI TargetScript = LaserGUI.GetComponent("Laser_GUI") as Laser_GUI;
        GetComponent<Renderer>().material.mainTextureOffset = new Vector2(GetComponent<Renderer>().material.mainTextureOffset.x, TargetScript.Yoffset);
    }
}
