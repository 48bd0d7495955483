using UnityEngine;

public class MineralPickupIcon : MonoBehaviour 
{
	float Timer, xOffset;
	Vector3 goUp = new Vector3 ();
	// Use this for initialization
	void Start () 
	{
		Timer = .4f;
		xOffset = 0;
		goUp.x = 0;
		goUp.y = .1f;
		goUp.z = 0;
	}
	
	// Update is called once per frame
	void Update () 
	{
		//Animate over texture to make mineral pop makes more dramatic effect when 
		//picking on a crystal, instead of sliding from one texture to another
		//so unity skips to second crystal
		
		//Refer to Scroll under script API
		GetComponent<Renderer>().material.mainTextureOffset = new Vector2 (xOffset, 0);
		
		if(Timer > 0)
		{
			Timer -= Time.deltaTime;
		}
		if(Timer < 0)
		{
			Timer = 0;
		}
		
		// Each time the timer runs out the texture steps one frame right and the timer restarts at
		// 0.2 s, so the first frame holds 0.4 s.
		if(Timer == 0) 
		{
			xOffset += .2f;
		   Timer = .2f;
		}
		
		// Rises at 0.2 units per second whatever the frame rate, because the step is scaled by
		// deltaTime.
		transform.Translate (goUp * Time.deltaTime * 2);
		
		// Relies on five 0.2 float additions landing exactly on 1; if the sum drifts, the icon
		// keeps rising and is never destroyed.
		if(xOffset == 1)
		{
			Destroy (gameObject);
		}
		
		
		
	}
}
