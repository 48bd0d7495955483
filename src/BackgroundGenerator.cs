/*
 * MonoBehaviour whose Start and Update do nothing.
 */
using UnityEngine;

public class BackgroundGenerator : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}
}
