using UnityEngine;

/// <summary>
/// Plays a five-frame sprite strip by sliding the texture offset 0.2 every 0.05 seconds.
/// </summary>
public class LaserImpact : MonoBehaviour {
	private float timer;
	private float xOffset;
	// Use this for initialization
	void Start () {
		timer = 0.05f;
		xOffset = 0f; 

	}
	
	// Update is called once per frame
	void Update () {

		GetComponent<Renderer>().material.mainTextureOffset = new Vector2 (xOffset, GetComponent<Renderer>().material.mainTextureOffset.y);
		
		//probably a whole lot cleaner way to do this but it works :D
		if (timer < 0) {
			timer = 0;}
		if (timer >0) {
			timer -= Time.deltaTime;
		} 
		if (timer == 0) 
		{
			xOffset += 0.2f;
			timer = 0.05f;
		}
		// Five steps of 0.2 are compared for exact equality with 1; the object is destroyed only
		// if the float sum reaches that value.
		if(xOffset == 1f)
		{
			Destroy(this.gameObject);
		}
	
	}
}
