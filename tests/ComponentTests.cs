using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ComponentTests
{
	/// <summary>The leftmost glyph of a character on a line.</summary>
	static GameObject Glyph(char c, float y) => EngineHost.Objects.Where(g => g.name == "Glyph \"" + c + "\"" && g.transform.position.y == y).OrderBy(g => g.transform.position.x).First();

	[Fact]
	public void TheFontDemoLaysOutGlyphsWithNewLinesBackAtTheirStartAndKerning()
	{
		Game.Load("BitmapFontDemo");
		var texts = new[] { "abcdefghijklmnopqrstuvxyz", "ABCDEFGHIJKLMNOPQRSTUVXYZ", "The quick brown fox jumps over the lazy dog", "Lorem ipsum dolor sit amet, consectetuer adipiscing elit.\nNam cursus. Morbi ut mi. Nullam enim leo, egestas id, \ncondimentum at, laoreet mattis, massa. Sed eleifend \nnonummy diam.", "abcdefghijklmnopqrstuvxyz", "ABCDEFGHIJKLMNOPQRSTUVXYZ" };
		// Newlines make no glyph but spaces do, so "The quick brown fox jumps over the lazy dog"
		// counts 43.
		int glyphs = texts.Sum(t => t.Count(c => c != '\n'));
		Assert.Equal(glyphs, EngineHost.Objects.Count(g => g.name.StartsWith("Glyph")));
		Assert.Equal(glyphs, GameObject.Find("Font Demo").GetComponent<SpriteManager>().sprites.Count);

		// The Lorem text starts at x 32 and y 160 in 16x20 glyphs, each centred half a glyph below its
		// line's top; each line starts back at x 32 + 8.
		Assert.Equal(40f, Glyph('L', 800 - 160 - 10).transform.position.x);
		// Each later line is 20 lower (180, 200, 220). N, c and n open them after each \n, and the
		// spaces left before a \n do not shift them.
		Assert.Equal(40f, Glyph('N', 800 - 180 - 10).transform.position.x);
		Assert.Equal(40f, Glyph('c', 800 - 200 - 10).transform.position.x);
		Assert.Equal(40f, Glyph('n', 800 - 220 - 10).transform.position.x);

		// The second font (12x16, advance 10) kerns "Th" by -2: "h", the pair's second, moves 2 left, and "e" with it.
		float y = 800 - 120 - 8;
		Assert.Equal(58f, Glyph('T', y).transform.position.x);
		Assert.Equal(66f, Glyph('h', y).transform.position.x);
		Assert.Equal(76f, Glyph('e', y).transform.position.x);
		Assert.Empty(EngineHost.Errors);
	}

	/// <summary>A small scene of its own: a player, and an object with the given component.</summary>
	static GameObject Scene<T>(Vector3 player, bool body = false) where T : Component, new()
	{
		// The player is created and tagged first and a Rigidbody is added before T, because
		// AddComponent runs Awake at once. Anything T looks up in Awake already exists.
		EngineHost.Reset();
		var target = new GameObject("Player") { tag = "Player" };
		target.transform.position = player;
		var g = new GameObject(typeof(T).Name);
		if (body) g.AddComponent<Rigidbody>();
		g.AddComponent<T>();
		return g;
	}

	[Fact]
	public void EnemyTurnsToFaceThePlayerAndFliesAtIt()
	{
		var enemy = Scene<Enemy>(new Vector3(0, 5, 0));
		EngineHost.Frames(60);
		var toPlayer = GameObject.Find("Player").transform.position - enemy.transform.position;
		// A dot above 0.9 puts forward within about 26 degrees of the line to the player. The
		// distance check needs it to close at least 1 of the 5 starting units.
		Assert.True(Vector3.Dot(enemy.transform.forward, toPlayer.normalized) > 0.9f);
		Assert.True(toPlayer.magnitude < 4);
		Assert.Equal(20, enemy.GetComponent<Enemy>().health);
	}

	[Fact]
	public void ActualPauseMenuPausesOnEscapeWithOneResumeObjectUntilEscapeAgain()
	{
		var menu = Scene<ActualPauseMenu>(Vector3.zero).GetComponent<ActualPauseMenu>();
		menu.Resume = EngineHost.Prefab("Resume");
		// Clones are counted by the "(Clone)" suffix Instantiate appends to the prefab's name.
		int Resumes() => EngineHost.Objects.Count(g => g.name == "Resume(Clone)");
		// Escape is held across four frames. One Resume and a stopped clock afterwards show the
		// menu acts once per press, not once per frame held.
		EngineHost.Press(KeyCode.Escape);
		EngineHost.Frames(4);
		EngineHost.Release(KeyCode.Escape);
		EngineHost.Frames(2);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(1, Resumes());
		Game.Tap(KeyCode.Escape);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(0, Resumes());
	}

	[Fact]
	public void EngineAnimationShowsIdleThenSwapsTheTwoThrustRowsWhileThrusting()
	{
		Game.PlayLevel("Level1");
		var flame = new GameObject("Old Engine");
		flame.AddComponent<Renderer>();
		flame.AddComponent<EngineAnimation>();
		EngineHost.Frame();
		float Row() => flame.GetComponent<Renderer>().material.mainTextureOffset.y;
		Assert.Equal(0.25f, Row());
		Game.Ship.PlayerSpeed = 3;   // above the 0.2 at which the animation falls back to idle
		EngineHost.Press(KeyCode.W);
		var rows = new List<float>();
		for (int i = 0; i < 40; i++) { EngineHost.Frame(); rows.Add(Row()); }
		// Over 40 thrusting frames the idle row 0.25 never shows, and each thrust row appears more
		// than 10 times, so the two alternate rather than one sticking.
		Assert.DoesNotContain(0.25f, rows);
		Assert.True(rows.Count(r => r == 0.75f) > 10 && rows.Count(r => r == 0.5f) > 10);
	}

	[Fact]
	public void RadarCentresItsRingsOnTheCentreMark()
	{
		var radar = Scene<Radar>(Vector3.zero).GetComponent<Radar>();
		radar.radarType = Radar.RadarTypes.Round;
		radar.radarCenterActive = true;
		EngineHost.Frame();
		var rings = EngineHost.ScreenList.Where(i => i.Kind == "Texture").Select(i => i.Rect).ToList();
		Assert.Equal(2, rings.Count);
		// Compares the centres, x + width/2 and y + height/2, as exact tuples, so rings of
		// different sizes pass as long as they share a centre.
		Assert.Equal((rings[1].x + rings[1].width / 2, rings[1].y + rings[1].height / 2), (rings[0].x + rings[0].width / 2, rings[0].y + rings[0].height / 2));
	}

	[Fact]
	public void MainMenuOptionsDrawsItsBoxCentredOnTheScreen()
	{
		EngineHost.Reset();
		new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
		new GameObject("Options").AddComponent<MainMenuOptions>();
		EngineHost.Frame();
		var box = EngineHost.ScreenList.Single(i => i.Kind == "Box").Rect;
		// Centred means 378 + 444/2 = 600 and 234 + 332/2 = 400, the screen's middle.
		Assert.Equal((378f, 234f, 444f, 332f), (box.x, box.y, box.width, box.height));
	}

	[Fact]
	public void JFAIPushesTowardThePlayerAndOnceCloseStaysLockedToIt()
	{
		var jf = Scene<JFAI>(new Vector3(0, 3, 0), body: true);
		var ai = jf.GetComponent<JFAI>();
		EngineHost.Frames(52);
		Assert.True(jf.GetComponent<Rigidbody>().velocity.y > 1);
		// Gives the AI up to 200 more frames to reach the player and set draining. The loop stops
		// at once when it does, and the next assert fails if it never does.
		for (int i = 0; i < 200 && !ai.draining; i++) EngineHost.Frame();
		Assert.True(ai.draining);

		var player = GameObject.Find("Player").transform;
		var offset = jf.transform.position - player.position;
		player.position = player.position + new Vector3(4, 0, 0);
		EngineHost.Frames(2);
		// Precision 1 compares to one decimal place. After the player jumps 4 right, the object
		// must keep the same x offset within two frames.
		Assert.Equal(offset.x, jf.transform.position.x - player.position.x, 1);
	}

	[Fact]
	public void CursorPositionPutsTheObjectAtTheMousePixels()
	{
		var cursor = Scene<CursorPosition>(Vector3.zero);
		EngineHost.MoveMouse(100, 200);
		EngineHost.Frame();
		// The y of 200 pixels comes out as 800 - 200 = 600, the same 800 the font test measures
		// from.
		Assert.Equal(new Vector3(100, 600, 0), cursor.transform.position);
	}

	[Fact]
	public void VectorInfoShowsTheAxesAndTheBodysVelocity()
	{
		var info = Scene<VectorInfo>(Vector3.zero, body: true);
		info.GetComponent<Rigidbody>().velocity = new Vector3(1, 2, 0);
		EngineHost.Frame();
		var v = info.GetComponent<VectorInfo>();
		// Assert.Equal on Vector3 goes through Equals and the tolerant ==, so tiny float error
		// still passes.
		Assert.Equal(Vector3.up, v.Up);
		Assert.Equal(Vector3.left, v.Left);
		Assert.Equal(new Vector3(1, 2, 0), v.Move);
	}

	[Fact]
	public void FlashRemovesItselfAfterAShortTime()
	{
		var flash = Scene<Flash>(Vector3.zero);
		EngineHost.Frame();
		// The implicit bool turns false once the object is destroyed. Flash therefore survives one
		// frame and is gone two frames later.
		Assert.True(flash);
		EngineHost.Frames(2);
		Assert.False(flash);
	}

	[Fact]
	public void ScrapSpawnerKeepsTenPiecesAndRefillsAFreedSlot()
	{
		var player = Scene<ScrapSpawner>(Vector3.zero);
		var spawner = player.GetComponent<ScrapSpawner>();
		spawner.scrap1 = spawner.scrap2 = spawner.scrap3 = spawner.scrap4 = spawner.scrap5 = EngineHost.Prefab("Scrap", "Scrap");
		EngineHost.Frames(15);
		Assert.Equal(10, Game.Count("Scrap"));
		// countReduce destroys no piece here, so the refilled slot shows up as an eleventh Scrap.
		spawner.countReduce();
		EngineHost.Frames(2);
		Assert.Equal(11, Game.Count("Scrap"));
	}

	[Fact]
	public void PlayerStartTakesSavedValuesAndTreatsZeroAsUnset()
	{
		Game.Load("Level1", saved: () =>
		{
			PlayerPrefs.SetFloat("PlayerHealth", 40);
			PlayerPrefs.SetFloat("Shields", 0);
			PlayerPrefs.SetInt("Minerals", 7);
			PlayerPrefs.SetInt("ShieldsOn", 1);
			PlayerPrefs.SetFloat("ShieldRecharge", 0.3f);
		});
		var ship = Game.Ship;
		Assert.Equal(40f, ship.PlayerHealth);
		// Shields was saved as 0, which counts as unset, so the ship keeps 100.
		Assert.Equal(100f, ship.shields);
		Assert.Equal(7, ship.minerals);
		Assert.True(ship.shieldOn);
		Assert.Equal(0.3f, ship.shieldRechargeVar);
		// ShieldDecay was never saved, yet reads 0.6 after loading, so starting the level writes
		// it to the prefs.
		Assert.Equal(0.6f, PlayerPrefs.GetFloat("ShieldDecay"));
	}

	[Fact]
	public void EngineAndShieldKeysActOnReleaseAndOnlyWhileTimeRuns()
	{
		Game.Load("Level1");
		var ship = Game.Ship;
		EngineHost.Press(KeyCode.E);
		EngineHost.Frame();
		Assert.True(ship.engine);
		EngineHost.Release(KeyCode.E);
		EngineHost.Frame();
		Assert.True(ship.engine);   // the opening message holds time at 0
		Game.Tap(KeyCode.Q);
		Assert.False(ship.shieldOn);

		// Pages past the opening message so time runs. From here a held Q changes nothing until it
		// is released.
		Game.PageIntro(5);
		EngineHost.Press(KeyCode.Q);
		EngineHost.Frame();
		Assert.False(ship.shieldOn);
		EngineHost.Release(KeyCode.Q);
		EngineHost.Frame();
		Assert.True(ship.shieldOn);
		Game.Tap(KeyCode.E);
		Assert.False(ship.engine);
		Assert.False(ship.shieldOn);   // no shield without the engine
	}

	[Fact]
	public void AFontLeavesOutACharacterItDoesNotDefine()
	{
		var font = new BitmapFont("<font><glyphs><glyph code=\"61\" origin=\"0,0\" size=\"8x8\" aw=\"8\"/></glyphs></font>", 0, 0);
		var sprites = font.GetSprites("aba", 0, 0);
		// With one glyph of advance 8, "aba" yields sprites at 0 and 8. The undefined b adds
		// neither a sprite nor any advance.
		Assert.Equal(new[] { 0f, 8f }, sprites.Select(s => s.x));
	}
}
