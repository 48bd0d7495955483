/*
 * Drives the main menu, the load screens and the game-over screen. Menu entries are clicked
 * through Game.ClickOn on their tagged objects, and each fact checks the loaded scene,
 * PlayerPrefs, sounds, camera position or drawn GUI items.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void PlayResetsTheRunAndLoadsTheFirstLoadScreenWithABlip()
	{
		Game.Load("MainMenu");
		// These values are set after loading, so Play itself has to reset them.
		PlayerPrefs.SetInt("Minerals", 40);
		PlayerPrefs.SetFloat("PlayerHealth", 20);
		PlayerPrefs.SetInt("LaserDam", -25);

		// ClickOn projects the object's world position to the screen and flips y for GUI
		// coordinates.
		Game.ClickOn(GameObject.FindGameObjectWithTag("Play"));

		Assert.Contains("Play: MenuObject.blip", EngineHost.Sounds);
		Assert.Equal("LoadScreen1", Application.loadedLevelName);
		Assert.Equal(0, PlayerPrefs.GetInt("Minerals"));
		Assert.Equal(100f, PlayerPrefs.GetFloat("PlayerHealth"));
		Assert.Equal(0, PlayerPrefs.GetInt("LaserDam"));
		Assert.Equal(1, PlayerPrefs.GetInt("TUT"));
		Assert.Equal(0.6f, PlayerPrefs.GetFloat("ShieldDecay"));
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void ExitQuits()
	{
		Game.Load("MainMenu");
		Game.ClickOn(GameObject.FindGameObjectWithTag("Exit"));
		Assert.True(EngineHost.QuitRequested);
	}

	[Fact]
	public void OptionsApplySavesTheVolumeAndResolutionAndBackKeepsTheSavedVolume()
	{
		Game.Load("MainMenu");
		Assert.Equal(0.5f, Camera.main.GetComponent<AudioSource>().volume);   // the music, with no volume saved yet
		var options = GameObject.FindGameObjectWithTag("Options");
		Game.ClickOn(options);
		// Opening Options moves the camera to x = 9, and Apply or Back moves it back to 0.
		Assert.Equal(9f, Camera.main.transform.position.x);
		Assert.True(Game.Shown("MenuOptions.background"));

		// A click three quarters of the way along the slider gives a volume of 0.75.
		Game.Click(746, 360);   // the volume slider, three quarters along
		Game.Click(782, 322);   // next resolution
		Game.Click(468, 526);   // Apply
		Assert.Contains("Options: MenuOptions.blip", EngineHost.Sounds);
		Assert.Equal(0.75f, PlayerPrefs.GetFloat("Volume"), 3);
		Assert.Equal(0.75f, AudioListener.volume, 3);
		Assert.Equal((1280, 720), (Screen.width, Screen.height));
		Assert.Equal(0f, Camera.main.transform.position.x);

		Game.ClickOn(options);
		// These clicks are computed from the new 1280x720 size: (670, 324) is on the slider and
		// (780.8, 471.6) is Back, which keeps the saved 0.75.
		Game.Click(Screen.width * 0.5f + 30, Screen.height * 0.45f);   // the slider again, lower
		Game.Click(Screen.width * 0.61f, Screen.height * 0.655f);      // Back
		Assert.Equal(0.75f, PlayerPrefs.GetFloat("Volume"), 3);
		Assert.False(options.GetComponent<MenuOptions>().options);
		Assert.Equal(0f, Camera.main.transform.position.x);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void ControlsShowTheHelpAndItsBackButtonReturnsTheView()
	{
		Game.Load("MainMenu");
		Game.ClickOn(GameObject.FindGameObjectWithTag("Controls"));
		Assert.Equal(9f, Camera.main.transform.position.x);
		Assert.True(Game.Shown("Left Mouse to Shoot"));

		// This click hits the help's back button; after a click elsewhere, the help text is no
		// longer drawn.
		Game.Click(920, 552);
		Assert.Equal(0f, Camera.main.transform.position.x);
		Game.Click(1, 1);
		Assert.False(Game.Shown("Movement"));
	}

	[Theory]
	[InlineData("LoadScreen1", "Level2")]
	[InlineData("LoadScreen2", "Level1")]
	[InlineData("LoadScreen3", "Level3")]
	[InlineData("DemoEnd", "MainMenu")]
	public void EnterLeadsFromALoadScreenToTheNextScene(string screen, string next)
	{
		Game.Load(screen);
		// Every load screen and the demo end draw the same six lines of story text.
		var story = EngineHost.ScreenList.Where(i => i.Kind == "GUIText").Select(i => i.Content).ToList();
		Assert.Equal(6, story.Count);
		Assert.Equal("The year is 2106, Humanity has colonised", story[0]);

		Game.Tap(KeyCode.Return);
		Assert.Equal(next, Application.loadedLevelName);
	}

	[Fact]
	public void GameOverQuitReturnsToTheMainMenu()
	{
		Game.Load("GameOverTemp");
		Assert.True(Game.Shown("EndGameTemp.GameOver"));
		EngineHost.MoveMouse(600, 270);
		EngineHost.Frame();
		// The cursor image is drawn with its lower-right corner at the mouse position.
		var cursor = Game.Drawn("EndGameTemp.cursor").Single().Rect;   // its lower right corner under the mouse
		Assert.Equal((600f, 270f), (cursor.x + cursor.width, cursor.y + cursor.height));
		Game.Click(626, 516);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}
}
