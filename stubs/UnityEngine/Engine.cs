// Stand-in for the Unity engine (not the engine itself): time, screen, levels, saved preferences,
// input, the immediate-mode GUI, physics, and the host surface that runs frames.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		/// <summary>
		/// Always equal to deltaTime here; Unity smooths it over recent frames.
		/// </summary>
		public static float smoothDeltaTime => deltaTime;
		public static float time { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Screen
	{
		public static int width { get; private set; } = 1200;
		public static int height { get; private set; } = 800;
		public static bool fullScreen;
		/// <summary>
		/// A fixed list of five sizes; Unity lists the resolutions the monitor supports.
		/// </summary>
		public static Resolution[] resolutions => new[] { R(800, 600), R(1024, 768), R(1200, 800), R(1280, 720), R(1920, 1080) };
		public static Resolution currentResolution => R(width, height);
		static Resolution R(int w, int h) => new Resolution { width = w, height = h, refreshRate = 60 };

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
			fullScreen = fullscreen;
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; } = -1;
		public static string loadedLevelName { get; internal set; } = "";
		internal static int pendingLoad = -1;

		public static void LoadLevel(int index) => pendingLoad = index;
		public static void LoadLevel(string name) => pendingLoad = Array.IndexOf(EngineHost.BuildList, name);
		public static void Quit() => EngineHost.QuitRequested = true;
	}

	/// <summary>In memory; a key holds one value of one type, and a get of another type gives 0.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt(string key) => values.TryGetValue(key, out var v) && v is int i ? i : 0;
		public static float GetFloat(string key, float defaultValue = 0) => values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
		public static void SetInt(string key, int value) => values[key] = value;
		public static void SetFloat(string key, float value) => values[key] = value;
		public static void DeleteAll() => values.Clear();
	}

	public enum KeyCode { None, Tab, Return, Escape, Space, KeypadEnter, UpArrow, DownArrow, RightArrow, LeftArrow, LeftShift, A, D, E, Q, S, W }

	public static class Input
	{
		internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), previous = new HashSet<KeyCode>(), next = new HashSet<KeyCode>(), taps = new HashSet<KeyCode>();
		internal static Vector2 mouse;
		internal static bool click, clickNext;

		public static bool GetKey(KeyCode key) => held.Contains(key);
		public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !previous.Contains(key);
		public static bool GetKeyUp(KeyCode key) => !held.Contains(key) && previous.Contains(key);
		public static bool GetMouseButtonUp(int button) => button == 0 && click;
		public static Vector3 mousePosition => new Vector3(mouse.x, Screen.height - mouse.y, 0);

		/// <summary>
		/// Jumps straight to -1, 0 or 1 from the keys alone; Unity's default axes ease toward the
		/// target value.
		/// </summary>
		public static float GetAxis(string axis) => axis switch
		{
			"Vertical" => Axis(KeyCode.W, KeyCode.UpArrow) - Axis(KeyCode.S, KeyCode.DownArrow),
			"Horizontal" => Axis(KeyCode.D, KeyCode.RightArrow) - Axis(KeyCode.A, KeyCode.LeftArrow),
			_ => throw new ArgumentException($"Input Axis {axis} is not setup.")
		};

		static float Axis(KeyCode a, KeyCode b) => GetKey(a) || GetKey(b) ? 1 : 0;

		internal static void BeginFrame()
		{
			previous = held;
			held = new HashSet<KeyCode>(next);
			click = clickNext;
			clickNext = false;
		}

		internal static void EndFrame()
		{
			foreach (var k in taps.Where(held.Contains).ToList()) { next.Remove(k); taps.Remove(k); }
			previous = new HashSet<KeyCode>(held);
			click = false;
		}
	}

	public class Event
	{
		public static Event current { get; } = new Event();
		/// <summary>The mouse in GUI pixels, origin top left, in the space of the GUI.matrix in force.</summary>
		public Vector2 mousePosition => GUI.matrix.inverse.MultiplyPoint(Input.mouse);
	}

	public static class Cursor
	{
		public static bool visible = true;
	}

	public static class SystemInfo
	{
		public static string graphicsDeviceVersion => "OpenGL 2.1 (engine stand-in)";
	}

	public static class Debug
	{
		public static void Log(object message) => Console.Error.WriteLine(message);
	}

	public class GUIStyle
	{
		public string name = "";
		public int fontSize;
		public float fixedWidth;
		public float fixedHeight;
	}

	public class GUISkin : Object
	{
		public GUIStyle horizontalSliderThumb = new GUIStyle { name = "horizontalSliderThumb" };
	}

	/// <summary>One thing drawn this frame: its kind, depth, rectangle in screen pixels, content and style.</summary>
	public class GuiItem
	{
		public string Kind, Content, Style;
		public int Depth;
		public Rect Rect;
		public override string ToString() => Kind == "GUIText" ? $"GUIText {Style} \"{Content}\"" : $"{Kind} depth {Depth} {Rect} \"{Content}\"" + (string.IsNullOrEmpty(Style) ? "" : $" style {Style}");
	}

	public static class GUI
	{
		public static int depth;
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static GUISkin skin;
		internal static readonly List<GuiItem> items = new List<GuiItem>();
		internal static readonly Stack<(Vector2 offset, Rect clip)> scrolls = new Stack<(Vector2, Rect)>();

		static Rect Add(string kind, Rect r, string content, GUIStyle style)
		{
			if (scrolls.Count > 0) { r.x += scrolls.Peek().offset.x; r.y += scrolls.Peek().offset.y; }
			Vector3 a = matrix.MultiplyPoint(new Vector3(r.x, r.y)), b = matrix.MultiplyPoint(new Vector3(r.x + r.width, r.y + r.height));
			var screen = new Rect(a.x, a.y, b.x - a.x, b.y - a.y);
			items.Add(new GuiItem { Kind = kind, Depth = depth, Rect = screen, Content = content, Style = style?.name });
			return screen;
		}

		static bool Clicked(Rect screen) => Input.click && screen.Contains(Input.mouse) && (scrolls.Count == 0 || scrolls.Peek().clip.Contains(Input.mouse));

		public static void Box(Rect position, string text) => Add("Box", position, text, null);
		public static void Box(Rect position, string text, GUIStyle style) => Add("Box", position, text, style);
		public static void Box(Rect position, Texture image) => Add("Box", position, image?.name, null);
		public static void Label(Rect position, string text) => Add("Label", position, text, null);
		public static void DrawTexture(Rect position, Texture image) => Add("Texture", position, image?.name, null);
		public static bool Button(Rect position, string text) => Clicked(Add("Button", position, text, null));
		public static bool Button(Rect position, string text, GUIStyle style) => Clicked(Add("Button", position, text, style));

		/// <summary>
		/// Only truncates to maxLength and returns the text; Unity's TextArea also lets the user
		/// edit the text from the keyboard.
		/// </summary>
		public static string TextArea(Rect position, string text, int maxLength, GUIStyle style)
		{
			if (text != null && text.Length > maxLength) text = text.Substring(0, maxLength);
			Add("TextArea", position, text, style);
			return text;
		}

		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
		{
			var screen = Add("Slider", position, value.ToString("0.##"), skin?.horizontalSliderThumb);
			// The value jumps to the clicked point only on a click frame. Unity's slider also
			// follows a drag.
			return Clicked(screen) ? leftValue + (Input.mouse.x - screen.x) / screen.width * (rightValue - leftValue) : value;
		}

		/// <summary>
		/// Returns the scroll position unchanged; Unity updates it from the scroll wheel and
		/// scrollbars.
		/// </summary>
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
		{
			var clip = Add("ScrollView", position, "", null);
			var outer = scrolls.Count > 0 ? scrolls.Peek().offset : Vector2.zero;
			scrolls.Push((new Vector2(outer.x + position.x - scrollPosition.x, outer.y + position.y - scrollPosition.y), clip));
			return scrollPosition;
		}

		public static void EndScrollView() { if (scrolls.Count > 0) scrolls.Pop(); }
	}

	/// <summary>Forces, drag and movement of bodies, and trigger contacts between spheres.</summary>
	internal static class Physics
	{
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		internal static void Clear() => touching.Clear();

		internal static void Step(float dt)
		{
			var live = Scene.Live.ToList();
			foreach (var body in live.Select(g => g.GetComponent<Rigidbody>()).Where(b => b != null))
			{
				body.velocity = body.velocity + body.force * dt;
				body.force = Vector3.zero;
				body.velocity = body.velocity * Mathf.Max(0, 1 - body.drag * dt);
				if (body.velocity != Vector3.zero) body.transform.position = body.transform.position + body.velocity * dt;
			}
			var colliders = live.SelectMany(g => g.Live.OfType<Collider>()).ToList();
			var now = new HashSet<(Collider, Collider)>();
			var enters = new List<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if (a.gameObject == b.gameObject || a.GetComponent<Rigidbody>() == null && b.GetComponent<Rigidbody>() == null) continue;
					if (Vector3.Distance(a.transform.position, b.transform.position) > a.WorldRadius + b.WorldRadius) continue;
					now.Add((a, b));
					if (!touching.Contains((a, b))) enters.Add((a, b));
				}
			touching = now;
			// Only OnTriggerEnter is sent, once when a pair starts to overlap. Unity also sends
			// OnTriggerStay while they overlap and OnTriggerExit when they part.
			foreach (var (a, b) in enters)
			{
				Send(a.gameObject, b);
				Send(b.gameObject, a);
			}
		}

		static void Send(GameObject target, Collider other)
		{
			foreach (var m in target.Live.OfType<MonoBehaviour>().ToList()) Scene.Call(m, "OnTriggerEnter", other);
		}
	}

	/// <summary>What the host program uses: the build list and scene builder, frames, devices, and what a frame drew and played.</summary>
	public static class EngineHost
	{
		public static string[] BuildList = new string[0];
		public static Action<string> Builder = name => { };
		public static Action<string> Loaded = name => { };
		public static bool QuitRequested;
		internal static readonly List<string> errors = new List<string>(), sounds = new List<string>();
		static GameObject hovered;

		public const float FrameTime = 0.02f;
		public static IReadOnlyList<string> Errors => errors;
		public static IReadOnlyList<string> Sounds => sounds;
		public static IReadOnlyList<GuiItem> ScreenList => GUI.items;
		public static IEnumerable<GameObject> Objects => Scene.Live;
		public static IEnumerable<Component> ComponentsOf(GameObject g) => g.Live;
		static readonly Type[] assetTypes = { typeof(Texture), typeof(AudioClip), typeof(Font), typeof(GUISkin), typeof(TextAsset) };
		/// <summary>Assets are left empty by the serializer; the scene fills them.</summary>
		public static bool IsAsset(Type type) => assetTypes.Any(t => t.IsAssignableFrom(type));

		/// <summary>A GameObject kept outside the scene: no frames, no finds, no contacts; only its clones live.</summary>
		public static GameObject Prefab(string name, string tag = "Untagged") => new GameObject(name, false) { tag = tag };

		public static void Reset()
		{
			Scene.Clear();
			Time.timeScale = 1;
			Time.time = 0;
			Time.deltaTime = 0;
			PlayerPrefs.DeleteAll();
			Screen.SetResolution(1200, 800, false);
			Input.held.Clear(); Input.previous.Clear(); Input.next.Clear(); Input.taps.Clear();
			Input.mouse = Vector2.zero;
			Input.click = Input.clickNext = false;
			errors.Clear(); sounds.Clear(); GUI.items.Clear(); GUI.scrolls.Clear();
			GUI.skin = null;
			AudioListener.volume = 1;
			Cursor.visible = true;
			QuitRequested = false;
			hovered = null;
			Application.loadedLevel = -1;
			Application.loadedLevelName = "";
			Application.pendingLoad = -1;
		}

		/// <summary>Empties the scene and builds the named one, as a level load does.</summary>
		public static void Load(string name)
		{
			Scene.Clear();
			hovered = null;
			Application.loadedLevel = Array.IndexOf(BuildList, name);
			Application.loadedLevelName = name;
			Builder(name);
			Loaded(name);
		}

		public static void Press(KeyCode key) => Input.next.Add(key);
		public static void Release(KeyCode key) => Input.next.Remove(key);
		public static void Tap(KeyCode key) { Input.next.Add(key); Input.taps.Add(key); }
		/// <summary>Screen pixels from the top left.</summary>
		public static void MoveMouse(float x, float y) => Input.mouse = new Vector2(x, y);
		public static void Click(float x, float y) { MoveMouse(x, y); Input.clickNext = true; }

		public static void Frames(int count) { for (int i = 0; i < count; i++) Frame(); }

		public static void Frame()
		{
			Input.BeginFrame();
			sounds.Clear();
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			RunStarts();
			if (Time.timeScale > 0)
			{
				foreach (var b in Active()) Scene.Call(b, "FixedUpdate");
				Physics.Step(FrameTime * Time.timeScale);
			}
			MouseEvents();
			RunStarts();
			foreach (var b in Active()) Scene.Call(b, "Update");
			GUI.items.Clear();
			foreach (var b in Active())
			{
				GUI.matrix = Matrix4x4.identity;
				GUI.depth = 0;
				GUI.scrolls.Clear();
				Scene.Call(b, "OnGUI");
			}
			foreach (var t in Scene.Live.SelectMany(g => g.Live.OfType<GUIText>()).Where(t => t.enabled))
				GUI.items.Add(new GuiItem { Kind = "GUIText", Content = t.text, Style = t.gameObject.name });
			Scene.EndOfFrame();
			Input.EndFrame();
			if (Application.pendingLoad >= 0)
			{
				int index = Application.pendingLoad;
				Application.pendingLoad = -1;
				Load(BuildList[index]);
			}
		}

		static List<MonoBehaviour> Active() => Scene.behaviours.Where(b => b.started && b.enabled && !b.destroyed).ToList();

		static void RunStarts()
		{
			foreach (var b in Scene.behaviours.ToList())
				if (!b.started && b.enabled && !b.destroyed) { b.started = true; Scene.Call(b, "Start"); }
		}

		/// <summary>OnMouseEnter, OnMouseExit and OnMouseDown for the collider under the mouse, seen through Camera.main.</summary>
		static void MouseEvents()
		{
			var cam = Camera.main;
			if (cam == null) return;
			var m = Input.mousePosition;
			Vector3 origin = cam.orthographic ? cam.ScreenToWorldPoint(m) : cam.transform.position;
			Vector3 dir = cam.orthographic ? cam.transform.forward : (cam.ScreenToWorldPoint(new Vector3(m.x, m.y, 1)) - origin).normalized;
			GameObject hit = null;
			float nearest = float.MaxValue;
			foreach (var c in Scene.Live.SelectMany(g => g.Live.OfType<Collider>()))
			{
				var to = c.transform.position - origin;
				float along = Vector3.Dot(to, dir);
				if (along > 0 && along < nearest && (to - dir * along).magnitude <= c.WorldRadius) { nearest = along; hit = c.gameObject; }
			}
			if (hit != hovered)
			{
				if (hovered) Send(hovered, "OnMouseExit");
				hovered = hit;
				if (hit) Send(hit, "OnMouseEnter");
			}
			if (Input.click && hovered) Send(hovered, "OnMouseDown");
		}

		static void Send(GameObject target, string message)
		{
			foreach (var b in target.Live.OfType<MonoBehaviour>().ToList()) Scene.Call(b, message);
		}
	}
}

namespace UnityEngine.UI
{
	/// <summary>The scripts name this namespace and use nothing from it.</summary>
	public static class UINamespace
	{
	}
}
