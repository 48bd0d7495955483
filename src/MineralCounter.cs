using UnityEngine;

public class MineralCounter : MonoBehaviour 
{
	
	public Texture2D minerals;
	GUIStyle style;
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	void OnGUI()
	{
		//Create a Picture!
		GUI.Box(new Rect((Screen.width/2), (Screen.height/8), 41, 5), minerals);
	}
}
