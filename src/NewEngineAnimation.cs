/*
 * Animates an engine sprite by row from the Player's engine and animationPlay flags. Row 0 means
 * both flags are off, 0.25 means the engine is on but idle, and rows 0.5 and 0.75 alternate every
 * 0.1 seconds while thrusting at normal time scale. EngineOnOff sets the still rows first, then
 * EngineAnimationPlay advances the thrust cycle.
 */
using UnityEngine;

public class NewEngineAnimation : MonoBehaviour
{

    public float timer;

    /// <summary>
    /// Holds the vertical texture offset as it stands after each frame's update.
    /// </summary>
    public float xOffset;

    GameObject Player;

    // Use this for initialization
    void Start()
    {
        timer = 0.1f;
    }

    // Update is called once per frame
    void Update()
    {
        EngineOnOff();
        EngineAnimationPlay();
        xOffset = GetComponent<Renderer>().material.mainTextureOffset.y;
    }

    void EngineOnOff()
    {
        Player = GameObject.FindGameObjectWithTag("Player");
        Player script = Player.GetComponent("Player") as Player;

        if (!script.engine && !script.animationPlay)
        {
            GetComponent<Renderer>().material.mainTextureOffset = new Vector2(GetComponent<Renderer>().material.mainTextureOffset.x, 0f);
        }

        if (script.engine && !script.animationPlay)
        {
            GetComponent<Renderer>().material.mainTextureOffset = new Vector2(GetComponent<Renderer>().material.mainTextureOffset.x, 0.25f);
        }
    }

    void EngineAnimationPlay() //new version of engine animation
    {
        Player = GameObject.FindGameObjectWithTag("Player");
        Player script = Player.GetComponent("Player") as Player;

        // Needs a time scale of exactly 1, so the cycle stops while paused.
        if (script.engine && script.animationPlay && Time.timeScale == 1)
        {
            // Entering thrust from the idle row jumps straight to row 0.5 before the timer is
            // checked.
            if (GetComponent<Renderer>().material.mainTextureOffset.y == 0.25f)
            {
                GetComponent<Renderer>().material.mainTextureOffset = new Vector2(GetComponent<Renderer>().material.mainTextureOffset.x, 0.5f);
            }

            if (timer > 0)
            {
                timer -= Time.deltaTime;
            }

            // Clamped to exactly zero so the equality check below fires; switchOffset rearms it to
            // 0.1.
            if (timer < 0)
            {
                timer = 0;
            }

            if (timer == 0)
            {
                switchOffset();
            }
        }
    }

    void switchOffset()
    {
        // Any row other than 0.75, including 0.5, goes to 0.75.
        if (GetComponent<Renderer>().material.mainTextureOffset.y == 0.75f)
        {
            GetComponent<Renderer>().material.mainTextureOffset = new Vector2(GetComponent<Renderer>().material.mainTextureOffset.x, 0.5f);
            timer = 0.1f;
        }
        else
        {
            GetComponent<Renderer>().material.mainTextureOffset = new Vector2(GetComponent<Renderer>().material.mainTextureOffset.x, 0.75f);
            timer = 0.1f;
        }
    }
}
