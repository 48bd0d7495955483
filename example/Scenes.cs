/*
 * Build is the scene builder that the host calls on every load. It clears the record of objects
 * made, runs the builder matched to the name, then gives each empty asset field on those objects a
 * placeholder. Every object, whether in the scene or a prefab, is made through Setup, which
 * records it, places it, and adds its component types in the given order. The level builder makes
 * the prefabs first, then the ship, then the camera that carries the HUD and the level controller.
 * It wires each script field to the objects that field refers to.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The game's build list and one builder per scene: the objects the scripts look up, the prefabs
/// their fields name, and the inspector values the code needs. Missing art and sound are blank
/// placeholders named Component.field.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The position in this array is the level index that Application.LoadLevel(int) and
	/// Application.loadedLevel use; entry 0 is loaded at start.
	/// </summary>
	public static readonly string[] BuildList = { "MainMenu", "LoadScreen1", "Level2", "LoadScreen2", "Level1", "LoadScreen3", "Level3", "DemoEnd", "GameOverTemp", "BitmapFontDemo" };

	/// <summary>
	/// Objects made by the current Build, prefabs included, so that FillAssets reaches them too; it
	/// is cleared at each Build so only the new scene's objects are filled.
	/// </summary>
	static readonly List<GameObject> made = new List<GameObject>();

	/// <summary>
	/// The name is matched as given; any name not listed, such as "LoadScreen2" or "DemoEnd", gets
	/// the load screen.
	/// </summary>
	public static void Build(string name)
	{
		made.Clear();
		switch (name)
		{
			case "MainMenu": MainMenu(); break;
			case "Level2": case "Level1": case "Level3": Level(name); break;
			case "GameOverTemp": Camera(0, 0, -10, typeof(EndGameTemp)); break;
			case "BitmapFontDemo": FontDemo(); break;
			default: LoadScreen(); break;
		}
		// Runs after the builder so fields the builder set itself, such as the font texts, are
		// already non-null and keep their values.
		foreach (var g in made) FillAssets(g);
	}

	/// <summary>
	/// The position is set before components are added, and components are added in array order.
	/// The collider radius is applied only when one of the types is Collider, so a radius passed
	/// for an object without one has no effect.
	/// </summary>
	static GameObject Setup(GameObject g, Vector3 at, float radius, Type[] types)
	{
		made.Add(g);
		g.transform.position = at;
		// AddComponent is generic, so each runtime Type is bound with MakeGenericMethod and
		// invoked with no arguments.
		var add = typeof(GameObject).GetMethod("AddComponent");
		foreach (var t in types) add.MakeGenericMethod(t).Invoke(g, null);
		var collider = g.GetComponent<Collider>();
		if (collider != null) collider.radius = radius;
		return g;
	}

	/// <summary>
	/// A live scene object placed at the given point.
	/// </summary>
	static GameObject Obj(string name, string tag, Vector3 at, float radius, params Type[] types) => Setup(new GameObject(name) { tag = tag }, at, radius, types);
	/// <summary>
	/// A prefab at the origin, kept outside the scene; it is recorded in made so it still gets
	/// placeholders, and only its clones take part in frames.
	/// </summary>
	static GameObject Prefab(string name, string tag, float radius, params Type[] types) => Setup(EngineHost.Prefab(name, tag), Vector3.zero, radius, types);

	/// <summary>
	/// The Camera component goes first and the tag is MainCamera, so Camera.main finds this object
	/// once it is enabled.
	/// </summary>
	static GameObject Camera(float x, float y, float z, params Type[] types) =>
		Obj("Main Camera", "MainCamera", new Vector3(x, y, z), 0, new[] { typeof(Camera) }.Concat(types).ToArray());

	/// <summary>Every asset field left empty gets a blank placeholder named Component.field.</summary>
	static void FillAssets(GameObject g)
	{
		foreach (var c in EngineHost.ComponentsOf(g))
			foreach (var f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				// Fields already assigned are kept; IsAsset also accepts subclasses of the asset
				// types.
				if (f.GetValue(c) != null || !EngineHost.IsAsset(f.FieldType)) continue;
				// Texture2D needs a size, so a Texture or Texture2D field gets a 1x1 Texture2D;
				// other asset types are made with their parameterless constructor. For example, an
				// empty Texture field named icon on a Player would get a 1x1 Texture2D named
				// "Player.icon".
				var placeholder = f.FieldType == typeof(Texture) ? new Texture2D(1, 1) : (UnityEngine.Object)Activator.CreateInstance(f.FieldType, f.FieldType == typeof(Texture2D) ? new object[] { 1, 1 } : null);
				placeholder.name = c.GetType().Name + "." + f.Name;
				f.SetValue(c, placeholder);
			}
	}

	static void MainMenu()
	{
		// The camera keeps the identity rotation, so it sits at z = -8 looking along +z at the
		// buttons on z = 0. The buttons are one unit apart with radius 0.45, so their spheres (0.9
		// across) never overlap under the mouse ray.
		Camera(0, 0, -8, typeof(MainMenuAudio), typeof(MenuResolution));
		var buttons = new[] { typeof(Collider), typeof(Renderer), typeof(AudioSource), typeof(MenuObject) };
		Obj("Play", "Play", new Vector3(0, 1.5f, 0), 0.45f, buttons);
		// Append returns a new sequence, so the shared buttons array stays unchanged for Exit.
		Obj("Options", "Options", new Vector3(0, 0.5f, 0), 0.45f, buttons.Append(typeof(MenuOptions)).ToArray());
		Obj("Controls", "Controls", new Vector3(0, -0.5f, 0), 0.45f, buttons.Append(typeof(HowToPlay)).ToArray());
		Obj("Exit", "Exit", new Vector3(0, -1.5f, 0), 0.45f, buttons);
	}

	static void LoadScreen()
	{
		var screen = Camera(0, 0, -10, typeof(LoadScreenScript)).GetComponent<LoadScreenScript>();
		// Fields line1 to line6 are found by name through reflection, and each gets its own
		// GUIText object.
		for (int i = 1; i <= 6; i++)
			typeof(LoadScreenScript).GetField("line" + i).SetValue(screen, Obj("line" + i, "Untagged", Vector3.zero, 0, typeof(GUIText)).GetComponent<GUIText>());
		screen.backgroundTex = Obj("background", "Untagged", Vector3.zero, 0, typeof(GUITexture)).GetComponent<GUITexture>();
	}

	static void FontDemo()
	{
		// An orthographic camera at z = -1 maps world x and y to the screen linearly, whatever a
		// sprite's depth.
		var cam = Camera(0, 0, -1, typeof(Orthographic)).GetComponent<Camera>();
		cam.orthographic = true;
		var demo = Obj("Font Demo", "Untagged", Vector3.zero, 0, typeof(SpriteManager), typeof(BitmapFontDemo)).GetComponent<BitmapFontDemo>();
		// The demo's sprite manager is the one on its own object, added just above.
		demo.spriteManager = demo.GetComponent<SpriteManager>();
		demo.fontXML1 = Font("font1.xml");
		demo.fontXML2 = Font("font2.xml");
	}

	/// <summary>
	/// Reads the file from a "fonts" folder beside the program. A missing file throws an IO
	/// exception, which the host's command loop does not catch.
	/// </summary>
	static TextAsset Font(string file) => new TextAsset { name = file, text = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "fonts", file)) };

	static void Level(string name)
	{
		// The component set for moving, colliding, drawn, sounding objects; With appends a
		// script's own types to a copy of it.
		var body = new[] { typeof(Rigidbody), typeof(Collider), typeof(Renderer), typeof(AudioSource) };
		Type[] With(params Type[] more) => body.Concat(more).ToArray();

		// Prefabs the scripts' fields name.
		var laserImpact = Prefab("LaserImpact", "Untagged", 0, typeof(Renderer), typeof(LaserImpact));
		var laser = Prefab("Laser", "Laser", 0.15f, With(typeof(Laser)));
		laser.GetComponent<Laser>().lazorSpeed = 8;
		laser.GetComponent<Laser>().LaserImpact = laserImpact;
		var mineral = Prefab("Mineral", "Mineral", 0.3f, typeof(Collider), typeof(Renderer), typeof(MineralDistance));
		var fragment = Prefab("Fragment", "Fragment", 0.3f, With(typeof(FragmentControl)));
		var rareFragment = Prefab("RareFrag", "RareFrag", 0.3f, With(typeof(RareFragmentControl)));
		var rareFragmentControl = rareFragment.GetComponent<RareFragmentControl>();
		// Both mineral fields point at the one Mineral prefab.
		rareFragmentControl.jesusChristMarie1 = rareFragmentControl.jesusChristMarie2 = mineral;
		var astroid = Prefab("Astroid", "Astroid", 1f, With(typeof(Astroid))).GetComponent<Astroid>();
		// All three fragment fields share one Fragment prefab; the medium and rare asteroids below
		// do the same with their own fragments.
		astroid.Fragment1 = astroid.Fragment2 = astroid.Fragment3 = fragment;
		var medium = Prefab("Med_Asteroid", "Med_Asteroid", 0.7f, With(typeof(Med_Asteroid))).GetComponent<Med_Asteroid>();
		medium.Fragment1 = medium.Fragment2 = fragment;
		var small = Prefab("Small_Asteroid", "Small_Asteroid", 0.4f, With(typeof(Small_Asteroid)));
		var rare = Prefab("Rare_Asteroid", "Rare_Asteroid", 0.8f, With(typeof(RareAsteroid))).GetComponent<RareAsteroid>();
		rare.Fragment1 = rare.Fragment2 = rare.Fragment3 = rareFragment;
		rare.jesusChristMarie1 = rare.jesusChristMarie2 = rare.jesusChristMarie3 = rare.jesusChristMarie4 = mineral;
		var scrap = Prefab("Scrap", "Scrap", 0.4f, typeof(Collider), typeof(Renderer), typeof(ScrapDistanceControl));
		var warpParts = new[] { typeof(Collider), typeof(Renderer), typeof(WarpPointLevelChange), typeof(WarpPointRadarPosition), typeof(WarpPointAnimate) };
		var warpPoint = Prefab("WarpPoint", "WarpPoint", 1f, warpParts);
		// Same parts as the plain warp point, with a Rigidbody in front and WarpPointChase at the
		// end; both prefabs carry the WarpPoint tag.
		var chaseWarpPoint = Prefab("ChaseWarpPoint", "WarpPoint", 1f, warpParts.Prepend(typeof(Rigidbody)).Append(typeof(WarpPointChase)).ToArray());
		var eyeball = Prefab("Eyeball", "Enemy", 0.4f, With(typeof(SwarmAI), typeof(SwarmTextureAnimate)));
		var eyeSpawner = Prefab("EyeSpawner", "EyeSpawner", 1f, typeof(Collider), typeof(Renderer), typeof(EyeSpawnerHealth), typeof(EyeballSpawner));
		eyeSpawner.GetComponent<EyeballSpawner>().EyeEnemy = eyeball;
		var eyeSpawnerCore = Prefab("EyeSpawnerCore", "EyeSpawner2", 0.5f, typeof(Collider));
		// Set before parenting: the parent setter keeps the world place, and both prefabs are at
		// the origin, so the core ends up at local (0, 1.2, 0) under the spawner.
		eyeSpawnerCore.transform.position = new Vector3(0, 1.2f, 0);
		eyeSpawnerCore.transform.parent = eyeSpawner.transform;
		var sonicBoom = Prefab("SonicBoom", "SonicBoom", 0.6f, With(typeof(SonicBoomAI)));
		var bone = Prefab("Bone", "Bone", 0.5f, typeof(Rigidbody), typeof(Collider), typeof(Renderer), typeof(BoneCollision), typeof(BoneRotFix));
		bone.GetComponent<BoneCollision>().SonicBoom = sonicBoom;

		// The ship and what rides on it.
		var player = Obj("Player", "Player", new Vector3(0, 0, -4.5f), 0.5f, With(typeof(Player), typeof(PlayerSoundController), typeof(ScrapSpawner)));
		var ship = player.GetComponent<Player>();
		ship.laser = laser;
		ship.astroid = astroid.gameObject;
		ship.med_asteroid = medium.gameObject;
		ship.small_asteroid = small;
		ship.rare_asteroid = rare.gameObject;
		ship.mineralPlus10 = Prefab("MineralPlus", "Untagged", 0, typeof(Renderer), typeof(MineralPickupIcon));
		ship.hullPlus10 = Prefab("HullPlus", "Untagged", 0, typeof(Renderer), typeof(MineralPickupIcon));
		var scrapSpawner = player.GetComponent<ScrapSpawner>();
		// All five scrap fields share one Scrap prefab.
		scrapSpawner.scrap1 = scrapSpawner.scrap2 = scrapSpawner.scrap3 = scrapSpawner.scrap4 = scrapSpawner.scrap5 = scrap;
		var turret = Obj("Turret", "Turret", new Vector3(0, 0, -4.5f), 0, typeof(Rigidbody), typeof(Renderer), typeof(TurretRotate), typeof(TurretLaserShoot), typeof(TurretShieldDisplay), typeof(ParentStetter));
		turret.GetComponent<TurretLaserShoot>().laser = laser;
		Obj("Engine", "Untagged", new Vector3(0, -0.5f, -4.5f), 0, typeof(Renderer), typeof(NewEngineAnimation), typeof(ParentStetter));
		var marker = Obj("ObjectiveMarker", "objMarker", new Vector3(0, 0, -4.5f), 0, typeof(Rigidbody), typeof(Renderer), typeof(ObjectiveMarkerRotate), typeof(ParentStetter));
		// No Rigidbody, so its collider touches only objects that have one.
		Obj("Background", "Background", new Vector3(0, 0, 0), 0.5f, typeof(Collider), typeof(BackgroundSpawner));

		// "Level2" gets Level1Controller, "Level1" gets Level2Controller, and "Level3" (or any
		// other name) gets Level3Controller; the field wiring further down follows this same
		// mapping.
		var controller = name == "Level2" ? typeof(Level1Controller) : name == "Level1" ? typeof(Level2Controller) : typeof(Level3Controller);
		// The camera carries the HUD, menus, spawners and saving, with the level controller added
		// last.
		var parts = new List<Type> { typeof(AudioSource), typeof(CameraFollow), typeof(EngineToggle), typeof(PauseMenu), typeof(HullGUI2), typeof(LaserOverheatGUI2), typeof(UpgradeMenu), typeof(NewPauseMenu), typeof(PauseDarkening), typeof(CustomCursor), typeof(GUIDisable), typeof(StarSpawner), typeof(SavingVariables), controller };
		if (name == "Level3") parts.Add(typeof(BoneSpawner));
		// From z = -0.892575, the play plane at z = -4.5 lies 3.607425 units ahead once the camera
		// is turned.
		var cam = Camera(0, 0, -0.892575f, parts.ToArray());
		cam.transform.eulerAngles = new Vector3(0, 180, 0);   // looks along -z at the play plane, from in front of it
		turret.GetComponent<TurretRotate>().camera = cam.GetComponent<Camera>();
		marker.GetComponent<ObjectiveMarkerRotate>().camera1 = cam.GetComponent<Camera>();
		cam.GetComponent<UpgradeMenu>().laser = laser;
		var stars = cam.GetComponent<StarSpawner>();
		// All seven star fields share one Star prefab, which has no collider.
		stars.star1 = stars.star2 = stars.star3 = stars.star4 = stars.star5 = stars.star6 = stars.star7 = Prefab("Star", "Star", 0, typeof(Renderer));

		var radar = cam.GetComponent<PauseMenu>();
		// Blips 1 to 8 are on in every level; 9 is on only in "Level2", 10 and 12 only in
		// "Level1", and 11 only in "Level3".
		radar.radarLocation = PauseMenu.RadarLocations.evenMoreBottomRight;
		radar.radarCenterActive = true;
		radar.radarBlip1Active = radar.radarBlip2Active = radar.radarBlip3Active = radar.radarBlip4Active = true;
		radar.radarBlip5Active = radar.radarBlip6Active = radar.radarBlip7Active = radar.radarBlip8Active = true;
		radar.radarBlip9Active = name == "Level2";
		radar.radarBlip10Active = radar.radarBlip12Active = name == "Level1";
		radar.radarBlip11Active = name == "Level3";

		// Each level's fields are set only under its own name, because the other controllers are
		// not on this camera.
		if (name == "Level2") cam.GetComponent<Level1Controller>().chaseWarpPoint = chaseWarpPoint;
		if (name == "Level1")
		{
			var level = cam.GetComponent<Level2Controller>();
			level.eyeball = eyeball;
			level.eyeballSpawner = eyeSpawner;
			level.warpPoint = warpPoint;
		}
		if (name == "Level3")
		{
			cam.GetComponent<Level3Controller>().warpPoint = warpPoint;
			var bones = cam.GetComponent<BoneSpawner>();
			bones.bone1 = bones.bone2 = bones.bone3 = bones.bone4 = bones.bone5 = bones.bone6 = bones.bone7 = bone;
		}
	}
}
