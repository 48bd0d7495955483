// Stand-in for the Unity engine (not the engine itself): objects, components, cloning and the scene
// they live in, written from what the game's scripts call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;
		public static bool operator ==(Object a, Object b) => IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !IsNull(o);
		public override bool Equals(object other) => other is Object o ? this == o : other == null && IsNull(this);
		public override int GetHashCode() => base.GetHashCode();
		public override string ToString() => name;

		internal Object ShallowCopy() => (Object)MemberwiseClone();

		public static Object Instantiate(Object original)
		{
			var go = original as GameObject ?? ((Component)original).gameObject;
			return Instantiate(original, go.transform.position, go.transform.rotation);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			var clone = Scene.CloneTree(source, map);
			clone.name = source.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			foreach (var pair in map)
				if (pair.Value is Component c) Scene.Remap(c, map);
			foreach (var pair in map)
				if (pair.Value is Component c) Scene.Register(c);
			return map[original];
		}

		public static void Destroy(Object obj) { if (obj) Scene.pendingDestroy.Add(obj); }
		public static void DestroyObject(Object obj) => Destroy(obj);
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component>();
		internal bool inScene;
		public Transform transform { get; }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool joinScene)
		{
			this.name = name;
			inScene = joinScene;
			transform = new Transform();
			transform.gameObject = this;
			transform.name = name;
			components.Add(transform);
			if (joinScene) Scene.objects.Add(this);
		}

		public GameObject gameObject => this;
		public bool CompareTag(string tag) => this.tag == tag;

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T();
			Scene.SerializerDefaults(c);
			c.gameObject = this;
			components.Add(c);
			Scene.Register(c);
			return c;
		}

		public T GetComponent<T>() => components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault();
		public Component GetComponent(string type) => components.FirstOrDefault(c => !c.destroyed && c.GetType().Name == type);
		internal IEnumerable<Component> Live => components.Where(c => !c.destroyed);

		/// <summary>
		/// Compares the whole name only. Unity's GameObject.Find also takes a path with '/' and
		/// skips inactive objects.
		/// </summary>
		public static GameObject Find(string name) => Scene.Live.FirstOrDefault(g => g.name == name);
		/// <summary>
		/// An undefined tag just gives null here, since any string counts as a tag. Unity throws a
		/// UnityException for a tag that is not defined.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) => Scene.Live.FirstOrDefault(g => g.tag == tag);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Scene.Live.Where(g => g.tag == tag).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public Component GetComponent(string type) => gameObject.GetComponent(type);
		public bool CompareTag(string tag) => gameObject.CompareTag(tag);
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		public static void print(object message) => Debug.Log(message);
	}

	/// <summary>The loaded scene: its objects in creation order, the frame's pending work, cloning.</summary>
	internal static class Scene
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Object> pendingDestroy = new List<Object>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		internal static IEnumerable<GameObject> Live => objects.Where(g => !g.destroyed);

		internal static void Register(Component c)
		{
			c.name = c.gameObject.name;
			if (!c.gameObject.inScene || !(c is MonoBehaviour b)) return;
			behaviours.Add(b);
			// Only Awake is sent here. Unity also sends OnEnable right after Awake when a
			// component is added to an active object.
			Call(b, "Awake");
		}

		/// <summary>What the engine's serializer gives a new component: styles, serializable classes and arrays.</summary>
		internal static void SerializerDefaults(Component c)
		{
			foreach (var f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				if (f.GetValue(c) != null || EngineHost.IsAsset(f.FieldType)) continue;
				if (f.FieldType == typeof(GUIStyle)) f.SetValue(c, new GUIStyle { name = f.Name });
				else if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
				else if (f.FieldType.IsClass && f.FieldType.IsDefined(typeof(SerializableAttribute)) && f.FieldType.GetConstructor(Type.EmptyTypes) != null)
					f.SetValue(c, Activator.CreateInstance(f.FieldType));
			}
		}

		internal static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
		{
			var clone = new GameObject(source.name, true) { tag = source.tag };
			map[source] = clone;
			map[source.transform] = clone.transform;
			clone.transform.CopyLocal(source.transform);
			foreach (var c in source.Live.Where(c => !(c is Transform)))
			{
				// MemberwiseClone copies every field, private and unserialized ones too, and
				// leaves arrays, lists and class instances shared with the original. Unity's
				// Instantiate copies only serialized fields and gives the clone its own arrays and
				// serializable objects.
				var copy = (Component)c.ShallowCopy();
				copy.gameObject = clone;
				if (copy is Renderer r) r.material = r.material.Copy();
				if (copy is MonoBehaviour m) m.started = false;
				clone.components.Add(copy);
				map[c] = copy;
			}
			foreach (var child in source.transform.children.ToList())
				CloneTree(child.gameObject, map).transform.SetParentLocal(clone.transform);
			return clone;
		}

		/// <summary>References inside a clone that pointed into the original now point at the clone's parts.</summary>
		internal static void Remap(Component c, Dictionary<Object, Object> map)
		{
			for (var t = c.GetType(); t != null && t.Assembly != typeof(Scene).Assembly; t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
					if (f.GetValue(c) is Object o && map.TryGetValue(o, out var to)) f.SetValue(c, to);
		}

		internal static MethodInfo Method(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out var m)) return m;
			for (var t = type; t != null && m == null; t = t.BaseType)
				m = t.GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
			return methods[(type, name)] = m;
		}

		internal static void Call(MonoBehaviour b, string name, params object[] args)
		{
			var m = Method(b.GetType(), name);
			if (m == null || m.GetParameters().Length != args.Length) return;
			try { m.Invoke(b, args); }
			catch (TargetInvocationException e)
			{
				var inner = e.InnerException;
				EngineHost.errors.Add($"{b.GetType().Name}.{name}: {inner.GetType().Name}: {inner.Message}");
			}
		}

		internal static void Kill(GameObject g)
		{
			g.destroyed = true;
			foreach (var c in g.components) c.destroyed = true;
			foreach (var child in g.transform.children) Kill(child.gameObject);
		}

		internal static void EndOfFrame()
		{
			foreach (var o in pendingDestroy.ToList())
			{
				if (o is GameObject g) { Kill(g); g.transform.parent?.children.Remove(g.transform); }
				else o.destroyed = true;
			}
			pendingDestroy.Clear();
			objects.RemoveAll(g => g.destroyed);
			behaviours.RemoveAll(b => b.destroyed);
		}

		internal static void Clear()
		{
			foreach (var g in objects) Kill(g);
			objects.Clear();
			behaviours.Clear();
			pendingDestroy.Clear();
			Physics.Clear();
		}
	}
}
