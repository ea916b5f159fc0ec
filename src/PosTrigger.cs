/*
 * Tutorial checkpoint: entering the trigger deactivates the parent object tree and tells
 * TutorialManager the move step is done, and the active check stops a second call.
 */
using UnityEngine;

public class PosTrigger : MonoBehaviour {
	Vector3 targetPos = new Vector3(0,50,0);
	void OnTriggerEnter(Collider other){
		if(this.gameObject.active == false) return;
		transform.parent.gameObject.SetActiveRecursively(false);
		Singleton<TutorialManager>.Instance.FinishedMove();			
	}
}
