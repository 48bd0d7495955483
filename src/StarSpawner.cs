using UnityEngine;

public class StarSpawner : MonoBehaviour {
	public GameObject star1;
	public GameObject star2;
	public GameObject star3;
	public GameObject star4;
	public GameObject star5;
	public GameObject star6;
	public GameObject star7;

	GameObject player;
	public int starCount;
	public int starLimit = 250;

	Vector3 spawnPos;

	void Start () {

		player = GameObject.FindGameObjectWithTag("Player");

		// The loop runs 21 times because the bound is inclusive. These stars count toward
		// starCount like the rest, as starDestroy counts them off.
		for(int i = 0; i <= 20; i++){
			spawnPosSet();
			Instantiate(star1, spawnPos, new Quaternion(0,0,0,0));
			starCount++;
		}
	}

	void Update () {
		// Refills in a single frame until the count exceeds starLimit (251 stars with the default
		// of 250).
		while(starCount <= starLimit){
			spawnStar();
		}

		starDestroy();
	}

	void spawnStar(){
		spawnPosSet();

		// Stars closer than 5 units to the player are not placed, so none appear on top of the
		// ship. A rejected attempt leaves starCount unchanged and the loop in Update retries.
		if(Vector3.Distance(spawnPos, player.transform.position) > 5){
			// The integer Range excludes its maximum, so it yields 1 to 20. Weights: star1 3,
			// star2 to star4 4 each, star5 and star6 2 each, star7 1.
			int spawnID = Random.Range(1,21);

			if(spawnID >= 1 && spawnID < 4){
				Instantiate(star1, spawnPos, new Quaternion(0,0,0,0));
			}
			else if(spawnID >= 4 &&  spawnID < 8){
				Instantiate(star2, spawnPos, new Quaternion(0,0,0,0));
			}
			else if(spawnID >= 8 && spawnID < 12){
				Instantiate(star3, spawnPos, new Quaternion(0,0,0,0));
			}
			else if(spawnID >= 12 && spawnID < 16){
				Instantiate(star4, spawnPos, new Quaternion(0,0,0,0));
			}
			else if(spawnID >= 16 && spawnID < 18){
				Instantiate(star5, spawnPos, new Quaternion(0,0,0,0));
			}
			else if(spawnID >= 18 && spawnID < 20){
				Instantiate(star6, spawnPos, new Quaternion(0,0,0,0));
			}
			else{
				Instantiate(star7, spawnPos, new Quaternion(0,0,0,0));
			}
			starCount++;

		}
		else{
			spawnPosSet();
		}
	}

	void spawnPosSet(){
		// Random box of ±15 units around the player. It lies inside the 25-unit radius used by
		// starDestroy, so new stars are not removed on the frame they appear.
		spawnPos.x = Random.Range(player.transform.position.x - 5 - 10, player.transform.position.x + 5 + 10);
		spawnPos.y = Random.Range(player.transform.position.y - 5 - 10, player.transform.position.y + 5 + 10);
		spawnPos.z = -5;
	}

	void starDestroy(){
		// Only objects tagged Star are culled, so the star prefabs must carry that tag or
		// starCount never decreases.
		GameObject[] stars = GameObject.FindGameObjectsWithTag("Star");
		foreach (GameObject star in stars){
			if (Vector3.Distance(star.transform.position, player.transform.position) > 25) {
				Destroy(star);
				starCount--;
			}
		}
	}
}
