/*
 * Tracks a spawner's health and changes its material texture across three damage stages. On
 * reaching zero it reports to the Level2Controller on the main camera and destroys itself. Each
 * frame it also stores its absolute x and y distance from the object tagged Player.
 */
using UnityEngine;

public class EyeSpawnerHealth : MonoBehaviour 
{

	public float x;
	public float y;
	
	public int health;
	
	public Texture2D Tex1;
	public Texture2D Tex2;
	public Texture2D Tex3;
	
	public Texture2D activeTexture;
	
	GameObject player;

	Transform myTransform;
	
	void Start () 
	{
		player = GameObject.FindGameObjectWithTag("Player");
		myTransform = gameObject.transform;
		
		activeTexture = Tex1;
		
		// Start always sets this value, so the inspector value is ignored and the spawner begins
		// in the Tex1 band.
		health = 150;
	}
	

	void Update () 
	{
		distanceCalc();
	}
	
	public void AddjustCurrentHealth(int adj)
	{
		// A spawner already at zero waits for its deferred Destroy and is counted off only once.
		if(health == 0)
			return;
		health += adj;
		
		// A negative adj is damage. For example, 150 plus -60 gives 90, which falls in the Tex2
		// band (51 to 99). A result of 50 or less shows Tex3.
		if(health > 100)
		{
			activeTexture = Tex1;
			changeTex();
		}
		
		if(health <100 && health > 50)
		{
			activeTexture = Tex2;
			changeTex();
		}
		
		if(health <= 50)
		{
			activeTexture = Tex3;
			changeTex();
		}
		
		// Clamping happens before the zero test, so a hit that overshoots still counts as a kill,
		// and the guard above then blocks any further hits.
		if(health < 0)
			health = 0;
		 
		if(health == 0)
		{
			if(Application.loadedLevelName == "Level1")
			{
				Level2Controller levelController = (Level2Controller)Camera.main.GetComponent("Level2Controller");
				levelController.spawnerCount -=1;
				levelController.objective2WorkAround();
			}
			
			
			
			Destroy(gameObject);
		}
	}
	
	void changeTex()
	{
		GetComponent<Renderer>().material.mainTexture = activeTexture;
	}
	
	void distanceCalc()
	{
		// Both branches produce the absolute difference on each axis: player x of 2 and spawner x
		// of 5 give x = 3.
		if(player.transform.position.x >= myTransform.position.x)
		{
			x = player.transform.position.x - myTransform.position.x;	
		}
		else
		{
			x =  myTransform.position.x - player.transform.position.x;
		}
		
		if(player.transform.position.y >= myTransform.position.y)
		{
			y = player.transform.position.y - myTransform.position.y;	
		}
		else
		{
			y =  myTransform.position.y - player.transform.position.y;
		}
		
	
		
	}
}
