// Stands in for the Unity engine: its built-in components, the 2D physics queries and the
// attributes that the scripts use.
using System;
using System.Linq;

namespace UnityEngine {
	public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }

	public class Camera : Behaviour {
		public Color backgroundColor;
		public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
	}

	public class AudioListener : Behaviour { }

	public class AudioClip : Object { }

	/// <summary>The speaker's stand-in: each clip that it plays is written as "sound: NAME".</summary>
	public class AudioSource : Behaviour {
		public AudioClip clip;

		public void Play() { PlayOneShot(clip); }
		/// <summary>
		/// Stop does nothing in this stub, whereas Unity's AudioSource.Stop halts the playing clip.
		/// </summary>
		public void Stop() { }

		public void PlayOneShot(AudioClip audioClip) {
			if (audioClip != null) Console.WriteLine("sound: " + audioClip.name);
		}
	}

	public struct AnimatorStateInfo {
		internal string state;
		public bool IsName(string name) { return name == state; }
	}

	public class Animator : Behaviour {
		System.Collections.Generic.Dictionary<string, bool> bools = new System.Collections.Generic.Dictionary<string, bool>();
		string state = "";
		public float speed = 1;

		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { bool value; return bools.TryGetValue(name, out value) && value; }
		public void Play(string stateName) { state = stateName; }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { state = state }; }
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
	}

	public class Collider2D : Behaviour { }

	public static class Physics2D {
		public static Collider2D[] OverlapCircleAll(Vector2 point, float radius) {
			// Here a collider counts when its transform position lies within the radius; Unity
			// instead tests whether the collider's shape overlaps the circle.
			return Object.FindObjectsOfType<Collider2D>().Where(c => c.enabled && Vector2.Distance(c.transform.position, point) <= radius).ToArray();
		}
	}

	public static class LayerMask {
		public static string LayerToName(int layer) {
			switch (layer) {
				case 0: return "Default";
				case 1: return "TransparentFX";
				case 2: return "Ignore Raycast";
				case 4: return "Water";
				case 5: return "UI";
				default: return "";
			}
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {
		public Type type;
		public RequireComponent(Type requiredComponent) { type = requiredComponent; }
	}

	public class PropertyAttribute : Attribute { }

	public class HeaderAttribute : PropertyAttribute {
		public HeaderAttribute(string header) { }
	}

	public class RangeAttribute : PropertyAttribute {
		public RangeAttribute(float min, float max) { }
	}
}

namespace UnityEngine.Rendering { }

namespace UnityEngine.Events { }
