using UnityEngine;

public class PitchInfo : MonoBehaviour {
	// The solid door of each team's goal, by TeamColor.
	public GameObject[] solidDoors;

	public void ChangeDoorToSolid(TeamColor team){
		solidDoors[(int)team].SetActiveRecursively(true);
	}

	public void ChangeDoorToNormal(TeamColor team){
		solidDoors[(int)team].SetActiveRecursively(false);
	}
}
