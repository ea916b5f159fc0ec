/*
 * Checks the car's weapon slot and each prop's effect through CarProps and the HUD that Scene
 * builds. Player gives every test a new scene with a red player car at the origin, whose weapon
 * comes from the player data it sets. Timings are checked by running whole 0.02 s steps with
 * Scene.Run and asserting on either side of an expected end, so each pair of runs brackets a
 * duration.
 */
using UnityEngine;
using Xunit;

public class PropsTests {

	/// <summary>
	/// Sets the weapon and ornament ids before the car is made, so these values must be written
	/// ahead of Scene.Car.
	/// </summary>
	static CarBase Player(int weaponID, int orID = 0){
		Scene.New();
		PlayerData data = Singleton<GameDataManager>.Instance.playerData;
		data.weaponID = weaponID;
		data.orID = orID;
		return Scene.Car(TeamColor.Red, 0, true);
	}

	[Fact]
	public void DefaultWeaponComesFromPlayerData(){
		// With weapon id 0 and ornament id 10, the slot starts with 5 missiles.
		CarBase car = Player(0, 10);
		Host.Step(0.02f);
		Assert.Equal(PropType.Missile, car.carProps.currentProp);
		Assert.Equal(5, car.carProps.numberOfProp);
		Assert.True(Scene.Hud.propIcon.enabled);
		Assert.Equal(PropsSystem.Instance.GetSpriteName(PropType.Missile), Scene.Hud.propIcon.spriteName);
	}

	[Fact]
	public void UsingTheDefaultEmptiesItAndItsCooldownRefillsIt(){
		CarProps props = Player(1).carProps;
		Host.Step(0.02f);
		// Weapon id 1 holds a single use, and a second use fails while the count is 0.
		Assert.True(props.UseCurrentProp());
		Assert.Equal(0, props.numberOfProp);
		Assert.False(props.UseCurrentProp());
		// After 7.5 s the cooldown fill reads 0.5. After a further 7.6 s, 15.1 s in all, one use
		// is back and the cooldown widget is hidden.
		Scene.Run(7.5f);
		Assert.True(Scene.Hud.propCD.enabled);
		Assert.Equal(0.5f, Scene.Hud.propCD.fillAmount, 1);
		Scene.Run(7.6f);
		Assert.Equal(1, props.numberOfProp);
		Assert.False(Scene.Hud.propCD.enabled);
	}

	[Fact]
	public void CdPerkHalvesTheCooldownAndEffectPerkLengthensTheEffect(){
		CarBase car = Player(6);
		// Both perks on: the weapon is refilled by 5.1 s, and the shield lasts past 14.9 s but not
		// to 15.1 s.
		car.weapnCDTime = car.weapnEffectTime = true;
		Host.Step(0.02f);
		car.carProps.UseCurrentProp();
		Scene.Run(5.1f);
		Assert.Equal(1, car.carProps.numberOfProp);
		car.carProps.UseProp(PropType.Shield);
		Scene.Run(14.9f);
		Assert.True(car.carProps.isShield);
		Scene.Run(0.2f);
		Assert.False(car.carProps.isShield);
	}

	[Fact]
	public void PickUpsAddBoostOrReplaceTheWeaponUntilItIsUsedUp(){
		CarBase car = Player(0);
		Host.Step(0.02f);
		// The big speed ball fills the boost to 1 and leaves the missile in the slot.
		car.carProps.OnGetProp(PropType.SpeedBallBig);
		Assert.Equal(1f, Scene.Hud.boostFill.fillAmount);
		Assert.Equal(PropType.Missile, car.carProps.currentProp);
		car.carProps.OnGetProp(PropType.Ice);
		Assert.Equal(PropType.Ice, car.carProps.currentProp);
		Assert.Equal(PropsSystem.Instance.GetSpriteName(PropType.Ice), Scene.Hud.propIcon.spriteName);
		// The picked-up Ice replaces the weapon only for one use. The missile then comes back with
		// 3 left.
		car.carProps.UseCurrentProp();
		Assert.Equal(PropType.Missile, car.carProps.currentProp);
		Assert.Equal(3, car.carProps.numberOfProp);
	}

	[Fact]
	public void FlyingWeaponsReachARivalThroughTheirOwnObject(){
		foreach(PropType type in new[]{ PropType.Missile, PropType.SeekMissile, PropType.Claw, PropType.Mine }){
			// Player makes a new scene on each pass, so every prop type starts from an empty
			// field. The rival sits at (5, 0, 10).
			CarBase car = Player(0);
			CarBase rival = Scene.Car(TeamColor.Blue, 10);
			rival.transform.position = new Vector3(5, 0, 10);
			Host.Step(0.02f);
			car.carProps.UseProp(type);
			SimpleMissile prop = Object.FindObjectOfType<SimpleMissile>();
			Vector3 start = prop.transform.position;
			Scene.Run(0.1f);
			// In 0.1 s the flying props move more than 3 units in z, while the mine stays put.
			Assert.True(type == PropType.Mine ? prop.transform.position.z == start.z : prop.transform.position.z > start.z + 3);
			// The shooter's own body does not use up the prop. The rival's body destroys it, which
			// makes the object test false.
			prop.SendMessage("OnTriggerEnter", Scene.Body(car));
			Assert.True(prop);
			prop.SendMessage("OnTriggerEnter", Scene.Body(rival));
			Assert.False(prop);
			float health = rival.carHealth.health;
			// Claw throws the rival back at below -20 in z. A mine leaves it at 800 and the others
			// leave it at 1000.
			if(type == PropType.Claw) Assert.True(rival.rigidbody.velocity.z < -20);
			else Assert.Equal(type == PropType.Mine ? 800 : 1000, health);
		}
	}

	[Fact]
	public void SeekMissileTurnsTowardItsTarget(){
		CarBase car = Player(0);
		CarBase rival = Scene.Car(TeamColor.Blue, 10);
		rival.transform.position = new Vector3(20, 0, 0);
		Host.Step(0.02f);
		car.carProps.UseProp(PropType.SeekMissile);
		Scene.Run(0.2f);
		// The rival is 20 units to the side, and within 0.2 s the missile has gone past x 5.
		Assert.True(Object.FindObjectOfType<SeekMissile>().transform.position.x > 5);
	}

	[Fact]
	public void IceFreezesRivalsWithin30AndSparesTeamMates(){
		CarBase car = Player(0);
		// The car is at z 0, so the rivals at 29 and 31 bracket a radius of 30. The team-mate at 5
		// is in range but is spared.
		CarBase mate = Scene.Car(TeamColor.Red, 5);
		CarBase near = Scene.Car(TeamColor.Blue, 29);
		CarBase far = Scene.Car(TeamColor.Blue, 31);
		Ball ball = new GameObject("ball").AddComponent<Ball>();
		ball.transform.position = new Vector3(0, 0, 20);
		Singleton<PitchManager>.Instance.balls = new[]{ ball.transform };
		Host.Step(0.02f);
		car.carProps.UseProp(PropType.Ice);
		Assert.True(near.carProps.isIcing);
		Assert.False(far.carProps.isIcing || mate.carProps.isIcing);
		// The ball at z 20 gets exactly one OnIce message.
		Assert.Equal(1, ball.ices);
		Host.SetAxis("Vertical", 1);
		Scene.Run(2);
		// The frozen car holds at z 29 for 2 s with the throttle down.
		Assert.Equal(29, near.transform.position.z);
		// A second hit at 2 s keeps the car frozen at 4 s and frees it by 5.1 s, after which it
		// moves again.
		near.carProps.OnPropAttack(PropType.Ice, car.gameObject);
		Scene.Run(2);
		Assert.True(near.carProps.isIcing);
		Scene.Run(1.1f);
		Assert.False(near.carProps.isIcing);
		Scene.Run(0.1f);
		Assert.True(near.transform.position.z > 29);
	}

	[Fact]
	public void WaveHitsNearRivalsSoonerAndPushesThemAway(){
		CarBase car = Player(0);
		CarBase near = Scene.Car(TeamColor.Blue, 6);
		CarBase far = Scene.Car(TeamColor.Blue, 27);
		Host.Step(0.02f);
		car.carProps.UseProp(PropType.Wave);
		Scene.Run(0.16f);
		Assert.Equal(1800, near.carHealth.health);
		Assert.True(near.rigidbody.velocity.z > 0);
		Assert.Equal(2000, far.carHealth.health);
		Scene.Run(0.3f);
		Assert.Equal(1800, far.carHealth.health);
	}

	[Fact]
	public void TimeStopFreezesAllOtherCarsAndBallsAndARepeatExtendsIt(){
		CarBase car = Player(0);
		CarBase mate = Scene.Car(TeamColor.Red, 5);
		CarBase rival = Scene.Car(TeamColor.Blue, 100);
		Ball ball = new GameObject("ball").AddComponent<Ball>();
		Singleton<PitchManager>.Instance.balls = new[]{ ball.transform };
		Host.Step(0.02f);
		car.carProps.UseProp(PropType.TimeStop);
		// Time stop covers team-mates as well as rivals, but not the user.
		Assert.True(mate.carProps.isTimeStoping && rival.carProps.isTimeStoping);
		Assert.False(car.carProps.isTimeStoping);
		Assert.Equal(1, ball.ices);
		Scene.Run(3);
		// The repeat hit at 3 s keeps the rival stopped at 6 s, when the mate is already free, and
		// ends by 8.1 s.
		rival.carProps.OnPropAttack(PropType.TimeStop, car.gameObject);
		Scene.Run(3);
		Assert.True(rival.carProps.isTimeStoping);
		Assert.False(mate.carProps.isTimeStoping);
		Scene.Run(2.1f);
		Assert.False(rival.carProps.isTimeStoping);
	}

	[Fact]
	public void ShieldBlocksAttacksAndARepeatExtendsIt(){
		CarBase car = Player(0);
		CarBase rival = Scene.Car(TeamColor.Blue, 10);
		Host.Step(0.02f);
		car.carProps.UseProp(PropType.Shield);
		// A missile against the shielded car leaves its health at 2000.
		car.carProps.OnPropAttack(PropType.Missile, rival.gameObject);
		Assert.Equal(2000, car.carHealth.health);
		Scene.Run(6);
		// Used again at 6 s, the shield is still up at 12 s and gone by 16.1 s.
		car.carProps.UseProp(PropType.Shield);
		Scene.Run(6);
		Assert.True(car.carProps.isShield);
		Scene.Run(4.1f);
		Assert.False(car.carProps.isShield);
	}

	[Fact]
	public void SpikeAndSolidDoorLastTheirTime(){
		CarBase car = Player(0);
		PitchInfo pitch = new GameObject("pitch").AddComponent<PitchInfo>();
		pitch.solidDoors = new[]{ new GameObject("red door"), new GameObject("blue door") };
		// The red door starts inactive, so its activation shows that SolidDoor took effect.
		pitch.solidDoors[0].active = false;
		Singleton<PitchManager>.Instance.pitchInfo = pitch;
		Host.Step(0.02f);
		car.carProps.UseProp(PropType.Spike);
		car.carProps.UseProp(PropType.SolidDoor);
		Assert.True(car.carProps.isUsingSpike && pitch.solidDoors[0].active);
		// Both effects end within 10.1 s.
		Scene.Run(10.1f);
		Assert.False(car.carProps.isUsingSpike || pitch.solidDoors[0].active);
	}

	[Fact]
	public void TwoMissilesKillAndTheCarRespawns(){
		CarBase car = Player(0);
		CarBase rival = Scene.Car(TeamColor.Blue, 10);
		ChangeCarDieTexture look = rival.gameObject.AddComponent<ChangeCarDieTexture>();
		rival.gameObject.AddComponent<Renderer>().material.mainTexture = new Texture();
		look.carDieTexture = new Texture();
		Host.Step(0.02f);
		// One missile leaves the rival alive, and two kill it, swapping in the die texture.
		rival.carProps.OnPropAttack(PropType.Missile, car.gameObject);
		Assert.False(rival.isDead);
		rival.carProps.OnPropAttack(PropType.Missile, car.gameObject);
		Assert.True(rival.isDead);
		Assert.Equal(look.carDieTexture, rival.renderer.material.mainTexture);
		// Within 3.1 s the rival respawns at 2000 health with its texture changed back.
		Scene.Run(3.1f);
		Assert.False(rival.isDead);
		Assert.Equal(2000, rival.carHealth.health);
		Assert.NotEqual(look.carDieTexture, rival.renderer.material.mainTexture);
	}
}
