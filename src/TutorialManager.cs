using UnityEngine;

/// <summary>
/// The tutorial's move steps: pushing the stick, then driving to the marker, which ends it.
/// </summary>
public class TutorialManager : MonoBehaviour {
	public static bool isInTut;

	public bool isJoysticDone;
	public bool isMoveDone;

	public void FinishedMoveJoystic(){
		isJoysticDone = true;
	}

	public void FinishedMove(){
		isMoveDone = true;
		isInTut = false;
	}
}
