/*
 * Animates an engine sprite by picking the material's vertical texture offset from the Player
 * component's engine and animationPlay flags. Row 0 means the engine is off, 0.25 means it is on
 * and idle, and rows 0.5 and 0.75 alternate while thrusting. Each frame NewAnimationPlay runs
 * first. Then initial and EngineSwitcher run when animating and unpaused, and stationary runs
 * otherwise. Two countdowns, timer and timerEngine, pace the row flips, and switcher records that
 * thrust was entered from the idle row. Every method finds the Player by tag on each call.
 */
using UnityEngine;

public class EngineAnimation : MonoBehaviour
{

    /// <summary>
    /// Countdown that both initial and NewAnimationPlay require to be exactly zero before swapping
    /// the thrust rows.
    /// </summary>
    float timerEngine;
    GameObject Player;

    bool switcher;

    public float timer;

    // Use this for initialization
    void Start()
    {
        // Both countdowns start at 0.1 seconds, the time one thrust row is shown.
        timer = 0.1f;
        timerEngine = 0.1f;

        switcher = false;
    }

    // Update is called once per frame
    void Update()
    {
        NewAnimationPlay();

        Player = GameObject.FindGameObjectWithTag("Player");
        Player script = Player.GetComponent("Player") as Player;

        // Requiring Time.timeScale above 0 freezes the thrust cycle while paused; stationary then
        // puts the row back to idle or off.
        if (script.animationPlay && Time.timeScale > 0)
        {
            initial();
            EngineSwitcher();
        }
        else
        {
            stationary();
        }
    }

    void stationary()
    {
        Player = GameObject.FindGameObjectWithTag("Player");
        Player script = Player.GetComponent("Player") as Player;

        if (script.engine)
        {
            GetComponent<Renderer>().material.mainTextureOffset = new Vector2(GetComponent<Renderer>().material.mainTextureOffset.x, 0.25f);
        }
        else
        {
            GetComponent<Renderer>().material.mainTextureOffset = new Vector2(GetComponent<Renderer>().material.mainTextureOffset.x, 0f);
        }
    }

    void initial()
    {
        Player = GameObject.FindGameObjectWithTag("Player");
        Player script = Player.GetComponent("Player") as Player;

        Vector3 thruster;
        thruster.x = 0f;
        thruster.y = 0f;
        thruster.z = 0f;

        if (!script.engine)
        {
            GetComponent<Renderer>().material.mainTextureOffset = new Vector2(GetComponent<Renderer>().material.mainTextureOffset.x, 0f);
        }

        // The idle row is for an engine that is on but not thrusting, as in NewEngineAnimation.
        if (script.engine && !script.animationPlay)
        {
            GetComponent<Renderer>().material.mainTextureOffset = new Vector2(GetComponent<Renderer>().material.mainTextureOffset.x, 0.25f);
        }

        if (script.engine && script.animationPlay)
        {
            // Clamping to exactly zero lets the equality checks below fire. The countdown only
            // runs while positive, so after a swap rearms it to 0.1 it counts down again.
            if (timerEngine < 0f)
            {
                timerEngine = 0f;
            }

            if (timerEngine > 0f)
            {
                timerEngine -= Time.deltaTime;
            }

            Vector2 offset = GetComponent<Renderer>().material.mainTextureOffset;

            // Trace: with row 0.75 and timerEngine at zero, the row becomes 0.5 and the timer
            // becomes 0.1.
            if (offset.y == 0.75f && timerEngine == 0)
            {
                GetComponent<Renderer>().material.mainTextureOffset = new Vector2(GetComponent<Renderer>().material.mainTextureOffset.x, 0.5f);
                timerEngine = 0.1f;
            }

            // The offset is read afresh, so this check sees the 0.5 just set above. The rearmed
            // timer stops it from flipping the row straight back in the same call.
            if (GetComponent<Renderer>().material.mainTextureOffset.y == 0.5f && timerEngine == 0)
            {
                switcher = false;
                GetComponent<Renderer>().material.mainTextureOffset = new Vector2(GetComponent<Renderer>().material.mainTextureOffset.x, 0.75f);
                timerEngine = 0.1f;
            }
        }
    }

    void EngineSwitcher()
    {
        Player = GameObject.FindGameObjectWithTag("Player");
        Player script = Player.GetComponent("Player") as Player;

        // Entering thrust from the idle row 0.25 jumps to row 0.5 and sets switcher, so this
        // happens once.
        if (script.engine && !switcher)
        {
            Vector2 offset = GetComponent<Renderer>().material.mainTextureOffset;

            if (offset.y == 0.25f)
            {
                GetComponent<Renderer>().material.mainTextureOffset = new Vector2(GetComponent<Renderer>().material.mainTextureOffset.x, 0.5f);
                switcher = true;
            }
        }

        // Once the Player's speed falls to 0.2 or below after thrust began, the row returns to
        // idle and switcher clears.
        if (script.engine && script.PlayerSpeed <= 0.2f && switcher)
        {
            GetComponent<Renderer>().material.mainTextureOffset = new Vector2(GetComponent<Renderer>().material.mainTextureOffset.x, 0.25f);
            switcher = false;
        }

        if (!script.engine)
        {
            GetComponent<Renderer>().material.mainTextureOffset = new Vector2(GetComponent<Renderer>().material.mainTextureOffset.x, 0f);
        }

    }

    void NewAnimationPlay()
    {
        Player = GameObject.FindGameObjectWithTag("Player");
        Player script = Player.GetComponent("Player") as Player;

        if (script.engine && script.animationPlay)
        {
            // This decrements even at zero, and the clamp holds it there. A swap only happens if
            // timerEngine is also zero, so both countdowns must expire.
            timer -= Time.deltaTime;

            if (timer < 0f)
            {
                timer = 0f;
            }

            if (timer == 0f)
            {
                // The else if allows at most one swap per call here.
                if (GetComponent<Renderer>().material.mainTextureOffset.y == 0.75f && timerEngine == 0)
                {
                    GetComponent<Renderer>().material.mainTextureOffset = new Vector2(GetComponent<Renderer>().material.mainTextureOffset.x, 0.5f);
                    timer = 0.1f;
                }

                else if (GetComponent<Renderer>().material.mainTextureOffset.y == 0.5f && timerEngine == 0)
                {
                    GetComponent<Renderer>().material.mainTextureOffset = new Vector2(GetComponent<Renderer>().material.mainTextureOffset.x, 0.75f);
                    timer = 0.1f;
                }
            }
        }
    }
}
