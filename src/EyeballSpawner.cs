/*
 * Spawns one EyeEnemy every five seconds, at a point fixed in Start (1.5 left of and 1.3 below the
 * spawner, at z -4.5), until ten have been made.
 */
using UnityEngine;

public class EyeballSpawner : MonoBehaviour 
{
	public GameObject EyeEnemy;
	
	public int EyeEnemyCount;
	
	float timer;
	
	Vector3 spawnPos;
	
	void Start () 
	{
		EyeEnemyCount = 0;				
		timer = 5.0f;

		spawnPos.x = transform.position.x - 1.5f;
		spawnPos.y = transform.position.y - 1.3f;
		spawnPos.z = -4.5f;
	}
	

	void Update () 
	{
		timerCountdown();
	}
	
	void timerCountdown()
	{
		if(EyeEnemyCount < 10)
		{
			timer -= Time.deltaTime;
			
			// Clamping to zero lets the equality test below fire even when deltaTime overshoots.
			if(timer < 0.0f)
			{
				timer = 0.0f;
			}
			
			if(timer == 0.0f)
			{				
				Instantiate(EyeEnemy, spawnPos, transform.rotation);
				EyeEnemyCount+=1;
				timer = 5.0f;
			}
			
		}
	}
}
