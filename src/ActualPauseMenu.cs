using System;
using UnityEngine;

/// <summary>
/// Pauses with Escape and spawns the Resume object at the player's x and y.
/// </summary>
public class ActualPauseMenu : MonoBehaviour
{
	public GameObject Resume;
	public GameObject Options;
	public GameObject Controls;
	public GameObject Quit;
	public GameObject player;
	private Vector3 spawnPos;
	private bool paused;
	private Quaternion menuRot;

	private void Start()
	{
		this.player = GameObject.FindGameObjectWithTag("Player");
		this.menuRot.x = 0f;
		this.menuRot.y = 0f;
		this.menuRot.z = 0f;
	}

	private void Update()
	{
		this.detectInput();
		this.getPosition();
		this.spawnMenuObjects();
	}

	private void detectInput()
	{
		// Escape pauses only on a frame when the game is not already paused; any other frame
		// unpauses. So while Escape is held, the state flips every frame.
		if (Input.GetKey(KeyCode.Escape) && !this.paused)
		{
			this.paused = true;
			Time.timeScale = 0f;
		}
		else
		{
			this.paused = false;
			Time.timeScale = 1f;
		}
	}

	private void getPosition()
	{
		this.spawnPos.x = this.player.transform.position.x;
		this.spawnPos.y = this.player.transform.position.y;
		this.spawnPos.z = -5f;
	}

	private void spawnMenuObjects()
	{
		if (this.paused)
		{
			// Runs every paused frame, so a new Resume object is spawned each time.
			UnityEngine.Object.Instantiate(this.Resume, this.spawnPos, this.menuRot);
		}
	}
}
