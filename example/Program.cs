/*
 * Hands the scene list and builder to EngineHost, loads the first scene, then reads one command
 * per line until input ends, "quit" is typed, or a script asks to quit. "frames" advances the
 * engine and prints only the errors logged since the last print. The key and mouse commands queue
 * input for the next frame. "show", "objects" and "inspect" print the drawn GUI, object positions
 * and public component fields. A malformed argument prints a message and the loop goes on.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

// The host: starts the game at scene 0 and runs its frames on commands typed on standard input.
CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
EngineHost.BuildList = Scenes.BuildList;
EngineHost.Builder = Scenes.Build;
EngineHost.Loaded = name => Console.WriteLine("loaded " + name);
EngineHost.Load(Scenes.BuildList[0]);
// Count of EngineHost.Errors already printed; each frame prints only the entries past it, so no
// error is shown twice.
int errorsShown = 0;

string line;
while ((line = Console.ReadLine()) != null)
{
	var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (words.Length == 0) continue;
	try
	{
		switch (words[0])
		{
			case "frames":
				// Runs at most the given count and stops early once a script calls
				// Application.Quit; "frames 0" or a negative count runs nothing.
				for (int i = int.Parse(words[1]); i > 0 && !EngineHost.QuitRequested; i--)
				{
					EngineHost.Frame();
					foreach (var e in EngineHost.Errors.Skip(errorsShown)) Console.WriteLine("error: " + e);
					errorsShown = EngineHost.Errors.Count;
				}
				if (EngineHost.QuitRequested) { Console.WriteLine("quit"); return; }
				break;
			case "press": EngineHost.Press(Key(words[1])); break;
			case "release": EngineHost.Release(Key(words[1])); break;
			case "tap": EngineHost.Tap(Key(words[1])); break;
			case "mouse": EngineHost.MoveMouse(float.Parse(words[1]), float.Parse(words[2])); break;
			case "click": EngineHost.Click(float.Parse(words[1]), float.Parse(words[2])); break;
			case "load":
				if (!Scenes.BuildList.Contains(words[1])) throw new ArgumentException("no scene " + words[1]);
				EngineHost.Load(words[1]);
				break;
			case "show": Show(); break;
			case "objects": Objects(words.Length > 1 ? words[1] : null); break;
			case "inspect": Inspect(string.Join(' ', words.Skip(1))); break;
			case "quit": return;
			default: Console.WriteLine("unknown command: " + words[0]); break;
		}
	}
	catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException)
	{
		// Only these three kinds are caught: a missing argument makes words[1] throw
		// IndexOutOfRangeException, a bad number throws FormatException, and an unknown key name
		// throws ArgumentException from Enum.Parse. Any other exception ends the program.
		Console.WriteLine("bad command: " + line + " (" + e.Message + ")");
	}
}

// Matching ignores case, so "space" gives KeyCode.Space.
static KeyCode Key(string name) => Enum.Parse<KeyCode>(name, true);

static void Show()
{
	Console.WriteLine($"scene {Application.loadedLevelName}  time {Time.time:0.00}  timeScale {Time.timeScale}");
	foreach (var item in EngineHost.ScreenList) Console.WriteLine("  " + item);
	Console.WriteLine("sounds: " + string.Join(", ", EngineHost.Sounds));
}

static void Objects(string tag)
{
	var cam = Camera.main;
	foreach (var g in EngineHost.Objects.Where(g => tag == null || g.tag == tag))
	{
		var p = g.transform.position;
		var s = cam == null ? Vector3.zero : cam.WorldToScreenPoint(p);
		// WorldToScreenPoint measures y from the bottom, so Screen.height - s.y turns it into the
		// top-left pixels that "mouse" and "click" take: with a height of 800, s.y 300 prints 500.
		// A perspective camera gets a screen position only for objects in front of it (z > 0).
		// With no camera, s is zero and nothing is printed.
		var screen = s.z > 0 || cam != null && cam.orthographic ? $"  screen ({s.x:0}, {Screen.height - s.y:0})" : "";
		Console.WriteLine($"{g.name}  tag {g.tag}  at {p}{screen}");
	}
}

static void Inspect(string name)
{
	var g = GameObject.Find(name);
	if (g == null) { Console.WriteLine("no object " + name); return; }
	foreach (var c in EngineHost.ComponentsOf(g))
	{
		Console.WriteLine(c.GetType().Name);
		foreach (var f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			var v = f.GetValue(c);
			// The Unity bool test on o prints "null" for a destroyed object as well as for an
			// empty field; arrays print only their length, and styles print only their name.
			var text = v is UnityEngine.Object o ? (o ? o.name : "null") : v is Array a ? $"[{a.Length}]" : v is GUIStyle s ? "style " + s.name : v ?? "null";
			Console.WriteLine($"  {f.Name} = {text}");
		}
	}
}
