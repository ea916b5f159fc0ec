/*
 * Builds in code a camera, a HUD holding a GameWinView and its prop widgets, a GameManager
 * pointing at that HUD, a pitch with two solid doors and a ball, and two cars of opposite teams.
 * It then advances the scene frame by frame through Host.Step and prints four scenes in turn on
 * the same objects: driving, two missile hits, an ice freeze, and spending the prop's charges
 * until they refill.
 */
using System;
using UnityEngine;

/// <summary>
/// Plays the host's part: builds in code what the scene would hold, runs it frame by frame and
/// prints what happens.
/// </summary>
static class Program {
	/// <summary>
	/// Seconds per frame, so Run(1) steps Math.Round(1/0.02) = 50 frames and Run(3.1f) steps 155.
	/// </summary>
	const float dt = 0.02f;

	static GameObject Child(GameObject parent, string name){
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}

	static T Widget<T>(GameObject hud, string name) where T : Component {
		return Child(hud, name).AddComponent<T>();
	}

	// A car as its prefab holds it.
	static CarBase Car(string name, TeamColor team, Vector3 pos, Type controller){
		GameObject go = new GameObject(name);
		go.transform.position = pos;
		go.AddComponent<Rigidbody>();
		CarProps props = go.AddComponent<CarProps>();
		props.missilePos = Child(go, "missilePos").transform;
		props.missilePos.localPosition = new Vector3(0, 0.5f, 2);
		props.shieldPos = Child(go, "shieldPos").transform;
		// CarProps and RGKCar_Engine must exist before the controller is added, because
		// AddComponent runs CarBase.Awake at once, and Awake fetches both with GetComponent and
		// registers the car with CarManager.
		go.AddComponent<RGKCar_Engine>();
		CarBase car = (CarBase)go.AddComponent(controller);
		car.teamColor = team;
		// The collider sits on a child, so a missile's GetComponentInParent climbs from it up to
		// the car.
		Child(go, "body").AddComponent<Collider>().gameObject.AddComponent<CarTrigger>();
		go.AddComponent<Renderer>().material.mainTexture = Resources.Load<Texture>(name + "Texture");
		go.AddComponent<ChangeCarDieTexture>().carDieTexture = Resources.Load<Texture>("CarDieTexture");
		go.AddComponent<RGKCar_Setup>().carIndex = 1;
		OrnamentPos ornament = Child(go, "ornament").AddComponent<OrnamentPos>();
		ornament.part1 = Child(ornament.gameObject, "part1").transform;
		ornament.part2 = Child(ornament.gameObject, "part2").transform;
		return car;
	}

	static void Run(float seconds){
		for(int i = 0; i < Math.Round(seconds / dt); i++) Host.Step(dt);
	}

	// Runs frames until the flying missile is within a metre and a half of the car, then reports
	// the touch as the physics would.
	static void HitWith(SimpleMissile missile, CarBase car){
		while((missile.transform.position - car.transform.position).magnitude > 1.5f) Host.Step(dt);
		// No physics runs, so the touch is delivered by hand: the missile's OnTriggerEnter gets
		// the collider on the car's body child.
		missile.SendMessage("OnTriggerEnter", car.GetComponentInChildren<Collider>());
	}

	static void Main(){
		new GameObject("Main Camera").AddComponent<Camera>();
		GameObject hud = new GameObject("GameWinView");
		GameWinView win = hud.AddComponent<GameWinView>();
		win.propIcon = Widget<UISprite>(hud, "propIcon");
		win.propCD = Widget<UISprite>(hud, "propCD");
		win.iceTexture = Widget<UITexture>(hud, "iceTexture");
		win.propCD.enabled = win.iceTexture.enabled = false;
		// GameManager's Awake publishes the instance inside AddComponent, so gameWin is set before
		// any car's AddBoost reads it.
		new GameObject("GameManager").AddComponent<GameManager>().gameWin = win;

		PitchInfo pitchInfo = new GameObject("Pitch").AddComponent<PitchInfo>();
		pitchInfo.solidDoors = new[]{ Child(pitchInfo.gameObject, "RedSolidDoor"), Child(pitchInfo.gameObject, "BlueSolidDoor") };
		PitchManager pitch = pitchInfo.gameObject.AddComponent<PitchManager>();
		pitch.pitchInfo = pitchInfo;
		pitch.balls = new[]{ new GameObject("Ball").transform };

		Singleton<GameDataManager>.Instance.playerData.weaponID = 0;
		CarBase player = Car("RedCar", TeamColor.Red, Vector3.zero, typeof(RGKCar_C2_Human));
		player.isPlayerCar = true;
		// Plain CarBase never sets its own inputs, so the rival sits still 40 m ahead on z.
		CarBase rival = Car("BlueCar", TeamColor.Blue, new Vector3(0, 0, 40), typeof(CarBase));
		Host.Step(dt);

		Console.WriteLine("1. Drive: Vertical held at 1 for a second");
		Host.SetAxis("Vertical", 1);
		Run(1);
		Host.SetAxis("Vertical", 0);
		Console.WriteLine("   the player's car is at " + player.transform.position + ", the rival at " + rival.transform.position);

		Console.WriteLine("2. Fire the default " + player.carProps.currentProp + " twice");
		for(int i = 0; i < 2; i++){
			player.carProps.UseCurrentProp();
			// A missile that hits is destroyed at once, so this search finds the one just fired
			// rather than the previous one.
			HitWith(UnityEngine.Object.FindObjectOfType<SimpleMissile>(), rival);
			Console.WriteLine("   hit: rival health " + rival.carHealth.health + ", dead " + rival.isDead + ", texture " + rival.renderer.material.mainTexture.name);
		}
		// 3.1 s outlasts CarHealth's 3 s respawnTime, so if the hits killed the rival, its Respawn
		// coroutine has already resumed.
		Run(3.1f);
		Console.WriteLine("   3.1 s later: rival dead " + rival.isDead + ", health " + rival.carHealth.health + ", texture " + rival.renderer.material.mainTexture.name);

		Console.WriteLine("3. Pick up Ice and use it");
		player.carProps.OnGetProp(PropType.Ice);
		player.carProps.UseCurrentProp();
		Console.WriteLine("   rival frozen " + rival.carProps.isIcing + "; the HUD's ice widget (the player's own freeze) shown " + win.iceTexture.enabled);
		float iceStart = Time.time;
		while(rival.carProps.isIcing) Host.Step(dt);
		Console.WriteLine("   rival thawed after " + (Time.time - iceStart).ToString("F1") + " s");

		Console.WriteLine("4. Use up the " + player.carProps.currentProp + " charges (" + player.carProps.numberOfProp + ")");
		while(player.carProps.UseCurrentProp()) Host.Step(dt);
		// Once every charge has been fired, this reports every 3 s while the count stays at zero,
		// and it ends only when charges return.
		while(player.carProps.numberOfProp == 0){
			Console.WriteLine("   " + player.carProps.numberOfProp + " charges, icon " + win.propIcon.spriteName + ", CD fill " + win.propCD.fillAmount.ToString("F2"));
			Run(3);
		}
		Console.WriteLine("   refilled: " + player.carProps.numberOfProp + " charges, icon " + win.propIcon.spriteName + ", CD shown " + win.propCD.enabled);
	}
}
