// Stand-in for the Unity engine (not Unity's code): the object model the game's scripts call,
// Object, GameObject, Component, Behaviour and MonoBehaviour with messages and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		static bool Dead(Object o){ return (object)o == null || o.destroyed; }

		public static bool operator ==(Object a, Object b){
			if((object)a == null) return Dead(b);
			if((object)b == null) return Dead(a);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b){ return !(a == b); }
		public static implicit operator bool(Object o){ return !Dead(o); }
		public override bool Equals(object o){ return this == o as Object; }
		public override int GetHashCode(){ return base.GetHashCode(); }

		/// <summary>
		/// Destruction here is immediate, children first, and the components are marked destroyed
		/// at once; Unity defers Destroy until the end of the current frame's update.
		/// </summary>
		public static void Destroy(Object o){
			if(!o) return;
			GameObject g = o as GameObject;
			if(g != null){
				foreach(Transform c in g.transform.children.ToArray()) Destroy(c.gameObject);
				g.transform.parent = null;
				foreach(Component c in g.components) c.destroyed = true;
				Host.objects.Remove(g);
			}else{
				((Component)o).gameObject.components.Remove((Component)o);
			}
			o.destroyed = true;
		}

		public static T FindObjectOfType<T>() where T : Component {
			foreach(GameObject g in Host.objects){
				T c = g.GetComponent<T>();
				if(g.active && c) return c;
			}
			return null;
		}
	}

	public class GameObject : Object {
		public Transform transform;
		internal List<Component> components = new List<Component>();
		bool mActive = true;

		public GameObject(string name){
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			transform.name = name;
			components.Add(transform);
			Host.objects.Add(this);
		}

		/// <summary>
		/// Deactivating stops the coroutines of the object's behaviours, as Unity does.
		/// </summary>
		public bool active {
			get { return mActive; }
			set {
				mActive = value;
				if(!value) foreach(MonoBehaviour b in GetComponents<MonoBehaviour>()) b.routines.Clear();
			}
		}

		public void SetActiveRecursively(bool state){
			active = state;
			foreach(Transform c in transform.children) c.gameObject.SetActiveRecursively(state);
		}

		public T AddComponent<T>() where T : Component {
			return (T)AddComponent(typeof(T));
		}

		/// <summary>
		/// Adds what RequireComponent asks for first, then runs Awake before returning.
		/// </summary>
		public Component AddComponent(Type type){
			foreach(RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true)){
				if(!components.Exists(r.type.IsInstanceOfType)) AddComponent(r.type);
			}
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			c.name = name;
			components.Add(c);
			// Awake runs here even when the object is inactive; Unity waits until the object is
			// activated.
			if(c is MonoBehaviour) ((MonoBehaviour)c).Call("Awake", null);
			return c;
		}

		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>() where T : Component {
			return components.OfType<T>().ToArray();
		}

		/// <summary>
		/// Inactive children are searched too, whereas Unity's GetComponentInChildren without
		/// includeInactive returns only components on active objects.
		/// </summary>
		public T GetComponentInChildren<T>() where T : Component {
			T c = GetComponent<T>();
			for(int i = 0; !c && i < transform.children.Count; i++){
				c = transform.children[i].gameObject.GetComponentInChildren<T>();
			}
			return c;
		}

		/// <summary>
		/// Inactive objects receive the message too, whereas Unity sends none to them.
		/// </summary>
		public void SendMessage(string methodName, object value){
			foreach(MonoBehaviour b in GetComponents<MonoBehaviour>()) b.Call(methodName, value);
		}

		/// <summary>
		/// The options are ignored, so an unhandled message passes silently even with
		/// RequireReceiver, where Unity logs an error.
		/// </summary>
		public void SendMessage(string methodName, SendMessageOptions options){
			SendMessage(methodName, (object)null);
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() where T : Component { return gameObject.GetComponents<T>(); }
		public T GetComponentInChildren<T>() where T : Component { return gameObject.GetComponentInChildren<T>(); }

		public T GetComponentInParent<T>() where T : Component {
			for(Transform t = transform; t != null; t = t.parent){
				T c = t.GetComponent<T>();
				if(c) return c;
			}
			return null;
		}

		public void SendMessage(string methodName, object value){ gameObject.SendMessage(methodName, value); }
		public void SendMessage(string methodName, SendMessageOptions options){ gameObject.SendMessage(methodName, options); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal class Routine {
			public string name;
			public IEnumerator e;
			public float wakeAt;
			public int frame;
		}
		internal List<Routine> routines = new List<Routine>();
		internal bool started;

		/// <summary>
		/// Finds a message by name on this class or a base class, private ones too, and calls it
		/// with the value when it takes one.
		/// </summary>
		internal object Call(string methodName, object value){
			for(Type t = GetType(); t != typeof(MonoBehaviour); t = t.BaseType){
				MethodInfo m = Array.Find(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly), x => x.Name == methodName);
				if(m != null) return m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new object[]{ value }, null);
			}
			return null;
		}

		/// <summary>
		/// Runs the routine to its first yield at once.
		/// </summary>
		public void StartCoroutine(IEnumerator routine){
			Run(new Routine{ e = routine });
		}

		public void StartCoroutine(string methodName){
			Run(new Routine{ name = methodName, e = (IEnumerator)Call(methodName, null) });
		}

		public void StopCoroutine(string methodName){
			routines.RemoveAll(r => r.name == methodName);
		}

		void Run(Routine r){
			routines.Add(r);
			Advance(r);
		}

		void Advance(Routine r){
			r.frame = Time.frameCount;
			if(!r.e.MoveNext()){
				routines.Remove(r);
				return;
			}
			WaitForSeconds w = r.e.Current as WaitForSeconds;
			r.wakeAt = w == null ? 0 : Time.time + w.seconds;
		}

		/// <summary>
		/// Resumes, once a frame, each routine whose wait is over.
		/// </summary>
		internal void RunRoutines(){
			foreach(Routine r in routines.ToArray()){
				if(routines.Contains(r) && r.frame < Time.frameCount && Time.time >= r.wakeAt) Advance(r);
			}
		}
	}
}
