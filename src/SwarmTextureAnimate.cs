/*
 * Cycles a swarm enemy's material texture through a twelve-frame idle loop and a twelve-frame
 * attack sequence. Update applies the current activeTexture first and only then picks the next
 * one, so each change appears on the following frame. While the object tagged Player is within 1
 * unit and canAttack is true, the attack sequence runs. That sequence plays the attack clip
 * partway through and ends by clearing canAttack, and AttackAnimationLimitTimer sets it again
 * after about half a second. At all other times the idle loop runs.
 */
using UnityEngine;

public class SwarmTextureAnimate : MonoBehaviour 
{
	public Texture2D activeTexture;
	
	public Texture2D Tex1;
	public Texture2D Tex2;
	public Texture2D Tex3;
	public Texture2D Tex4;
	public Texture2D Tex5;
	public Texture2D Tex6;
	public Texture2D Tex7;
	public Texture2D Tex8;
	public Texture2D Tex9;
	public Texture2D Tex10;
	public Texture2D Tex11;
	public Texture2D Tex12;
	
	public Texture2D attackTex1;
	public Texture2D attackTex2;
	public Texture2D attackTex3;
	public Texture2D attackTex4;
	public Texture2D attackTex5;
	public Texture2D attackTex6;
	public Texture2D attackTex7;
	public Texture2D attackTex8;
	public Texture2D attackTex9;
	public Texture2D attackTex10;
	public Texture2D attackTex11;
	public Texture2D attackTex12;
	
	/// <summary>
	/// Timer paces the idle frames and timer paces the attack frames; the two names differ only in
	/// letter case.
	/// </summary>
	public float Timer;
	public float timer;
	
	//timer between attacks
	public float timerAlt;
	
	public bool Forwards;
	public bool Backwards;
	
	public bool attacking;
	public bool canAttack;
	
	GameObject player;
	public float playerDistance;
	
	public AudioClip attack;
	
	
	void Start () 
	{
		Timer = 0.025f;
		timer = 0.025f;
		timerAlt = 0.5f;
		
		activeTexture = Tex1;
		
		Forwards = true;
		Backwards = false;
		canAttack = true;
		
		player = GameObject.FindGameObjectWithTag("Player");
	}
	

	void Update () 
	{
		GetComponent<Renderer>().material.mainTexture = activeTexture;
		
		distanceCalculate();
		AttackAnimationLimitTimer();
		
		// If the player leaves range mid-attack, textureChange receives an attack texture and
		// restarts the idle loop at Tex1.
		if(playerDistance < 1 && canAttack)
		{
			attackTextureAnimate();
		}
		else
		{
			textureChange();
		}
	}
	
	void textureChange()
	{
		Timer -= Time.deltaTime;
			
			if(Timer < 0.0f)
			{
				Timer = 0.0f;
			}
			
			// Any texture outside the idle set, such as an attack frame, restarts the loop at
			// Tex1.
			if(activeTexture != Tex1 && activeTexture != Tex2 && activeTexture != Tex3 && activeTexture != Tex4
				&& activeTexture != Tex5 && activeTexture != Tex6 && activeTexture != Tex7 && activeTexture != Tex8
					&& activeTexture != Tex9 && activeTexture != Tex10 && activeTexture != Tex11 && activeTexture != Tex12)
			{
				activeTexture = Tex1;
			}
			
			//start to end
			if(activeTexture == Tex1 && Timer == 0.0f)
			{
				if(Forwards)
				{
					activeTexture = Tex2;
					Timer = 0.05f;
				}
				else
				{
					// Reaching Tex1 while going backwards switches the direction back to forwards.
					Backwards = false;
					Forwards = true;
					activeTexture = Tex2;
					Timer = 0.05f;
				}
			}

			
			if(activeTexture == Tex2 && Timer == 0.0f)
			{
				if(Forwards)
				{
					activeTexture = Tex3;
					Timer = 0.025f;
				}
				else
				{
					activeTexture = Tex1;
					Timer = 0.025f;
				}
			}
			
			
			if(activeTexture == Tex3 && Timer == 0.0f)
			{
				if(Forwards)
				{
					activeTexture = Tex4;
					Timer = 0.025f;
				}
				else
				{
					activeTexture = Tex2;
					Timer = 0.025f;
				}
			}
			
			
			if(activeTexture == Tex4 && Timer == 0.0f)
			{
				if(Forwards)
				{
					activeTexture = Tex5;
					Timer = 0.025f;
				}
				else
				{
					activeTexture = Tex3;
					Timer = 0.025f;
				}
			}
			
			
			if(activeTexture == Tex5 && Timer == 0.0f)
			{
				if(Forwards)
				{
					activeTexture = Tex6;
					Timer = 0.025f;
				}
				else
				{
					activeTexture = Tex4;
						Timer = 0.025f;
				}
			}
			
			
			if(activeTexture == Tex6 && Timer == 0.0f)
			{
				if(Forwards)
				{
					activeTexture = Tex7;
					Timer = 0.025f;
				}
				else
				{
					activeTexture = Tex5;
					Timer = 0.025f;
				}
			}
			
			
			if(activeTexture == Tex7 && Timer == 0.0f)
			{
				if(Forwards)
				{
					activeTexture = Tex8;
					Timer = 0.025f;
				}
				else
				{
					activeTexture = Tex6;
					Timer = 0.025f;
				}
			}
			
			
			if(activeTexture == Tex8 && Timer == 0.0f)
			{
				if(Forwards)
				{
					activeTexture = Tex9;
					Timer = 0.025f;
				}
				else
				{
					activeTexture = Tex7;
					Timer = 0.025f;
				}
			}
			
			
			if(activeTexture == Tex9 && Timer == 0.0f)
			{
				if(Forwards)
				{
					activeTexture = Tex10;
					Timer = 0.025f;
				}
				else
				{
					activeTexture = Tex8;
					Timer = 0.025f;
				}
			}
			
			
			if(activeTexture == Tex10 && Timer == 0.0f)
			{
				if(Forwards)
				{
					activeTexture = Tex11;
					Timer = 0.025f;
				}
				else
				{
					activeTexture = Tex9;
					Timer = 0.025f;
				}
			}
			
			
			if(activeTexture == Tex11 && Timer == 0.0f)
			{
				if(Forwards)
				{
					activeTexture = Tex12;
					Timer = 0.025f;
				}
				else
				{
					activeTexture = Tex10;
					Timer = 0.025f;
				}
			}
			
			
			if(activeTexture == Tex12 && Timer == 0.0f)
			{
				if(Forwards)
				{
					activeTexture = Tex1;
					Timer = 0.025f;
				}
				else
				{
					// Going backwards, Tex12 steps to Tex7.
					activeTexture = Tex7;
					Timer = 0.025f;
				}
			}
	}
	
	void AttackingCheck()
	{
		// Copies the attacking flag from the SwarmAI on the same object and plays the attack
		// sequence while it is set. Here only the final attack step clears it.
		SwarmAI tempScript = (SwarmAI)GetComponent("SwarmAI");
		if(tempScript.attacking)
		{
			attacking = true;
		}
		
		if(attacking == true)
		{
			attackTextureAnimate();
		}
	}
	
	void distanceCalculate()
	{
		playerDistance = Vector3.Distance(player.transform.position, transform.position);
	
	}
	
	void attackTextureAnimate()
	{
		// The timer counts down only while positive, so it stops at 0 until a step rearms it.
		if(timer > 0.0f)
		{
			timer -= Time.deltaTime;
		}
		
		if(timer < 0.0f)
		{
			timer = 0.0f;
		}

		
		// Entry from an idle frame starts at attackTex1. If timer is already 0, as it is after the
		// cooldown, the same call moves straight on to attackTex2.
		if(activeTexture != attackTex1 && activeTexture != attackTex2 && activeTexture != attackTex3 && activeTexture != attackTex4
					&& activeTexture != attackTex5 && activeTexture != attackTex6 && activeTexture != attackTex7 && activeTexture != attackTex8
					&& activeTexture != attackTex9 && activeTexture != attackTex10 && activeTexture != attackTex11 && activeTexture != attackTex12)
			{
				activeTexture = attackTex1;
			}

		if(activeTexture == attackTex1 && timer == 0.0f)
		{
			activeTexture = attackTex2;
			timer = 0.025f;
		}

		
		if(activeTexture == attackTex2 && timer == 0.0f)
		{
			activeTexture = attackTex3;
			timer = 0.025f;
		}
		
		
		if(activeTexture == attackTex3 && timer == 0.0f)
		{
			activeTexture = attackTex4;
			timer = 0.025f;
		}
		
		
		if(activeTexture == attackTex4  && timer == 0.0f)
		{
			activeTexture = attackTex5;
			timer = 0.025f;
		}
		
		
		if(activeTexture == attackTex5 && timer == 0.0f)
		{
			activeTexture = attackTex6;
				timer = 0.025f;
		}
		
		
		if(activeTexture == attackTex6 && timer == 0.0f)
		{
			activeTexture = attackTex7;
			timer = 0.025f;
		}
		
		
		if(activeTexture == attackTex7 && timer == 0.0f)
		{
			activeTexture = attackTex8;
			timer = 0.025f;
		}
		
		
		if(activeTexture == attackTex8 && timer == 0.0f)
		{
			activeTexture = attackTex9;
			// The clip plays once per sequence, on the step into attackTex9.
			GetComponent<AudioSource>().PlayOneShot(attack);
			timer = 0.025f;
		}
		
		
		if(activeTexture == attackTex9 && timer == 0.0f)
		{
			activeTexture = attackTex10;
			timer = 0.025f;
		}
		
		
		if(activeTexture == attackTex10 && timer == 0.0f)
		{
			activeTexture = attackTex11;
			timer = 0.025f;
		}
		
		
		if(activeTexture == attackTex11 && timer == 0.0f)
		{
			activeTexture = attackTex12;
			timer = 0.025f;
		}
		
		
		if(activeTexture == attackTex12 && timer == 0.0f)
		{
			// The sequence ends here: the cooldown starts, and idle resumes from Tex10 rather than
			// Tex1.
			canAttack = false;
			activeTexture = Tex10;
			attacking = false;
			timer = 0.025f;
		}
	}
	
	/// <summary>
	/// During the cooldown, timerAlt falls from 0.5. The final attack step left timer at 0.025, and
	/// only the idle Timer runs meanwhile, so canAttack cannot return until timerAlt drops below 0.
	/// At that point timer is zeroed, and in the same call canAttack is set and timerAlt rearmed.
	/// At 60 fps this takes about 30 frames.
	/// </summary>
	void AttackAnimationLimitTimer()
	{
		if(!canAttack)
		{
		
			if(timerAlt > 0)
			{
				timerAlt -= Time.deltaTime;
			}
			
			if(timerAlt < 0)
			{
				timer = 0.0f;
			}
			
			if(timer == 0)
			{
				timerAlt = 0.5f;
				canAttack = true;
			}
		}
	}
}
