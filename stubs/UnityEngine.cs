// Stand-in for the Unity engine: a plain replacement, not the engine, with only what the game's scripts,
// the example and the tests call. Objects, scripts and their Awake / OnEnable / OnDisable, Destroy,
// FindObjectOfType, Invoke on the engine's clock (moved on by the host with Time.Step), PlayerPrefs kept
// in memory, the console for print and Debug.Log, and UnityEngine.UI.Text.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool anull = (object)a == null || a.destroyed, bnull = (object)b == null || b.destroyed;
			return anull || bnull ? anull && bnull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return this == other as Object; }
		public override int GetHashCode() { return base.GetHashCode(); }

		// Destroys a GameObject at once: its scripts get OnDisable and it and they count as destroyed.
		public static void Destroy(Object obj)
		{
			GameObject gameObject = (GameObject)obj;
			gameObject.SetActive(false);
			gameObject.destroyed = true;
			foreach (MonoBehaviour script in gameObject.scripts) script.destroyed = true;
			GameObject.scene.Remove(gameObject);
		}

		// The stand-in loads no second scene, so there is nothing to keep an object through.
		public static void DontDestroyOnLoad(Object target) { }

		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (GameObject gameObject in GameObject.scene)
				if (gameObject.activeSelf)
					foreach (MonoBehaviour script in gameObject.scripts)
						if (script is T found) return found;
			return null;
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		public string name;
		public bool activeSelf { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			scene.Add(this);
		}

		// Attaches a script; on an active object it wakes (Awake), then is enabled if still active.
		public T AddComponent<T>() where T : MonoBehaviour, new()
		{
			T script = new T();
			script.gameObject = this;
			scripts.Add(script);
			if (activeSelf)
			{
				script.call("Awake");
				if (activeSelf) script.call("OnEnable");
			}
			return script;
		}

		public void SetActive(bool value)
		{
			if (value == activeSelf || destroyed) return;
			activeSelf = value;
			foreach (MonoBehaviour script in scripts.ToArray()) script.call(value ? "OnEnable" : "OnDisable");
		}
	}

	public class MonoBehaviour : Object
	{
		public GameObject gameObject { get; internal set; }

		internal void call(string method)
		{
			MethodInfo info = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (info != null) info.Invoke(this, null);
		}

		// Calls the method once the clock has moved on by that much, unless this script is destroyed by then.
		public void Invoke(string methodName, float time)
		{
			Time.after(time, () => { if (this != null) call(methodName); });
		}

		public static void print(object message) { Debug.Log(message); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key) { int value; return ints.TryGetValue(key, out value) ? value : 0; }
		public static void SetInt(string key, int value) { ints[key] = value; }
	}

	// The engine's clock: the host moves it on with Step, which runs what comes due, in time order.
	public static class Time
	{
		public static float time { get; private set; }
		static List<KeyValuePair<float, Action>> due = new List<KeyValuePair<float, Action>>();

		internal static void after(float seconds, Action action)
		{
			due.Add(new KeyValuePair<float, Action>(time + seconds, action));
		}

		public static void Step(float seconds)
		{
			float end = time + seconds;
			while (true)
			{
				int next = -1;
				for (int i = 0; i < due.Count; i++)
					if (due[i].Key <= end && (next < 0 || due[i].Key < due[next].Key)) next = i;
				if (next < 0) break;
				KeyValuePair<float, Action> item = due[next];
				due.RemoveAt(next);
				time = item.Key;
				item.Value();
			}
			time = end;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text;
	}
}
