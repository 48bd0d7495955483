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
		// If "Volume" was never saved, the music starts at the menu's default of 0.5.
		this.volume = PlayerPrefs.GetFloat("Volume", .5f);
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
