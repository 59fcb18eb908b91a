// Stand-in for the Unity engine's frame loop, time, levels, log and input (not Unity). Host is the
// stand-in's own entry: the program or test that plays Unity's part builds a scene, sets Input and
// runs frames through it.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal class Invoke
		{
			public MonoBehaviour target;
			public string method;
			public double due;
			public float rate;
		}

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Invoke> invokes = new List<Invoke>();
		internal static double time;
		static double fixedTime;
		static Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

		// Called after a level is loaded, to fill it with its objects: scenes are not written.
		public static Action<string> levelLoaded;

		// Empties the scene and sets the engine back to its start.
		public static void Clear() {
			foreach (GameObject go in objects.ToArray()) Remove(go);
			invokes.Clear();
			time = fixedTime = 0;
			levelLoaded = null;
			Time.timeScale = 1;
			Application.levels = new string[0];
			Application.loadedLevel = 0;
			Application.loadedLevelName = "";
			Input.Clear();
			GUI.labels.Clear();
			GL.vertices.Clear();
			Shader.Clear();
			RenderTexture.active = null;
			Physics.Clear();
		}

		public static void Frames(int count) {
			for (int i = 0; i < count; i++) Frame();
		}

		// One frame of the given length in seconds, before the time scale.
		public static void Frame(float length = 1f / 60) {
			GUI.labels.Clear();
			GL.vertices.Clear();
			Time.deltaTime = length * Time.timeScale;
			time += Time.deltaTime;

			List<MonoBehaviour> fresh = Components<MonoBehaviour>(objects);
			fresh.RemoveAll(b => b.awoken);
			fresh.ForEach(b => b.awoken = true);
			foreach (string message in new[] { "Awake", "Main", "Start" })
				foreach (MonoBehaviour behaviour in fresh)
					Send(behaviour, message, null);

			float frameDelta = Time.deltaTime;
			Time.deltaTime = Time.fixedDeltaTime;
			for (fixedTime += frameDelta; fixedTime >= Time.fixedDeltaTime - 1e-6; fixedTime -= Time.fixedDeltaTime) {
				SendAll("FixedUpdate");
				Physics.Step();
			}
			Time.deltaTime = frameDelta;

			SendAll("Update");
			foreach (Invoke invoke in invokes.ToArray()) {
				while (invoke.target && invoke.due <= time) {
					Send(invoke.target, invoke.method, null);
					// A rate of 0 or less calls it once.
					if (invoke.rate > 0) invoke.due += invoke.rate;
					else invoke.target = null;
				}
				if (!invoke.target) invokes.Remove(invoke);
			}
			SendAll("LateUpdate");
			foreach (GameObject go in objects.ToArray())
				if (go.renderer) Send(go, "OnWillRenderObject", null);
			SendAll("OnGUI");
			Input.EndFrame();
		}

		internal static void Remove(GameObject go) {
			objects.Remove(go);
			go.destroyed = true;
			foreach (Component component in go.components) {
				MonoBehaviour behaviour = component as MonoBehaviour;
				if (behaviour != null && behaviour.awoken) {
					Send(behaviour, "OnDisable", null);
					Send(behaviour, "OnDestroy", null);
				}
				component.destroyed = true;
			}
		}

		// The components of type T on the objects, in order.
		internal static List<T> Components<T>(IEnumerable<GameObject> gos) where T : Component {
			List<T> list = new List<T>();
			foreach (GameObject go in gos)
				foreach (Component component in go.components)
					if (component is T) list.Add((T)component);
			return list;
		}

		static void SendAll(string message) {
			foreach (MonoBehaviour behaviour in Components<MonoBehaviour>(objects.ToArray()))
				if (behaviour.awoken) Send(behaviour, message, null);
		}

		// Sends a message to every started script on the object, as Unity's physics and renderer do.
		internal static void Send(GameObject go, string message, object argument) {
			foreach (MonoBehaviour behaviour in Components<MonoBehaviour>(new[] { go }))
				if (behaviour.awoken) Send(behaviour, message, argument);
		}

		// Calls the script's method of that name, public or not, with the argument if it takes one.
		// An exception is logged and the frame goes on, as in Unity.
		static void Send(MonoBehaviour behaviour, string message, object argument) {
			if (behaviour.destroyed) return;
			MethodInfo method;
			if (!messages.TryGetValue((behaviour.GetType(), message), out method)) {
				for (Type type = behaviour.GetType(); method == null && type != typeof(MonoBehaviour); type = type.BaseType)
					foreach (MethodInfo m in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (m.Name == message && m.GetParameters().Length <= 1) method = m;
				messages[(behaviour.GetType(), message)] = method;
			}
			if (method == null) return;
			try {
				method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { argument });
			} catch (TargetInvocationException e) {
				Console.Error.WriteLine(e.InnerException);
			}
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float fixedDeltaTime = 0.02f;
		public static float timeScale = 1;
	}

	public static class Application
	{
		// The build's levels, in order; set by the host.
		public static string[] levels = new string[0];
		public static int loadedLevel;
		public static string loadedLevelName = "";
		public static int levelCount { get { return levels.Length; } }

		public static void LoadLevel(string name) {
			int index = Array.IndexOf(levels, name);
			if (index < 0) {
				Console.Error.WriteLine("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			loadedLevel = index;
			loadedLevelName = name;
			foreach (GameObject go in Host.objects.ToArray())
				if (!go.keepOnLoad) Object.Destroy(go);
			if (Host.levelLoaded != null) Host.levelLoaded(name);
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void DrawLine(Vector3 start, Vector3 end) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 600;
	}

	// Stands in for the devices: the host sets named values and mouse buttons. A button is down
	// while its value is not 0, and GetButtonDown and GetButtonUp hold on the frame it changes.
	public static class Input
	{
		static Dictionary<string, float> values = new Dictionary<string, float>();
		static Dictionary<string, float> previous = new Dictionary<string, float>();
		static bool[] mouse = new bool[3], mousePrevious = new bool[3];

		// In pixels from the bottom left of the screen.
		public static Vector3 mousePosition;

		public static void Set(string name, float value) { values[name] = value; }
		public static void SetMouseButton(int button, bool pressed) { mouse[button] = pressed; }

		static float Value(Dictionary<string, float> from, string name) {
			float value;
			return from.TryGetValue(name, out value) ? value : 0;
		}

		public static float GetAxis(string axisName) { return Value(values, axisName); }
		public static float GetAxisRaw(string axisName) { return Value(values, axisName); }
		public static bool GetButton(string buttonName) { return Value(values, buttonName) != 0; }
		public static bool GetButtonDown(string buttonName) { return GetButton(buttonName) && Value(previous, buttonName) == 0; }
		public static bool GetButtonUp(string buttonName) { return !GetButton(buttonName) && Value(previous, buttonName) != 0; }
		public static bool GetMouseButton(int button) { return mouse[button]; }
		public static bool GetMouseButtonDown(int button) { return mouse[button] && !mousePrevious[button]; }
		public static bool GetMouseButtonUp(int button) { return !mouse[button] && mousePrevious[button]; }

		internal static void EndFrame() {
			previous = new Dictionary<string, float>(values);
			Array.Copy(mouse, mousePrevious, mouse.Length);
		}

		internal static void Clear() {
			values.Clear();
			previous.Clear();
			mouse = new bool[3];
			mousePrevious = new bool[3];
			mousePosition = Vector3.zero;
		}
	}
}
