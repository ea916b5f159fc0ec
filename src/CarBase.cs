/*
 * Caches its props and engine, creates its health and joins the shared CarManager in Awake. Each
 * frame it passes the inputs that subclasses set on to the engine. Freezes are counted, so
 * overlapping ice effects hold the car until each has called StopIcing.
 */
using UnityEngine;

/// <summary>
/// Base of the car controllers: hands the inputs to the car physics, zero while dead or frozen,
/// and takes boost, waves, ice and rams.
/// </summary>
public class CarBase : MonoBehaviour {

	public bool isPlayerCar;
	public TeamColor teamColor;
	public bool weapnCDTime;
	public bool weapnEffectTime;
	public float boost;
	public float maxBoost = 100;
	public float hitDamage = 500;
	public float wavePower = 15;

	internal bool isDead;
	internal int dieFrame;
	internal Transform mTransform;
	internal CarProps carProps;
	internal CarHealth carHealth;
	internal CarData carData = new CarData();

	protected float throttleInput;
	protected float steerInput;

	private RGKCar_Engine carEngine;
	private int iceCount;

	void Awake(){
		mTransform = transform;
		carProps = GetComponent<CarProps>();
		carEngine = GetComponent<RGKCar_Engine>();
		carHealth = new CarHealth(this);
		Singleton<CarManager>.Instance.cars.Add(this);
	}

	void Update(){
		DoUpdate();
	}

	protected virtual void DoUpdate(){
		bool stopped = isDead || iceCount>0;
		carEngine.throttleInput = stopped?0:throttleInput;
		carEngine.steerInput = stopped?0:steerInput;
	}

	public void AddBoost(float v){
		// Example: boost 90 plus 20 clamps to maxBoost 100, and the player's HUD gets 1.0.
		boost = Mathf.Clamp(boost+v,0,maxBoost);
		if(isPlayerCar) GameManager.instance.gameWin.SetBoostValue(boost/maxBoost);
	}

	public void OnWave(Vector3 wavePos){
		Vector3 dir = (mTransform.position - wavePos).normalized;
		// Adds wavePower m/s away from the wave, and a car exactly at wavePos gets a zero
		// direction and no push.
		rigidbody.AddForce(dir*wavePower,ForceMode.VelocityChange);
	}

	public void OnIce(){
		iceCount++;
		rigidbody.velocity = Vector3.zero;
	}

	public void StopIcing(){
		iceCount--;
	}

	public void OnHit(CarBase rammer){
		carHealth.OnDamage(hitDamage,rammer);
	}
}
