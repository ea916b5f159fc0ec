/*
 * Drives the car components that Scene builds through trigger messages, input axes and joystick
 * drags, and checks ramming damage, keyboard and joystick steering, the pushing apart of touching
 * cars, and the tutorial marker. Each test starts from Scene.New, which clears the tutorial flag.
 */
using UnityEngine;
using Xunit;

public class CarTests {

	[Fact]
	public void RammingHitsRivalsButNotTeamMatesOrReplays(){
		Scene.New();
		CarBase car = Scene.Car(TeamColor.Red, 0, true);
		CarBase mate = Scene.Car(TeamColor.Red, 2);
		CarBase rival = Scene.Car(TeamColor.Blue, 4);
		Host.Step(0.02f);
		// A team-mate's body entering the trigger leaves its health at 2000, while a rival's drops
		// to 1500.
		Scene.Body(car).SendMessage("OnTriggerEnter", Scene.Body(mate));
		Assert.Equal(2000, mate.carHealth.health);
		Scene.Body(car).SendMessage("OnTriggerEnter", Scene.Body(rival));
		Assert.Equal(1500, rival.carHealth.health);
		GameObject ball = new GameObject("ball");
		ball.AddComponent<Rigidbody>();
		// No assertion follows, so this step passes as long as the handler does not throw for a
		// collider on a plain rigidbody object that is not a car.
		Scene.Body(car).SendMessage("OnTriggerEnter", ball.AddComponent<Collider>());
		// With the replay flag set, a further ram leaves the rival at 1500.
		Singleton<Replay>.Instance.isReplay = true;
		Scene.Body(car).SendMessage("OnTriggerEnter", Scene.Body(rival));
		Assert.Equal(1500, rival.carHealth.health);
	}

	[Fact]
	public void KeyboardDrivesTheCar(){
		Scene.New();
		TutorialManager.isInTut = true;
		CarBase car = Scene.Car(TeamColor.Red, 0, true);
		CarBase other = Scene.Car(TeamColor.Blue, 0);
		other.transform.position = new Vector3(2, 0, 0);
		Host.SetAxis("Vertical", 1);
		Scene.Run(1);
		// Full throttle for 1 s, which is 50 steps of 0.02 s, ends near z 20.
		Assert.InRange(car.transform.position.z, 19, 21);
		Assert.True(Singleton<TutorialManager>.Instance.isJoysticDone);
		Host.SetAxis("Horizontal", 1);
		Scene.Run(0.5f);
		Assert.InRange(car.transform.eulerAngles.y, 40, 50);
		Host.SetAxis("Vertical", 0);
		Host.SetAxis("Horizontal", 0);
		// With the inputs released and the car back at the origin, 12 contact reports against the
		// car 2 units to its right leave it moving at -4 in x.
		car.transform.position = Vector3.zero;
		other.transform.position = new Vector3(2, 0, 0);
		Assert.Equal(-4, Scene.Stuck(car, other).x);
		Assert.Equal(4, other.rigidbody.velocity.x);
	}

	[Fact]
	public void JoystickDrivesTheCarAlongTheCamera(){
		Scene.New();
		TutorialManager.isInTut = true;
		CarBase car = Scene.Car(TeamColor.Red, 0, true, true);
		CarBase other = Scene.Car(TeamColor.Blue, 0);
		other.transform.position = new Vector3(2, 0, 0);
		Camera.mainCamera.transform.eulerAngles = new Vector3(30, 0, 0);
		Host.Step(0.02f);
		// A drag of (10, 10) gives a steer input of 0.71, which is 10 over the drag's length of
		// √200. The camera is pitched 30 degrees.
		Scene.Hud.joystic.SendMessage("OnDrag", new Vector2(10, 10));
		Host.Step(0.02f);
		Assert.Equal(0.71f, car.GetComponent<RGKCar_Engine>().steerInput, 2);
		Scene.Hud.joystic.SendMessage("OnPress", false);
		// After a release, a drag far past the pad clamps the knob's y to 1.
		Scene.Hud.joystic.SendMessage("OnDrag", new Vector2(0, 300));
		Assert.Equal(1, Scene.Hud.joystic.position.y);
		Scene.Run(1);
		Assert.InRange(car.transform.position.z, 19, 21);
		Assert.True(Singleton<TutorialManager>.Instance.isJoysticDone);
		Scene.Hud.joystic.SendMessage("OnPress", false);
		Scene.Hud.joystic.SendMessage("OnDrag", new Vector2(100, 0));
		Scene.Run(3);
		// A sideways drag held for 3 s leaves the yaw between 85 and 90.
		Assert.InRange(car.transform.eulerAngles.y, 85, 90);
		Scene.Hud.joystic.SendMessage("OnPress", false);
		Scene.Run(0.1f);
		car.transform.position = Vector3.zero;
		Assert.Equal(-4, Scene.Stuck(car, other).x);
	}

	[Fact]
	public void MarkerHidesItselfAndEndsTheTutorial(){
		Scene.New();
		TutorialManager.isInTut = true;
		CarBase car = Scene.Car(TeamColor.Red, 0, true);
		GameObject marker = new GameObject("marker");
		GameObject trigger = Scene.Child(marker, "trigger");
		trigger.AddComponent<PosTrigger>();
		trigger.SendMessage("OnTriggerEnter", Scene.Body(car));
		// The car's body entering the trigger deactivates both the trigger and its parent, and
		// clears the tutorial flag.
		Assert.False(marker.active || trigger.active);
		Assert.False(TutorialManager.isInTut);
	}
}
