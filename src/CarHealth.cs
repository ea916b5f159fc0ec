using UnityEngine;
using System.Collections;

/// <summary>
/// At zero health the car dies, and after respawnTime it is back at full health.
/// </summary>
public class CarHealth {
	public float maxHealth = 2000;
	public float health = 2000;
	public float respawnTime = 3;

	private CarBase car;

	public CarHealth(CarBase car){
		this.car = car;
	}

	public void OnDamage(float damage,CarBase attacker){
		if(car.isDead) return;
		health -= damage;
		if(health<=0){
			health = 0;
			car.isDead = true;
			car.dieFrame = Time.frameCount;
			car.SendMessage("CarDie",SendMessageOptions.DontRequireReceiver);
			car.StartCoroutine(Respawn());
		}
	}

	IEnumerator Respawn(){
		yield return Yielder.GetWaitForSeconds(respawnTime);
		health = maxHealth;
		car.isDead = false;
		car.SendMessage("CarRespawn",SendMessageOptions.DontRequireReceiver);
	}
}
