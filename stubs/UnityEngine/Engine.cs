// Stand-in for the Unity engine (not Unity's code): time, input, camera, physics components,
// rendering and sound. No physics runs: the host reports triggers and collisions. The sound
// device only logs the clip it plays.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	public enum ForceMode { VelocityChange }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {
		public Type type;
		public RequireComponent(Type type){ this.type = type; }
	}

	public class WaitForSeconds {
		public float seconds;
		public WaitForSeconds(float seconds){ this.seconds = seconds; }
	}

	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static int frameCount { get; internal set; }
	}

	public static class Debug {
		public static void Log(object message){ Console.WriteLine(message); }
	}

	public static class Input {
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static float GetAxisRaw(string axisName){
			float v;
			axes.TryGetValue(axisName, out v);
			return v;
		}
	}

	public class Camera : Behaviour {
		public static Camera mainCamera { get { return FindObjectOfType<Camera>(); } }
	}

	public class Collider : Component {
		public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
	}

	/// <summary>
	/// What the host hands to OnCollisionStay: the other collider's body and its object.
	/// </summary>
	public class Collision {
		public Rigidbody rigidbody;
		public GameObject gameObject;
		public Collision(Collider other){
			rigidbody = other.attachedRigidbody;
			gameObject = rigidbody.gameObject;
		}
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		public void AddForce(Vector3 force, ForceMode mode){ velocity += force; }
	}

	public class Texture : Object {}
	public class AudioClip : Object {}

	public class Material : Object {
		public Texture mainTexture;
	}

	public class Renderer : Component {
		public Material material = new Material();
	}

	public class AudioSource : Behaviour {
		public void PlayOneShot(AudioClip clip){ Debug.Log("sound: " + clip.name); }
	}

	public static class Resources {
		/// <summary>
		/// A blank placeholder asset of that name.
		/// </summary>
		public static T Load<T>(string path) where T : Object, new(){
			return new T{ name = path };
		}
	}
}
