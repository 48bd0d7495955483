/*
 * Moves a Rigidbody ship on each physics step. W or Up pushes it along its local down axis, A/D or
 * Left/Right rotate it about Z, and speed is capped at 7. accel and decel record whether thrust is
 * held. momentumGain and momentumLoss step accelerationForce up by 30 or down by 50 every 0.5
 * seconds within their bounds.
 */
using UnityEngine;

public class NewMoveScript : MonoBehaviour
{

    public float accelerationForce;
    public int x;
    float rotationForce = 360f;

    public bool accel;
    public bool decel;

    public float gainTimer;
    public float loseTimer;

    // Use this for initialization
    void Start()
    {
        accel = false;
        decel = false;

        accelerationForce = 200f;

        gainTimer = 0.5f;
        loseTimer = 0.5f;
    }

    void FixedUpdate()
    {
        movement();
    }

    void movement()
    {
        if (Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.UpArrow))
        {
            // Inside FixedUpdate, Time.deltaTime is the fixed step: at a 0.02 second step, 200 ×
            // 0.02 gives a push of 4.
            GetComponent<Rigidbody>().AddRelativeForce(Vector3.down * accelerationForce * Time.deltaTime);   
            accel = true;
            decel = false;

        }

        else
        {
            accel = false;
            decel = true;
        }

        if (Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.RightArrow))
        {
            // Turns at 90 × 1.25 = 112.5 degrees per second; holding both keys cancels out.
            transform.Rotate(0, 0, -90 * Time.deltaTime * 1.25f);
        }

        if (Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.LeftArrow))
        {
            transform.Rotate(0, 0, 90 * Time.deltaTime * 1.25f);
        }

        Vector3 speedLimit = GetComponent<Rigidbody>().velocity;
        //max speed
        if (speedLimit.magnitude > 7)
        {
            // Keeps the direction and caps the length: for example, velocity (6, 8, 0) of length
            // 10 becomes (4.2, 5.6, 0).
            GetComponent<Rigidbody>().velocity = GetComponent<Rigidbody>().velocity.normalized * 7; 
        }
    }

    void momentumGain()
    {
        // Below 150 the force gains 30 each half second: from 0 it stops at 150 after five steps,
        // and from 140 it ends at 170.
        if (accelerationForce < 150f)
        {
            gainTimer -= Time.deltaTime;

            if (gainTimer < 0f)
            {
                gainTimer = 0f;
            }

            if (gainTimer == 0f)
            {
                accelerationForce += 30f;
                gainTimer = 0.5f;
            }
        }
    }
    
    void momentumLoss()
    {
        // Drops 50 each half second while above 0: from 200 it reaches 0 in four steps, and from
        // 120 it would end at -30.
        if (accelerationForce > 0f)
        {
            loseTimer -= Time.deltaTime;

            if(loseTimer < 0f)
            {
                loseTimer = 0f;
            }

            if(loseTimer == 0f)
            {
                accelerationForce -= 50f;
                loseTimer = 0.5f;
            }
        }
    }
}
