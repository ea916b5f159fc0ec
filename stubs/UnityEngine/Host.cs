// Not Unity API: the host's side of the engine stand-in, what Unity's player loop does. It holds
// the scene, advances frames, sets input axes and clears the scene.
using System.Collections.Generic;

namespace UnityEngine {

	public static class Host {
		internal static List<GameObject> objects = new List<GameObject>();

		/// <summary>
		/// One frame of dt seconds: Start for behaviours not yet started, then Update, then the
		/// coroutines that are due.
		/// </summary>
		public static void Step(float dt){
			Time.deltaTime = dt;
			Time.time += dt;
			Time.frameCount++;
			List<MonoBehaviour> live = new List<MonoBehaviour>();
			foreach(GameObject g in objects.ToArray()) if(g.active) live.AddRange(g.GetComponents<MonoBehaviour>());
			foreach(MonoBehaviour b in live){
				if(b && b.enabled && !b.started){
					b.started = true;
					b.Call("Start", null);
				}
			}
			foreach(MonoBehaviour b in live) if(b && b.enabled && b.gameObject.active) b.Call("Update", null);
			foreach(MonoBehaviour b in live) if(b) b.RunRoutines();
		}

		public static void SetAxis(string axisName, float value){
			Input.axes[axisName] = value;
		}

		public static void Clear(){
			foreach(GameObject g in objects.ToArray()) Object.Destroy(g);
			Input.axes.Clear();
		}
	}
}
