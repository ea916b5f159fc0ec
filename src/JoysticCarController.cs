/*
 * Drives a car from the on-screen joystick. Each DoUpdate reads the stick vector, uses its length
 * as throttle, and turns it into a steering value relative to the camera (CamDir) or to the car
 * (CarDir), then hands over to CarBase.DoUpdate. A car held against another car for 0.2 s pushes
 * both apart.
 */
using UnityEngine;

public class JoysticCarController : CarBase {

	internal JoystickController joystic;
	public Transform mainCam;
	private GameSession session;

	public MoveDirection dir = MoveDirection.Camera;

	private Vector2 pos;
	void Start(){ 
		mainCam = Camera.mainCamera.transform;
		session = GameManager.instance.gameSession;
		joystic = GameManager.instance.gameWin.joystic;
	}
	
	protected override void DoUpdate () {
		if(joystic==null) return;
		pos = joystic.position;
			throttleInput = pos.magnitude;
			// Small sideways drift while pushing forward is snapped to straight ahead.
			if(pos.y > 0 && Mathf.Abs(pos.x) < 0.1f){
				pos.x = 0;
			}
		if(TutorialManager.isInTut && throttleInput>0.5f ){
			Singleton<TutorialManager>.Instance.FinishedMoveJoystic();
		}

			// Below 0.01 the stick counts as released and both inputs are zeroed.
			if(throttleInput > 0.01f){
				if(dir == MoveDirection.Camera){
					CamDir();
				}else if(dir == MoveDirection.Car){
					CarDir();
				}
			}else{
				throttleInput = steerInput = 0;
			}
		base.DoUpdate();
	}
	
	void CamDir(){
		Vector3 fwd = mainCam.forward;
		fwd.y = 0;
		// Turns the camera's flat forward by the stick angle and scales it to the stick length,
		// then expresses it in car space so CarDir can steer by it.
		Quaternion q = Quaternion.LookRotation(new Vector3(pos.x , 0 , pos.y));
		Vector3 carFwdTarget = q * fwd.normalized * throttleInput;
		carFwdTarget = mTransform.InverseTransformDirection(carFwdTarget);
		pos.x = carFwdTarget.x;
		pos.y = carFwdTarget.z;
		CarDir();
	}
	
	void CarDir(){
		// A target behind the car gives full lock toward its side; otherwise steering is x over
		// stick length, e.g. stick (0.3, 0.4) has length 0.5 and steers 0.6.
		if(pos.y<0){
			if(pos.x>0){
				steerInput = 1;
			}else{
				steerInput = -1;
			}
		}else{
			steerInput = pos.x / throttleInput;
		}
	}


	private GameObject lastCollider;
	private float colliderTime;
	public void OnCollisionStay(Collision c){
	
		if(c.gameObject.GetComponent<CarBase>()==null) return;

		// The 0.2 s contact timer restarts whenever the touching car changes.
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
			// Clearing it restarts the timer, so the push repeats every 0.2 s while contact lasts.
			lastCollider=null;
		}
	}
}
