using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts a scene the way the example builds it and drives it through the host calls.</summary>
static class Game
{
	/// <summary>Starts a scene afresh; <paramref name="saved"/> sets PlayerPrefs as an earlier scene would have.</summary>
	public static void Load(string scene, int seed = 3, System.Action saved = null)
	{
		EngineHost.Reset();
		saved?.Invoke();
		Random.InitState(seed);
		EngineHost.BuildList = Scenes.BuildList;
		EngineHost.Builder = Scenes.Build;
		EngineHost.Loaded = name => { };
		EngineHost.Load(scene);
		EngineHost.Frame();
	}

	public static void Tap(KeyCode key) { EngineHost.Tap(key); EngineHost.Frames(2); }
	public static void Click(float x, float y) { EngineHost.Click(x, y); EngineHost.Frame(); }

	public static void ClickOn(GameObject target)
	{
		var p = Camera.main.WorldToScreenPoint(target.transform.position);
		Click(p.x, Screen.height - p.y);
	}

	/// <summary>Pages through a level's opening message with Enter.</summary>
	public static void PageIntro(int pages) { for (int i = 0; i < pages; i++) Tap(KeyCode.Return); }

	/// <summary>Loads Level2 (the tutorial) or Level1 and pages through its five opening pages.</summary>
	public static void PlayLevel(string scene, int seed = 3)
	{
		Load(scene, seed);
		PageIntro(5);
	}

	public static T OnCamera<T>() => Camera.main.GetComponent<T>();
	public static GameObject Player => GameObject.Find("Player");
	public static Player Ship => Player.GetComponent<Player>();
	public static TurretLaserShoot Turret => GameObject.FindGameObjectWithTag("Turret").GetComponent<TurretLaserShoot>();
	public static GameObject Spawn(GameObject prefab, Vector3 at) => (GameObject)Object.Instantiate(prefab, at, Quaternion.identity);
	public static GameObject SpawnOnShip(GameObject prefab) => Spawn(prefab, Player.transform.position);
	public static int Count(string tag) => GameObject.FindGameObjectsWithTag(tag).Length;
	public static IEnumerable<GuiItem> Drawn(string content) => EngineHost.ScreenList.Where(i => i.Content == content);
	public static bool Shown(string content) => Drawn(content).Any();
	public static string Text => EngineHost.ScreenList.Where(i => i.Kind == "TextArea").Select(i => i.Content).FirstOrDefault();
}
