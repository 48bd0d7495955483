/*
 * Each fact starts a scene through Game.Load or Game.PlayLevel, drives keys, clicks and frames
 * through EngineHost, then checks component fields, tagged object counts, drawn GUI items, sounds
 * and PlayerPrefs. Engine state is global: Game.Load resets it at the start of every fact, and the
 * assembly-wide setting in Game.cs keeps the facts from running in parallel. Order matters inside
 * a fact, because an open message keeps Time.timeScale at 0 until Enter pages past its last page.
 * The Shoot and NextLaserDamage helpers are shared by several facts.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests
{
	[Fact]
	public void TutorialPagesTheIntroThenUpgradePagesThenTheWarningAndFiveChasingWarpPoints()
	{
		// Game.Load runs only one frame, so the opening message is already on screen and time is
		// frozen.
		Game.Load("Level2");
		Assert.Equal(0f, Time.timeScale);
		Assert.StartsWith("MAMA: Hello and welcome", Game.Text);
		// Four Enters still leave time frozen; only the fifth, below, closes the message and
		// restores a timeScale of 1.
		Game.PageIntro(4);
		Assert.Equal(0f, Time.timeScale);
		Game.Tap(KeyCode.Return);
		Assert.Equal(1f, Time.timeScale);
		Assert.Null(Game.Text);

		var mineral = Game.Ship.rare_asteroid.GetComponent<RareAsteroid>().jesusChristMarie1;
		// Each mineral is spawned on the ship itself, so it is picked up without any flying; the
		// two frames let the pickups register.
		for (int i = 0; i < 25; i++) Game.SpawnOnShip(mineral);
		EngineHost.Frames(2);
		Assert.True(Game.Ship.minerals >= 25);
		Assert.Equal(0f, Time.timeScale);
		Assert.StartsWith("MAMA: The minerals you collected", Game.Text);
		Game.PageIntro(3);
		Assert.Equal(1f, Time.timeScale);

		// Tab opens the upgrade menu and Tab again closes it; the extra frame afterwards lets the
		// warning message appear.
		Game.Tap(KeyCode.Tab);
		Game.Click(434, 309);   // laser upgrade
		Game.Tap(KeyCode.Tab);
		EngineHost.Frame();
		Assert.StartsWith("MAMA: WARNING!", Game.Text);
		// Raw EngineHost calls give exactly one frame after Enter, where Game.Tap would give two,
		// so the five chasing warp points must already exist after that one frame.
		EngineHost.Tap(KeyCode.Return);
		EngineHost.Frame();
		Assert.Equal(5, GameObject.FindGameObjectsWithTag("WarpPoint").Count(g => g.GetComponent<WarpPointChase>() != null));
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void FlightThrustsAlongUpTurnsWithAAndDAndSwitchesEngineAndShield()
	{
		Game.PlayLevel("Level2");
		var ship = Game.Ship;
		var t = Game.Player.transform;
		var start = t.position;
		// Holding W for 50 frames must move the ship along its up axis, +y, while x stays equal to
		// two decimal places.
		EngineHost.Press(KeyCode.W);
		EngineHost.Frames(50);
		EngineHost.Release(KeyCode.W);
		Assert.True(t.position.y - start.y > 0.5f);
		Assert.Equal(start.x, t.position.x, 2);

		// Ten frames of D give 22.5 degrees, so each held frame turns 2.25; twenty frames of A
		// then turn back 45, from 22.5 to -22.5, which eulerAngles reports as 337.5.
		EngineHost.Press(KeyCode.D);
		EngineHost.Frames(10);
		EngineHost.Release(KeyCode.D);
		EngineHost.Frame();
		Assert.Equal(22.5f, t.eulerAngles.z, 1);
		// A positive z angle shows on screen as a turn to the right, because the screen's right is
		// the world's -x, as the turret fact also shows.
		Assert.True(Camera.main.WorldToScreenPoint(t.position + t.up).x > Camera.main.WorldToScreenPoint(t.position).x);   // the nose turns to the screen's right
		EngineHost.Press(KeyCode.A);
		EngineHost.Frames(20);
		EngineHost.Release(KeyCode.A);
		EngineHost.Frame();
		Assert.Equal(337.5f, t.eulerAngles.z, 1);

		// E toggles the engine; each Game.Tap steps two frames.
		Game.Tap(KeyCode.E);
		Assert.False(ship.engine);
		Game.Tap(KeyCode.E);
		Assert.True(ship.engine);

		Game.Tap(KeyCode.Q);
		Assert.True(ship.shieldOn);
		Assert.Contains("Player: PlayerSoundController.shieldsUp", EngineHost.Sounds);
		// Fifty frames with the shield up cost 10 × 0.6 = 6 points and fifty with it down restore
		// 10 × 0.1 = 1, both compared at whole-number precision; the hull stays at 100 throughout.
		float full = ship.shields;
		EngineHost.Frames(50);
		Assert.Equal(full - 10 * 0.6f, ship.shields, 0);
		Game.Tap(KeyCode.Q);
		Assert.False(ship.shieldOn);
		float low = ship.shields;
		EngineHost.Frames(50);
		Assert.Equal(low + 10 * 0.1f, ship.shields, 0);
		Assert.Equal(100f, ship.PlayerHealth);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void TurretFacesTheMouseFiresOnClickAndLocksAfterNineShotsUntilItCools()
	{
		Game.PlayLevel("Level2");
		var turret = Game.Turret;
		// Screen point (900, 400) lies right of the ship, so the turret turns to 90 degrees to
		// face it.
		EngineHost.MoveMouse(900, 400);
		EngineHost.Frame();
		Assert.Equal(90f, turret.transform.eulerAngles.z, 1);   // its up points at the screen's right, the world's -x

		Game.Click(900, 400);
		Assert.Equal(1, turret.laserCount);
		Assert.Contains("Player: PlayerSoundController.laser", EngineHost.Sounds);
		Assert.Equal(1, Game.Count("Laser"));
		// Eight more clicks bring the count to nine, which sets the overheated flag.
		for (int i = 0; i < 8; i++) Game.Click(900, 400);
		Assert.Equal(9, turret.laserCount);
		Assert.True(turret.overheated);

		// A tenth click while overheated fires nothing, and the count stays at 9.
		Game.Click(900, 400);
		Assert.Equal(9, turret.laserCount);
		// The lock outlasts 120 frames but clears within 130; thirty frames later the heat has
		// begun to fall.
		EngineHost.Frames(120);
		Assert.True(turret.overheated);
		EngineHost.Frames(10);
		Assert.False(turret.overheated);
		EngineHost.Frames(30);
		Assert.True(turret.laserCount < 9);
	}

	[Fact]
	public void LasersBreakAsteroidsARareOneDropsMineralsAndFlyingIntoOneAddsIt()
	{
		Game.PlayLevel("Level2");
		var ship = Game.Ship;
		// The rock sits 2 units above the ship, toward the screen's top, where a click at (600,
		// 100) aims the turret.
		var rock = Game.Spawn(ship.astroid, ship.transform.position + new Vector3(0, 2, 0));
		int fragments = Game.Count("Fragment");
		Game.Click(600, 100);
		EngineHost.Frames(20);
		// Assert.False relies on Unity's bool conversion, which is false once the object has been
		// destroyed.
		Assert.False(rock);
		Assert.Equal(fragments + 3, Game.Count("Fragment"));

		// Two units toward -x is the screen's right, the same direction as the click at (900,
		// 400).
		var rare = Game.Spawn(ship.rare_asteroid, ship.transform.position + new Vector3(-2, 0, 0));
		Game.Click(900, 400);
		EngineHost.Frames(20);
		Assert.False(rare);
		Assert.Equal(3, Game.Count("RareFrag"));
		// A rare asteroid breaks into exactly three fragments, but the number of minerals it drops
		// may be anywhere from one to four.
		Assert.InRange(Game.Count("Mineral"), 1, 4);

		int minerals = ship.minerals;
		var mineral = GameObject.FindGameObjectWithTag("Mineral");
		// Moving a mineral onto the ship collects it: the count rises by one and the mineral is
		// destroyed.
		mineral.transform.position = ship.transform.position;
		EngineHost.Frames(2);
		Assert.Equal(minerals + 1, ship.minerals);
		Assert.False(mineral);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void StrikesCostHullOrShieldScrapRepairsAndNoHullEndsTheGame()
	{
		Game.PlayLevel("Level1");
		var ship = Game.Ship;
		// An unshielded hit from a large asteroid costs 30 hull, from 100 to 70, and switches the
		// hull and engine GUI to their damaged images.
		Game.SpawnOnShip(ship.astroid);
		EngineHost.Frame();
		Assert.Equal(70f, ship.PlayerHealth);
		Assert.True(Game.Shown("HullGUI2.HullDamaged70"));
		Assert.True(Game.Shown("EngineToggle.EngineOnGlitched"));

		// With the shield raised, a small asteroid costs 10 shield points and no hull.
		Game.Tap(KeyCode.Q);
		float shields = ship.shields;
		Game.SpawnOnShip(ship.small_asteroid);
		EngineHost.Frame();
		Assert.Equal(70f, ship.PlayerHealth);
		Assert.Equal(shields - 10, ship.shields, 0);
		Game.Tap(KeyCode.Q);

		// Scrap repairs 10 hull, from 70 to 80.
		Game.SpawnOnShip(Game.Player.GetComponent<ScrapSpawner>().scrap1);
		EngineHost.Frame();
		Assert.Equal(80f, ship.PlayerHealth);

		// Three more large strikes at 30 each would take 90 from the 80 left, so the hull runs out
		// and the game-over scene loads.
		for (int i = 0; i < 3; i++) Game.SpawnOnShip(ship.astroid);
		EngineHost.Frame();
		Assert.Equal("GameOverTemp", Application.loadedLevelName);
	}

	[Fact]
	public void RadarShowsANearbyTaggedObjectAndNotAFarOne()
	{
		Game.PlayLevel("Level2");
		var scrap = Game.Player.GetComponent<ScrapSpawner>().scrap1;
		var at = Game.Player.transform.position;
		// The near scrap lies 5 units away at (-3, 4); the far one lies 12 units straight up.
		var near = Game.Spawn(scrap, at + new Vector3(-3, 4, 0));
		Game.Spawn(scrap, at + new Vector3(0, 12, 0));
		EngineHost.Frames(2);
		// Radar blips are the textures drawn at depth 2 that are less than 5 pixels wide.
		var blips = EngineHost.ScreenList.Where(i => i.Kind == "Texture" && i.Depth == 2 && i.Rect.width < 5).ToList();
		bool BlipAt(float x, float y) => blips.Any(b => Mathf.Abs(b.Rect.x - x) < 1 && Mathf.Abs(b.Rect.y - y) < 1);
		Assert.True(Camera.main.WorldToScreenPoint(near.transform.position).x > 600);   // right of the ship on screen
		// The offset maps at 8 pixels per world unit with x mirrored: -3 × -8 = +24 in x, and 4 ×
		// 8 = 32 upward, which subtracts from y.
		Assert.True(BlipAt(1068 + 24, 711.5f - 32));   // and right of the radar centre (1068, 711.5)
		// At the same scale the far scrap would sit 96 pixels up, at 711.5 - 96 = 615.5, and it
		// must not be drawn.
		Assert.False(BlipAt(1068, 615.5f));

		// A second PauseMenu is added rather than changing the scene's own, so its bottom-centre
		// layout is drawn alongside the first.
		var bottomCentre = Camera.main.gameObject.AddComponent<PauseMenu>();   // another inspector setting: bottom centre
		bottomCentre.radarLocation = PauseMenu.RadarLocations.BottomCenter;
		bottomCentre.radarCenterActive = true;
		EngineHost.Frame();
		Assert.Contains(EngineHost.ScreenList, b => b.Kind == "Texture" && b.Rect.x == 594 && b.Rect.y == 698);   // the centre mark, (150, 176) of the 300x200 layout
	}

	[Fact]
	public void EscapePausesUnlessAMessageOrTheUpgradeMenuIsOpenAndTheMenuResumesRestartsSetsOptionsAndQuits()
	{
		// These saved values stand for the state an earlier level would have left; the shield
		// starts on at 60.
		Game.Load("Level2", saved: () => { PlayerPrefs.SetFloat("PlayerHealth", 80); PlayerPrefs.SetInt("Minerals", 5); PlayerPrefs.SetInt("ShieldsOn", 1); PlayerPrefs.SetFloat("Shields", 60); });
		var menu = Game.OnCamera<NewPauseMenu>();
		Assert.Equal(0.5f, AudioListener.volume);   // no volume saved yet: the menu's default, not muted
		// Escape is ignored while the opening message is showing, and again while the upgrade menu
		// is open.
		Game.Tap(KeyCode.Escape);
		Assert.False(menu.paused);
		Game.PageIntro(5);
		Game.Tap(KeyCode.Tab);
		Game.Tap(KeyCode.Escape);
		Assert.False(menu.paused);
		Game.Tap(KeyCode.Tab);

		Game.Tap(KeyCode.Escape);
		Assert.True(menu.paused);
		Assert.Equal(0f, Time.timeScale);
		Game.Click(600, 290);   // Resume
		Assert.False(menu.paused);
		Assert.Equal(1f, Time.timeScale);

		var ship = Game.Ship;
		// The saved shield starts on, so Q turns it off and the large asteroid costs 30 hull, from
		// 80 to 50.
		Game.Tap(KeyCode.Q);   // shield off
		Game.SpawnOnShip(ship.astroid);
		EngineHost.Frame();
		Assert.Equal(50f, ship.PlayerHealth);
		Game.Tap(KeyCode.Escape);
		// Restart reloads Level2 from the saved values the level began with, not from the 50 hull
		// at the moment of restarting.
		Game.Click(600, 360);   // Restart
		Assert.Equal("Level2", Application.loadedLevelName);
		EngineHost.Frame();
		Assert.Equal(80f, Game.Ship.PlayerHealth);
		Assert.Equal(5, Game.Ship.minerals);
		Assert.True(Game.Ship.shieldOn);   // the shield state and amount the level began with
		Assert.Equal(60f, Game.Ship.shields);

		Game.PageIntro(5);
		// The reload created a new camera, so the menu component has to be fetched again.
		menu = Game.OnCamera<NewPauseMenu>();
		Game.Tap(KeyCode.Escape);
		Game.Click(600, 436);   // Options
		Assert.True(menu.options);
		// A click a quarter of the way along the slider gives a volume of 0.25, and the next
		// resolution is 1280x720.
		Game.Click(670, 360);   // the volume slider, a quarter along
		Game.Click(782, 318);   // next resolution
		Game.Click(468, 526);   // Apply
		Assert.False(menu.options);
		Assert.Equal(0.25f, PlayerPrefs.GetFloat("Volume"), 2);
		Assert.Equal((1280, 720), (Screen.width, Screen.height));

		// After the change of resolution the menu's buttons sit at new positions; Quit also
		// restores timeScale to 1.
		Game.Click(640, 454);   // Quit, at the new resolution
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal(1f, Time.timeScale);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void TabOpensTheUpgradeMenuAndEachPurchaseTakesTwentyMinerals()
	{
		Game.PlayLevel("Level1");
		var ship = Game.Ship;
		var upgrades = Game.OnCamera<UpgradeMenu>();
		var mineral = ship.rare_asteroid.GetComponent<RareAsteroid>().jesusChristMarie1;
		// Sixty minerals pay for exactly three purchases at 20 each.
		for (int i = 0; i < 60; i++) Game.SpawnOnShip(mineral);
		EngineHost.Frame();
		Assert.Equal(60, ship.minerals);

		Game.Click(600, 100);   // a shot before buying saves the laser's damage of -10
		Game.Tap(KeyCode.Tab);
		Assert.True(upgrades.pause);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Game.Shown("Minerals: 60"));
		// Buying the laser costs 20, from 60 to 40, and moves the damage from -10 to -15, on the
		// menu and on the laser prefab alike.
		Game.Click(434, 309);   // laser
		Assert.Equal(40, ship.minerals);
		Assert.Equal(-15, upgrades.damage);
		Assert.Equal(-15, upgrades.laser.GetComponent<Laser>().damage);
		Assert.True(Game.Shown("UpgradeMenu.upgrade1"));   // one pip lit
		// The shield battery lowers the decay from 0.6 to 0.5; the recharge upgrade raises the
		// recharge from 0.1 to 0.2.
		Game.Click(594, 385);   // shield battery
		Assert.Equal(20, ship.minerals);
		Assert.Equal(0.5f, ship.decayRate, 3);
		Game.Click(614, 461);   // shield recharge
		Assert.Equal(0, ship.minerals);
		Assert.Equal(0.2f, ship.shieldRechargeVar, 3);

		// With no minerals left, these clicks buy nothing and the values stay unchanged.
		Game.Click(434, 309);
		Game.Click(594, 385);
		Assert.Equal(-15, upgrades.laser.GetComponent<Laser>().damage);
		Assert.Equal(0.5f, ship.decayRate, 3);
		Game.Tap(KeyCode.Tab);
		Assert.False(upgrades.pause);
		Assert.Equal(1f, Time.timeScale);
		// A laser fired after the menu closes carries the upgraded damage of -15.
		Assert.Equal(-15, NextLaserDamage());

		// A hundred minerals buy four laser steps at -5 each, from -15 to -35, for 80, leaving 20;
		// the fifth click is refused.
		for (int i = 0; i < 100; i++) Game.SpawnOnShip(mineral);
		EngineHost.Frame();
		Game.Tap(KeyCode.Tab);
		for (int i = 0; i < 5; i++) Game.Click(434, 309);   // four clicks reach -35, all five pips lit; the fifth sells nothing
		Assert.Equal(-35, upgrades.damage);
		Assert.Equal(20, ship.minerals);
	}

	/// <summary>Fires the turret and reads the damage of the laser it fired, once its Start has run.</summary>
	static int NextLaserDamage()
	{
		// The frame after the click lets the new laser's Start run before its damage is read; the
		// laser read is the last one listed under the tag.
		Game.Click(600, 100);
		EngineHost.Frame();
		return GameObject.FindGameObjectsWithTag("Laser").Last().GetComponent<Laser>().damage;
	}

	/// <summary>
	/// A laser is spawned on the target each frame, for up to 30 frames, stopping once Unity's bool
	/// check shows the target destroyed; the extra frame lets the destruction's effects run.
	/// </summary>
	static void Shoot(GameObject target)
	{
		for (int i = 0; i < 30 && target; i++)
		{
			Game.Spawn(Game.Ship.laser, target.transform.position);
			EngineHost.Frame();
		}
		EngineHost.Frame();
	}

	[Fact]
	public void Level1BringsTenEyeballsThenThreeSpawnersOneByOneThenTheWarpPoint()
	{
		Game.PlayLevel("Level1");
		// The Level2Controller component on Level1's camera holds the spawner count.
		var level = Game.OnCamera<Level2Controller>();
		var eyes = GameObject.FindGameObjectsWithTag("Enemy");
		Assert.Equal(10, eyes.Length);
		foreach (var eye in eyes) Shoot(eye);
		Assert.StartsWith("MAMA: radar scans", Game.Text);
		Game.PageIntro(2);

		var marker = GameObject.FindGameObjectWithTag("objMarker").GetComponent<ObjectiveMarkerRotate>();
		// The spawners come one at a time: the objective marker targets each in turn, and each
		// kill shows the next message, closed with Enter.
		foreach (var next in new[] { "MAMA: 2 more", "MAMA: 1 more", "MAMA: all organic" })
		{
			var spawner = GameObject.FindGameObjectWithTag("EyeSpawner");
			Assert.Equal(spawner, marker.target);
			Shoot(spawner);
			Assert.StartsWith(next, Game.Text);
			Game.Tap(KeyCode.Return);
		}
		// Once no spawners remain, two more pages bring the warp point, retarget the marker and
		// turn on the radar blip.
		Assert.Equal(0, level.spawnerCount);
		Game.PageIntro(2);
		var warp = GameObject.FindGameObjectWithTag("WarpPoint");
		Assert.NotNull(warp);
		Assert.Equal(warp, marker.target);
		Assert.True(Game.OnCamera<PauseMenu>().radarBlip9Active);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void Level3BonesGatherRoundTheShipATouchCostsFiveAndBringsASonicBoomAndTheMessagesBringTheWarpPoint()
	{
		Game.Load("Level3");
		Assert.StartsWith("MAMA: initial scan", Game.Text);
		// The bones gather during the 80 frames while the message is showing; all 50 end up within
		// 20 units of the ship.
		EngineHost.Frames(80);
		var ship = Game.Player.transform.position;
		Assert.Equal(50, Game.Count("Bone"));
		Assert.All(GameObject.FindGameObjectsWithTag("Bone"), b => Assert.True(Vector3.Distance(b.transform.position, ship) <= 20));

		Game.PageIntro(3);
		Assert.Equal(1, Game.Count("WarpPoint"));
		Assert.Equal(1f, Time.timeScale);
		// The message is already closed, so a further Enter must not add a second warp point.
		Game.Tap(KeyCode.Return);   // the message is over: no second warp point
		Assert.Equal(1, Game.Count("WarpPoint"));

		float health = Game.Ship.PlayerHealth;
		int booms = Game.Count("SonicBoom");
		// A bone touching the ship costs 5 hull and creates one sonic boom.
		Game.SpawnOnShip(Game.OnCamera<BoneSpawner>().bone1);
		EngineHost.Frames(2);
		Assert.Equal(health - 5, Game.Ship.PlayerHealth);
		Assert.Equal(booms + 1, Game.Count("SonicBoom"));
	}

	[Fact]
	public void ARareAsteroidOrBoneShotOrScrapPickedUpFreesItsSpawnersPlace()
	{
		Game.Load("Level3");
		Game.PageIntro(3);
		EngineHost.Frames(100);
		var ship = Game.Ship;
		// Sums the four asteroid tags, so the total can be compared with the ship's astroidCount.
		int Asteroids() => new[] { "Astroid", "Med_Asteroid", "Small_Asteroid", "Rare_Asteroid" }.Sum(Game.Count);
		// One rare asteroid and one bone are shot and one scrap is collected; after 100 frames
		// every count is back to its full number.
		Shoot(GameObject.FindGameObjectWithTag("Rare_Asteroid"));
		Shoot(GameObject.FindGameObjectWithTag("Bone"));
		GameObject.FindGameObjectWithTag("Scrap").transform.position = Game.Player.transform.position;
		EngineHost.Frames(100);
		Assert.Equal(ship.astroidCount, Asteroids());
		Assert.Equal(50, Game.Count("Bone"));
		Assert.Equal(10, Game.Count("Scrap"));
	}

	[Fact]
	public void AWarpPointCarriesTheShipsStateIntoTheNextLevel()
	{
		Game.Load("Level2", saved: () => PlayerPrefs.SetFloat("Volume", 0.4f));
		Game.PageIntro(5);
		var ship = Game.Ship;
		var mineral = ship.rare_asteroid.GetComponent<RareAsteroid>().jesusChristMarie1;
		// Sixty-five minerals less two purchases at 20 each leave the 25 that the warp point later
		// saves.
		for (int i = 0; i < 65; i++) Game.SpawnOnShip(mineral);
		EngineHost.Frame();
		Game.PageIntro(3);
		Game.Tap(KeyCode.Tab);
		Game.Click(594, 385);   // shield battery
		Game.Click(434, 309);   // laser
		Game.Tap(KeyCode.Tab);
		EngineHost.Frame();
		Game.Tap(KeyCode.Return);
		// Enter closes the warning and Q raises the shield; three shots leave heat on the turret
		// to carry over.
		Game.Tap(KeyCode.Q);
		for (int i = 0; i < 3; i++) Game.Click(600, 100);

		var turret = Game.Turret;
		(int minerals, float health, float shields, int heat) last = default;
		// The state is recorded before each frame, so after the loop it holds the values from
		// Level2's final frame; the loop stops at a scene change or after 1000 frames.
		for (int i = 0; i < 1000 && Application.loadedLevelName == "Level2"; i++)
		{
			last = (ship.minerals, ship.PlayerHealth, ship.shields, turret.laserCount);
			EngineHost.Frame();
		}
		Assert.Equal("LoadScreen2", Application.loadedLevelName);
		Assert.Equal(25, PlayerPrefs.GetInt("Minerals"));
		Assert.Equal(1, PlayerPrefs.GetInt("ShieldsOn"));
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("ShieldDecay"), 3);
		Assert.Equal(0.4f, PlayerPrefs.GetFloat("Volume"), 3);

		// Enter on LoadScreen2 loads Level1, which restores minerals, hull, shield, decay, turret
		// heat and volume from the saved values.
		Game.Tap(KeyCode.Return);
		EngineHost.Frame();
		Assert.Equal("Level1", Application.loadedLevelName);
		ship = Game.Ship;
		Assert.Equal(25, ship.minerals);
		Assert.Equal(last.health, ship.PlayerHealth);
		Assert.Equal(last.shields, ship.shields, 0);
		Assert.True(ship.shieldOn);
		Assert.Equal(0.5f, ship.decayRate, 3);
		Assert.Equal(PlayerPrefs.GetInt("LaserTemp"), Game.Turret.laserCount);
		Assert.Equal(0.4f, Game.OnCamera<NewPauseMenu>().sfxVolume, 3);

		var upgrades = Game.OnCamera<UpgradeMenu>();
		Assert.Equal(-15, upgrades.damage);
		Game.PageIntro(5);
		Game.Tap(KeyCode.Tab);
		// Buying the shield battery in the new level must not reset the laser damage carried over
		// as -15.
		Game.Click(594, 385);   // a shield battery bought here keeps the laser's damage
		Assert.Equal(-15, upgrades.damage);
		Game.Tap(KeyCode.Tab);
		Assert.Equal(-15, NextLaserDamage());
	}

	[Fact]
	public void TheStarFieldFillsAroundTheShipAndDropsStarsLeftBehind()
	{
		Game.PlayLevel("Level1");
		var ship = Game.Player.transform;
		// There are more than 250 stars at the start, and the count stays above that after the
		// move.
		Assert.True(Game.Count("Star") > 250);
		ship.position = ship.position + new Vector3(0, 30, 0);   // moved, not flown: a flight can meet asteroids and end the run
		EngineHost.Frames(2);
		var stars = GameObject.FindGameObjectsWithTag("Star");
		Assert.True(stars.Length > 250);
		// After a 30-unit move, every remaining star lies within 25.5 units of the ship's new
		// position.
		Assert.All(stars, s => Assert.True(Vector3.Distance(s.transform.position, ship.position) < 25.5f));
	}
}
