/*
 * Passes a hit on when this trigger, found under a car's rigidbody, touches a car of another team:
 * the touched car gets OnHit with this car as the hitter.
 */
using UnityEngine;

public class CarTrigger : MonoBehaviour {
	CarBase mController;
	// Use this for initialization
	void Start () {
		mController = collider.attachedRigidbody.GetComponent<CarBase>();
	}
	
	public void OnTriggerEnter(Collider c){
		if(mController==null) return;
		// A dead car still hits only during the frame it died; replays produce no hits.
		if(mController.isDead && mController.dieFrame!=Time.frameCount) return;
		if(Singleton<Replay>.Instance.isReplay) return;

		CarBase other = c.attachedRigidbody.GetComponent<CarBase>();
		// Only hits on a car of another team count.
		if(other==null || other.teamColor==mController.teamColor) return;
		// The impact particle is spawned only when the player's car is involved.
		if(mController.isPlayerCar || other.isPlayerCar){
			Transform temp = PoolManager.Pools ["Particle"].Spawn ("zhuangqiutexiao", transform.position);
			temp.parent = transform;
		}
		other.OnHit(mController);
	}
}
