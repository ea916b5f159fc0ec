/*
 * Registry that each CarBase joins in Awake; rivals are the live cars of any other team.
 */
using UnityEngine;
using System.Collections.Generic;

public class CarManager : MonoBehaviour {
	public List<CarBase> cars = new List<CarBase>();

	public CarBase[] GetRivalCars(TeamColor team){
		return cars.FindAll(c => c!=null && c.teamColor!=team).ToArray();
	}
}
