using UnityEngine;

public class Flash : MonoBehaviour {
	private float timer;
	// Use this for initialization
	void Start () {
		timer = 0.035f;
	}
	
	// Update is called once per frame
	void Update () {
		// Clamped to exactly zero so the equality test below can fire once the countdown passes
		// zero.
		if (timer < 0) {
			timer = 0;}
		if (timer >0) {
			timer -= Time.deltaTime;
		}

		if(timer == 0){
			Destroy(this.gameObject);
		}
	
	}
}
