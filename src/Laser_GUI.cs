/*
 * Draws a laser heat gauge. Each frame the column is set from the turret's laserCount at 0.1 per
 * count, and a Player hull impact flashes the row. YOffset first records the row the previous
 * frame ended with, and impactChange uses it to choose which row to flip to. This class only reads
 * hullGUIImpact and never clears it, and EngineDisplay can copy Yoffset.
 */
using UnityEngine;

public class Laser_GUI : MonoBehaviour
{
    public GameObject Player;

    public float glitchTimer;

    public float Yoffset;

    private GameObject Turret;
    public TurretLaserShoot TargetScript;

    // Use this for initialization
    void Start()
    {
        glitchTimer = 0.3f;

        Yoffset = 0f;

        Turret = GameObject.FindGameObjectWithTag("Turret");
        // The turret is looked up once here, and its laserCount is read every frame after that.
        TargetScript = Turret.GetComponent("TurretLaserShoot") as TurretLaserShoot;
    }

    // Update is called once per frame
    void Update()
    {
        YOffset();
        laserOverheat();
        impactChange();
    }

    void laserOverheat()
    {
        // Counts 0 to 9 map to columns 0 to 0.9 and reset the row to 0. Any other count leaves the
        // offset unchanged.
        if (TargetScript.laserCount == 0)
        {
            GetComponent<Renderer>().material.mainTextureOffset = new Vector2(0f, 0f);
        }
        if (TargetScript.laserCount == 1)
        {
            GetComponent<Renderer>().material.mainTextureOffset = new Vector2(0.1f, 0f);
        }
        if (TargetScript.laserCount == 2)
        {
            GetComponent<Renderer>().material.mainTextureOffset = new Vector2(0.2f, 0f);
        }
        if (TargetScript.laserCount == 3)
        {
            GetComponent<Renderer>().material.mainTextureOffset = new Vector2(0.3f, 0f);
        }
        if (TargetScript.laserCount == 4)
        {
            GetComponent<Renderer>().material.mainTextureOffset = new Vector2(0.4f, 0f);
        }
        if (TargetScript.laserCount == 5)
        {
            GetComponent<Renderer>().material.mainTextureOffset = new Vector2(0.5f, 0f);
        }
        if (TargetScript.laserCount == 6)
        {
            GetComponent<Renderer>().material.mainTextureOffset = new Vector2(0.6f, 0f);
        }
        if (TargetScript.laserCount == 7)
        {
            GetComponent<Renderer>().material.mainTextureOffset = new Vector2(0.7f, 0f);
        }
        if (TargetScript.laserCount == 8)
        {
            GetComponent<Renderer>().material.mainTextureOffset = new Vector2(0.8f, 0f);
        }
        if (TargetScript.laserCount == 9)
        {
            GetComponent<Renderer>().material.mainTextureOffset = new Vector2(0.9f, 0f);
        }
    }

    public void impactChange()
    {
        Player = GameObject.FindGameObjectWithTag("Player");
        Player script = Player.GetComponent("Player") as Player;

        // While the impact flag is set and the countdown is positive, the row is forced to 0.5.
        // When the countdown runs out, the row flips based on the recorded Yoffset: if the
        // previous frame ended on 0.5, it becomes 0. The timer then rearms to 0.3.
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
                if (Yoffset == 0f)
                {
                    GetComponent<Renderer>().material.mainTextureOffset = new Vector2(GetComponent<Renderer>().material.mainTextureOffset.x, 0.5f);
                    glitchTimer = 0.3f;
                }
                else
                {
                    GetComponent<Renderer>().material.mainTextureOffset = new Vector2(GetComponent<Renderer>().material.mainTextureOffset.x, 0f);
                    glitchTimer = 0.3f;
                }
            }
        }
    }

    void YOffset()
    {
        // Runs before laserOverheat and impactChange, so it holds the row the previous frame ended
        // with.
        Yoffset = GetComponent<Renderer>().material.mainTextureOffset.y;
    }
}
