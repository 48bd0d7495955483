using UnityEngine;

/// <summary>
/// Plays looping menu music at the saved volume.
/// </summary>
public class MainMenuAudio : MonoBehaviour
{
	private AudioSource MenuSoundSource;
	public AudioClip music;
	private float volume;

	private void Start()
	{
		// If "Volume" was never saved, GetFloat returns 0, so the music starts muted.
		this.volume = PlayerPrefs.GetFloat("Volume");
		this.playMenuMusic();
	}

	private void Update()
	{
	}

	private void playMenuMusic()
	{
		this.MenuSoundSource = base.gameObject.AddComponent<AudioSource>();
		this.MenuSoundSource.volume = this.volume;
		this.MenuSoundSource.loop = true;
		this.MenuSoundSource.clip = this.music;
		this.MenuSoundSource.Play();
	}
}
