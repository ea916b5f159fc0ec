// Stand-in for the Racing Game Kit asset's car parts (not its code). RGKCar_Engine is the car
// physics, reduced to this: each frame it turns the car by the steer input and moves it forward by
// the throttle input that CarBase hands it. RGKCar_Setup holds the car's index.
using UnityEngine;

public class RGKCar_Engine : MonoBehaviour {
	public float throttleInput, steerInput;
	public float maxSpeed = 20, maxTurn = 90;

	void Update(){
		transform.rotation = transform.rotation * Quaternion.Euler(0, steerInput * maxTurn * Time.deltaTime, 0);
		transform.position += transform.forward * (throttleInput * maxSpeed * Time.deltaTime);
	}
}

public class RGKCar_Setup : MonoBehaviour {
	public int carIndex;
}
