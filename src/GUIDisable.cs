using UnityEngine;

public class GUIDisable : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Held Space hides the engine and pause displays every frame it is down.
		if (Input.GetKey(KeyCode.Space)) {
			EngineToggle engine = (EngineToggle)Camera.main.GetComponent("EngineToggle");
			engine.display = false;
			PauseMenu pause = (PauseMenu)Camera.main.GetComponent("PauseMenu");
			pause.display = false;
		}
	}
}
