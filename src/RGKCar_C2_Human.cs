/*
 * Drives a car from the input axes named by the two binding strings. DoUpdate reads raw throttle
 * and steering, reports tutorial movement, then runs CarBase.DoUpdate. After touching another car
 * for 0.2 s, both cars get a 4 unit/s velocity change apart on the ground plane and the timer
 * restarts.
 */
using UnityEngine;

[RequireComponent(typeof(RGKCar_Engine))]
public class RGKCar_C2_Human : CarBase
{
	public string ControlsThrottleBinding = "Vertical";
	public string ControlsSteeringBinding = "Horizontal";

	private GameObject lastCollider;
	private float colliderTime;

	protected override void DoUpdate()
	{
		throttleInput = Input.GetAxisRaw(ControlsThrottleBinding);
		steerInput = Input.GetAxisRaw(ControlsSteeringBinding);
		// A throttle above 0.5 counts as finishing the tutorial move step.
		if(TutorialManager.isInTut && throttleInput>0.5f ){
			Singleton<TutorialManager>.Instance.FinishedMoveJoystic();
		}
		base.DoUpdate();
	}
	
	
	public void OnCollisionStay(Collision c){

		if(c.gameObject.GetComponent<CarBase>()==null) return;

		if(lastCollider==null || lastCollider!=c.gameObject){
			lastCollider = c.gameObject;
			colliderTime=0;
		}

		if(colliderTime<0.2f){
			colliderTime+=Time.deltaTime;
		}else{
			Vector3 v = (mTransform.position - c.rigidbody.transform.position).normalized;
			v.y=0;
			this.rigidbody.AddForce(4*v,ForceMode.VelocityChange);
			c.rigidbody.AddForce(-4*v,ForceMode.VelocityChange);
			lastCollider=null;
		}
	}
}
