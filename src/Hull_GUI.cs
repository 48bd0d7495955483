/*
 * Drives a hull-health sprite from the Player component. The column steps by 0.1 per ten health
 * points, low health flashes, and a hit briefly switches rows. Each frame changeGUI sets the
 * column with row 0, and then flashing and impactChange may move the row to 0.5, so this order
 * decides which one wins. impactChange also clears the Player's hullGUIImpact flag when its glitch
 * ends.
 */
using UnityEngine;

public class Hull_GUI : MonoBehaviour
{
    public GameObject Player;

    float flashTimer;

    public float glitchTimer;

    // Use this for initialization
    void Start()
    {
        flashTimer = 0.5f;
        glitchTimer = 0.3f;
    }

    // Update is called once per frame
    void Update()
    {
        changeGUI();
        flashing();
        impactChange();
    }

    void changeGUI()
    {
        Player = GameObject.FindGameObjectWithTag("Player");
        Player script = Player.GetComponent("Player") as Player;

        // Each band covers ten points: for example, health 75 passes >70 and <81 and picks column
        // 0.2. At 10 or below no band matches, so the column is left to flashing.
        if (script.PlayerHealth > 90)
        {
            GetComponent<Renderer>().material.mainTextureOffset = new Vector2(0, 0);
        }

        if (script.PlayerHealth > 80 && script.PlayerHealth < 91)
        {
            GetComponent<Renderer>().material.mainTextureOffset = new Vector2(0.1f, 0);
        }

        if (script.PlayerHealth > 70 && script.PlayerHealth < 81)
        {
            GetComponent<Renderer>().material.mainTextureOffset = new Vector2(0.2f, 0);
        }

        if (script.PlayerHealth > 60 && script.PlayerHealth < 71)
        {
            GetComponent<Renderer>().material.mainTextureOffset = new Vector2(0.3f, 0);
        }

        if (script.PlayerHealth > 50 && script.PlayerHealth < 61)
        {
            GetComponent<Renderer>().material.mainTextureOffset = new Vector2(0.4f, 0);
        }

        if (script.PlayerHealth > 40 && script.PlayerHealth < 51)
        {
            GetComponent<Renderer>().material.mainTextureOffset = new Vector2(0.5f, 0);
        }

        if (script.PlayerHealth > 30 && script.PlayerHealth < 41)
        {
            GetComponent<Renderer>().material.mainTextureOffset = new Vector2(0.6f, 0);
        }

        if (script.PlayerHealth > 20 && script.PlayerHealth < 31)
        {
            GetComponent<Renderer>().material.mainTextureOffset = new Vector2(0.7f, 0);
        }

        if (script.PlayerHealth > 10 && script.PlayerHealth < 21)
        {
            GetComponent<Renderer>().material.mainTextureOffset = new Vector2(0.8f, 0);
            
        }
    }

    void flashing()
    {
        Player = GameObject.FindGameObjectWithTag("Player");
        Player script = Player.GetComponent("Player") as Player;

        // Flashing only runs for health above 0 and up to 10. At zero or below the sprite keeps
        // whatever it last showed.
        if (script.PlayerHealth > 0 && script.PlayerHealth <= 10)
        {
            flashTimer -= Time.deltaTime;

            if (flashTimer < 0)
            {
                flashTimer = 0;
            }

            // Every 0.5 seconds the row toggles between 0 and 0.5 in column 0.9. changeGUI sets
            // nothing in this health range, so the row holds until the next toggle.
            if (flashTimer == 0)
            {
                if (GetComponent<Renderer>().material.mainTextureOffset.y == 0f)
                {
                    GetComponent<Renderer>().material.mainTextureOffset = new Vector2(0.9f, 0.5f);
                    flashTimer = 0.5f;
                }

                else
                {
                    GetComponent<Renderer>().material.mainTextureOffset = new Vector2(0.9f, 0f);
                    flashTimer = 0.5f;
                }
            }
        }
    }

    public void impactChange()
    {
        Player = GameObject.FindGameObjectWithTag("Player");
        Player script = Player.GetComponent("Player") as Player;

        // Trace of a hit: each frame sets row 0.5 and counts down from 0.3. At zero the row is
        // 0.5, so the second check restores row 0, rearms the timer to 0.3 and clears
        // hullGUIImpact, ready for the next hit.
        if (script.hullGUIImpact && glitchTimer > 0f)
        {
            glitchTimer -= Time.deltaTime;
            GetComponent<Renderer>().material.mainTextureOffset = new Vector2(GetComponent<Renderer>().material.mainTextureOffset.x, 0.5f);

            if (glitchTimer < 0f)
            {
                glitchTimer = 0f;
            }

            if (glitchTimer == 0f)
            {
                if (GetComponent<Renderer>().material.mainTextureOffset.y == 0f)
                {
                    GetComponent<Renderer>().material.mainTextureOffset = new Vector2(GetComponent<Renderer>().material.mainTextureOffset.x, 0.5f);
                    glitchTimer = 0.3f;
                    script.hullGUIImpact = false;
                }

                if (GetComponent<Renderer>().material.mainTextureOffset.y == 0.5f)
                {
                    GetComponent<Renderer>().material.mainTextureOffset = new Vector2(GetComponent<Renderer>().material.mainTextureOffset.x, 0f);
                    glitchTimer = 0.3f;
                    script.hullGUIImpact = false;
                }
            }
        }
    }
}
