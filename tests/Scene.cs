using System;
using System.Reflection;
using UnityEngine;

// The stand-in engine is static, so tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds in code what a scene would hold: camera, GameManager with its HUD, cars as their prefab
/// holds them.
/// </summary>
static class Scene {
	public static GameWinView Hud;

	public static void New(){
		Host.Clear();
		TutorialManager.isInTut = false;
		GlobalData.gameType = GameType.Normal;
		new GameObject("Camera").AddComponent<Camera>();
		GameManager gm = new GameObject("GameManager").AddComponent<GameManager>();
		gm.gameWin = Hud = View<GameWinView>();
	}

	/// <summary>
	/// A view whose GameObject and widget fields each get an object (arrays three), each object
	/// under a panel of its own and holding a caption label.
	/// </summary>
	public static T View<T>() where T : MonoBehaviour {
		T view = new GameObject(typeof(T).Name).AddComponent<T>();
		foreach(FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)){
			Type t = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
			if(t != typeof(GameObject) && !t.IsSubclassOf(typeof(Component))) continue;
			Array items = Array.CreateInstance(t, 3);
			for(int i = 0; i < 3; i++){
				GameObject go = Child(Child(view.gameObject, f.Name + " panel"), f.Name);
				Child(go, "caption").AddComponent<UILabel>();
				items.SetValue(t == typeof(GameObject) ? go : go.AddComponent(t), i);
			}
			f.SetValue(view, f.FieldType.IsArray ? items : items.GetValue(0));
		}
		return view;
	}

	public static GameObject Child(GameObject parent, string name){
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}

	/// <summary>
	/// A car at z on the pitch, facing +z: body, CarProps, engine, controller, and a child collider
	/// with CarTrigger.
	/// </summary>
	public static CarBase Car(TeamColor team, float z, bool player = false, bool joystick = false){
		GameObject go = new GameObject(team + " car");
		go.transform.position = new Vector3(0, 0, z);
		go.AddComponent<Rigidbody>();
		CarProps props = go.AddComponent<CarProps>();
		props.missilePos = props.shieldPos = go.transform;
		go.AddComponent<RGKCar_Engine>();
		CarBase car = (CarBase)go.AddComponent(joystick ? typeof(JoysticCarController) : typeof(RGKCar_C2_Human));
		car.teamColor = team;
		car.isPlayerCar = player;
		Child(go, "body").AddComponent<Collider>().gameObject.AddComponent<CarTrigger>();
		return car;
	}

	public static Collider Body(CarBase car){
		return car.GetComponentInChildren<Collider>();
	}

	public static void Run(float seconds){
		for(int i = 0; i < Math.Round(seconds / 0.02f); i++) Host.Step(0.02f);
	}

	/// <summary>
	/// Reports the two cars touching for 0.24 s, as the physics would, and returns the first one's
	/// velocity.
	/// </summary>
	public static Vector3 Stuck(CarBase car, CarBase other){
		for(int i = 0; i < 12; i++){
			car.SendMessage("OnCollisionStay", new Collision(Body(other)));
			Host.Step(0.02f);
		}
		return car.rigidbody.velocity;
	}
}

/// <summary>
/// A ball that counts the OnIce messages it gets.
/// </summary>
class Ball : MonoBehaviour {
	public int ices;
	void OnIce(){ ices++; }
}
