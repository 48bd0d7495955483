/*
 * Pauses and resumes the game on Escape by flipping a flag and Time.timeScale, then each frame
 * keeps exactly one Resume menu object at the player's x and y while paused and destroys it once
 * unpaused. Update reads input before computing the position and spawning, so the object appears
 * in the same frame Escape is pressed.
 */
using System;
using UnityEngine;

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
	private GameObject resumeObject;

	private void Start()
	{
		this.player = GameObject.FindGameObjectWithTag("Player");
		// Sets menuRot to the identity rotation (w = 1), so spawned menu objects are unrotated.
		this.menuRot.x = 0f;
		this.menuRot.y = 0f;
		this.menuRot.z = 0f;
		this.menuRot.w = 1f;
	}

	private void Update()
	{
		this.detectInput();
		this.getPosition();
		this.spawnMenuObjects();
	}

	private void detectInput()
	{
		// Each press of Escape pauses the game, or unpauses it when it is paused.
		if (Input.GetKeyDown(KeyCode.Escape) && !this.paused)
		{
			this.paused = true;
			// Update keeps running with timeScale 0, so Escape is still read to unpause.
			Time.timeScale = 0f;
		}
		else if (Input.GetKeyDown(KeyCode.Escape))
		{
			this.paused = false;
			Time.timeScale = 1f;
		}
	}

	private void getPosition()
	{
		this.spawnPos.x = this.player.transform.position.x;
		this.spawnPos.y = this.player.transform.position.y;
		// Fixed z of -5 rather than the player's own z.
		this.spawnPos.z = -5f;
	}

	private void spawnMenuObjects()
	{
		// One Resume object a pause, removed when the game goes on.
		if (this.paused && this.resumeObject == null)
		{
			this.resumeObject = (GameObject)UnityEngine.Object.Instantiate(this.Resume, this.spawnPos, this.menuRot);
		}
		else if (!this.paused && this.resumeObject != null)
		{
			// Unity's == null reports a destroyed object as null, so the next pause spawns a fresh
			// Resume object.
			UnityEngine.Object.Destroy(this.resumeObject);
		}
	}
}
