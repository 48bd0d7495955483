/*
 * Shows tutorial placeholder boxes while the saved PlayerPrefs key "TUT" is 1, pausing time while
 * a box is up. Update copies the key into tutNum each frame. OnGUI handles the controls, asteroids
 * and warp point boxes in that order, and each one clears while Return is held. Once warpPoint is
 * false, it restores time and writes 0 to the key, so later passes skip the tutorial.
 */
using UnityEngine;

public class Tutorials : MonoBehaviour {

    public bool controls;
    public bool asteroids;
    public bool warpPoint;
    public bool NotInPauseMenu;
    private GameObject camera;
    private int tutNum;
	// Use this for initialization
	void Start () {
        controls = true;
        asteroids = false;
        warpPoint = false;
        NotInPauseMenu = false;
	    
	}
	
	// Update is called once per frame
	void Update () {
        tutNum = PlayerPrefs.GetInt("TUT");
	}

    public void boolChanger()
    {
        controls = true;
    }

    void OnGUI()
    {
        if (tutNum == 1)
        {
            if (controls == true)
            {
                GUI.Box(new Rect(Screen.width / 2 - 75, Screen.height / 2 - 50, 150, 100), "Controls Placeholder");
                Time.timeScale = 0;
                if (Input.GetKey(KeyCode.Return))
                {
                    controls = false;
                }
            }
            // These flags are worked out again on every pass. With controls cleared and no warp
            // box pending, asteroids is set again; with asteroids clear while controls is still
            // true, the warp box is raised.
            if (controls == false && warpPoint == false)
            {

                asteroids = true;

            }
            if (asteroids == true)
            {

                GUI.Box(new Rect(Screen.width / 2 - 75, Screen.height / 2 - 50, 150, 100), "Asteroids Placeholder");
                Time.timeScale = 0;
                if (Input.GetKey(KeyCode.Return))
                {
                    asteroids = false;
                }
            }
            if (asteroids == false && controls == true)
            {
                warpPoint = true;

            }
            if (warpPoint == true)
            {
                GUI.Box(new Rect(Screen.width / 2 - 75, Screen.height / 2 - 50, 150, 100), "Warp Point Placeholder");
                Time.timeScale = 0;
                if (Input.GetKey(KeyCode.Return))
                {
                    warpPoint = false;
                }
            }
            if (warpPoint == false)
            {
                Time.timeScale = 1;
                PlayerPrefs.SetInt("TUT", 0);
            }
        }
    }

}
