/*
 * Spins the object about z at 72 degrees per second and makes its x and y scale pulse between 1
 * and 1.5 in steps of 0.01.
 */
using UnityEngine;

public class WarpPointAnimate : MonoBehaviour {

    public bool increase;
    public float timer;
	// Use this for initialization
	void Start () {
        increase = true;
        timer = 0.01f;
	}
	
	// Update is called once per frame
	void Update () {
	    rotateWP();
        SizeChange();
	}

    void rotateWP()
    {
        transform.Rotate(0f, 0f, 90 * Time.deltaTime * .8f);
    }
    void SizeChange()
    {
        // The timer counts down 0.01 seconds and is clamped to exactly 0 so the equality tests
        // below match. At most one step happens per frame, so at 60 fps a full swing takes 50
        // frames.
        if (timer > 0)
        {
            timer -= Time.deltaTime;
        }

        if (timer < 0)
        {
            timer = 0;
        }

        if (timer == 0 && increase == true)
        {
            transform.localScale = new Vector3(transform.localScale.x + 0.01f, transform.localScale.y + 0.01f, transform.localScale.z);
            timer = 0.01f;
        }

        if (timer == 0 && increase == false)
        {
            transform.localScale = new Vector3(transform.localScale.x - 0.01f, transform.localScale.y - 0.01f, transform.localScale.z);
            timer = 0.01f;
        }

        if (transform.localScale.x >= 1.5f)
        {
            increase = false;
        }

        if (transform.localScale.x <= 1f)
        {
            increase = true;
        }
    }
}
