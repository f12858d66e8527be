// Stands in for the Unity engine: the frame loop that the host runs, with time, coroutines,
// invokes, input, resources and level loading.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	/// <summary>The host's calls: run a frame, clear the scene.</summary>
	public static class Engine {
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> destroying = new List<Object>();
		internal static List<Routine> routines = new List<Routine>();
		internal static List<Invoke> invokes = new List<Invoke>();
		internal static double time;
		static int frameCount;

		internal class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			double resumeAt;
			int frame;

			/// <summary>Runs the body to its next yield; false once it has ended.</summary>
			public bool Step() {
				if (!body.MoveNext()) return false;
				WaitForSeconds wait = body.Current as WaitForSeconds;
				resumeAt = time + (wait == null ? 0 : wait.seconds);
				frame = frameCount;
				return true;
			}

			public bool Ready() { return frameCount > frame && time >= resumeAt - 1e-6; }
		}

		internal class Invoke {
			public MonoBehaviour owner;
			public string method;
			public double next;
			public float rate;
		}

		public static void Frame(float deltaTime) {
			frameCount++;
			time += deltaTime;
			Time.deltaTime = deltaTime;
			Time.time = (float) time;
			foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.started)) {
				behaviour.started = true;
				behaviour.Send("Start");
			}
			// FixedUpdate runs exactly once per frame with the frame's deltaTime, unlike Unity,
			// which runs it at a fixed timestep, zero or more times per frame.
			foreach (MonoBehaviour behaviour in Behaviours().Where(b => b.started)) behaviour.Send("FixedUpdate");
			foreach (Rigidbody2D body in Object.FindObjectsOfType<Rigidbody2D>()) {
				// Bodies only move by velocity here; Unity also applies gravity and collisions.
				body.transform.position += (Vector3) body.velocity * deltaTime;
			}
			foreach (MonoBehaviour behaviour in Behaviours().Where(b => b.started)) behaviour.Send("Update");
			foreach (Routine routine in routines.ToList()) {
				if (routine.owner.destroyed) routines.Remove(routine);
				else if (Live(routine.owner) && routine.Ready() && !routine.Step()) routines.Remove(routine);
			}
			foreach (Invoke invoke in invokes.ToList()) {
				if (invoke.owner.destroyed) invokes.Remove(invoke);
				else if (Live(invoke.owner) && time >= invoke.next - 1e-6) {
					invoke.next += invoke.rate;
					invoke.owner.Send(invoke.method);
				}
			}
			foreach (Object o in destroying.ToList()) {
				if (o is GameObject) {
					GameObject gameObject = (GameObject) o;
					if (gameObject.transform.parent != null) gameObject.transform.parent.children.Remove(gameObject.transform);
					gameObject.Leave(true);
				} else {
					o.destroyed = true;
					((Component) o).gameObject.components.Remove((Component) o);
				}
			}
			destroying.Clear();
			Input.EndFrame();
		}

		/// <summary>Destroys every object and forgets the assets, the time, the input and the loaded level.</summary>
		public static void Clear() {
			foreach (GameObject gameObject in objects.ToList()) gameObject.Leave(true);
			destroying.Clear();
			routines.Clear();
			invokes.Clear();
			Resources.assets.Clear();
			time = 0;
			Time.time = 0;
			Input.Feed(new string[0], 0, 0);
			Input.EndFrame();
			Application.loadedLevelName = null;
		}

		static bool Live(MonoBehaviour behaviour) { return behaviour.enabled && behaviour.gameObject.activeInHierarchy; }

		static List<MonoBehaviour> Behaviours() { return Object.FindObjectsOfType<MonoBehaviour>().Where(b => b.enabled).ToList(); }
	}

	public static class Time {
		public static float deltaTime;
		public static float time;
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Input {
		static HashSet<string> held = new HashSet<string>();
		static HashSet<string> heldBefore = new HashSet<string>();
		static float horizontal;
		static float vertical;

		/// <summary>The host's call: the buttons held and the axes from now on.</summary>
		public static void Feed(IEnumerable<string> buttons, float horizontalAxis, float verticalAxis) {
			held = new HashSet<string>(buttons);
			horizontal = horizontalAxis;
			vertical = verticalAxis;
		}

		internal static void EndFrame() { heldBefore = new HashSet<string>(held); }

		/// <summary>
		/// Axes return the fed value at once, without the smoothing that Unity's input axes can
		/// apply.
		/// </summary>
		public static float GetAxis(string axisName) { return axisName == "Horizontal" ? horizontal : axisName == "Vertical" ? vertical : 0; }
		public static bool GetButton(string buttonName) { return held.Contains(buttonName); }
		public static bool GetButtonDown(string buttonName) { return held.Contains(buttonName) && !heldBefore.Contains(buttonName); }
	}

	public static class Resources {
		internal static Dictionary<string, Object> assets = new Dictionary<string, Object>();

		/// <summary>The host's call: puts an asset at a path; a GameObject leaves the scene.</summary>
		public static void Add(string path, Object asset) {
			if (asset is GameObject) ((GameObject) asset).Leave(false);
			assets[path] = asset;
		}

		public static Object Load(string path) {
			Object asset;
			return assets.TryGetValue(path, out asset) ? asset : null;
		}

		public static Object[] LoadAll(string path) {
			return assets.Where(a => a.Key.StartsWith(path + "/")).Select(a => a.Value).ToArray();
		}
	}

	public static class Application {
		public static string loadedLevelName { get; internal set; }
		/// <summary>
		/// Only records the name; Unity would replace the scene.
		/// </summary>
		public static void LoadLevel(string name) { loadedLevelName = name; }
	}
}
