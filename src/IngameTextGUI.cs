/*
 * Shows a five-page intro dialogue while the game is paused. Space toggles the dialogue, setting
 * Time.timeScale to 0 or 1 and hiding or showing the EngineToggle and PauseMenu components on the
 * main camera. Enter steps activeText through the pages, and on the last page it closes the
 * dialogue and resumes play. OnGUI draws the active page on a 300 by 200 virtual screen scaled to
 * the real one.
 */
using UnityEngine;

public class IngameTextGUI : MonoBehaviour
{
    float originalWidth = 300f;
    float originalHeight = 200f;
    public GUIStyle textArea;

    string text1;
    string text2;
    string text3;
    string text4;
    string text5;
    string text6;

    /// <summary>
    /// Set to the first page only at start, so reopening the dialogue shows whichever page was last
    /// active.
    /// </summary>
    string activeText;

    Vector3 scale;

    bool displayingText;

    // Use this for initialization
    void Start()
    {
        textSetter();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            if (!displayingText)
            {
                displayingText = true;

                // hideBottomGUI reads displayingText, so the flag must be set before the call.
                Time.timeScale = 0;

                hideBottomGUI();
            }

            else
            {
                displayingText = false;

                Time.timeScale = 1;

                hideBottomGUI();
            }
        }

        textSwitch();
    }

    void textSwitch()
    {
        if (displayingText)
        {
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                // Pages are matched by string equality. GetKeyDown is true only on the frame the
                // key goes down, so each press advances exactly one page.
                if (activeText == text1)
                {
                    activeText = text2;
                }

                else if (activeText == text2)
                {
                    activeText = text3;
                }

                else if (activeText == text3)
                {
                    activeText = text4;
                }

                else if (activeText == text4)
                {
                    activeText = text5;
                }
    

                else if (activeText == text5)
                {
                    // On the last page Enter closes the dialogue instead of advancing, so
                    // activeText stays on that page.
                    Time.timeScale = 1;

                    displayingText = false;

                    hideBottomGUI();
                }
            }
        }
    }

    void textSetter()
    {
      
        text1 = "MAMA: Hello and welcome new employee to the Makka Astromotive Corporation. Your new job as resource collector is a vital part of our budding space industry and will create a better...(PRESS ENTER)";
        text2 = "MAMA: future for all of mankind. I am Makka brand automated mining assistant or MAMA for short. Your job is to collect rare minerals vital for the technology used in space travel. They are (PRESS ENTER)";
        text3 = "MAMA: found in certain types of asteroids and will be marked out on your radar as blue dots on your radar. Use your laser to break open these asteroids and collect the minerals inside. (PRESS ENTER)";
        text4 = "MAMA: Not all asteroids contain these minerals and they will be marked as turquoise dots on your radar. These should be avoided at all costs so the ship remains undamaged. (PRESS ENTER)";
        text5 = "MAMA: Reach your shift quota of 25 minerals for update instructions. (PRESS ENTER TO PLAY)";

        activeText = text1;
    }

    void hideBottomGUI()
    {
        // The two branches are exclusive, and each expects the main camera to carry EngineToggle
        // and PauseMenu components.
        if (displayingText)
        {
            EngineToggle engineToggle = Camera.main.GetComponent("EngineToggle") as EngineToggle;
            engineToggle.display = false;

            PauseMenu script = Camera.main.GetComponent("PauseMenu") as PauseMenu;

            script.display = false;
        }

        if (!displayingText)
        {
            EngineToggle engineToggle = Camera.main.GetComponent("EngineToggle") as EngineToggle;
            engineToggle.display = true;

            PauseMenu script = Camera.main.GetComponent("PauseMenu") as PauseMenu;

            script.display = true;
        }
        
    }

    void OnGUI()
    {
        GUI.depth = 0;

        // Maps the 300 by 200 layout to the screen: for example, a 1200 by 800 screen gives a
        // scale of 4 on each axis.
        scale.x = Screen.width / originalWidth;
        scale.y = Screen.height / originalHeight;
        scale.z = 1;

        // The previous matrix is restored after drawing, so other OnGUI code is not scaled.
        Matrix4x4 backupMatrix = GUI.matrix;

        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);

        if (displayingText)
        {
            // The box sits 15% across and 65% down and is 70% wide. Its height uses originalWidth,
            // giving 60 units. Typed input is capped at 200 characters.
            GUI.TextArea(new Rect(originalWidth * .15f, originalHeight * .65f, originalWidth * .7f, originalWidth * .2f), activeText, 200, textArea);
        }

        GUI.matrix = backupMatrix;
    }
}
