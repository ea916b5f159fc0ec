/*
 * Runs a car's weapon props: a default weapon chosen at Start from player data, with its own
 * charges and cooldown, and picked-up weapons that replace it until their charges run out.
 * UseCurrentProp checks CanUseProp, spends one charge through UseProp (which dispatches to a
 * per-weapon method), then falls back to SetDefaultProp or starts the StartPropCD coroutine when
 * charges reach zero. Hits from other cars arrive through OnPropAttack on the target's own
 * CarProps, which ignores dead or shielded cars. Timed effects keep a flag plus a coroutine
 * started by name, so a repeat restarts its timer instead of stacking.
 */
using UnityEngine;
using System.Collections;

public class CarProps : MonoBehaviour {

	public PropType currentProp = PropType.Missile;
	public int numberOfProp;

	internal bool isUsingDefault;
	internal PropType defaultProp;
	internal bool isDefaultInCD;
	public int defaultPropNum;
	internal float propCD=5;

	private CarBase controller;
	private bool isUserControl;
	private Transform mTransform;

	/// <summary>
	/// Extra charges added to the default weapon's count in Start.
	/// </summary>
	private int weaponNumExt=0;

	/// <summary>
	/// propTypesArr and propTimeCDArr are parallel and indexed by the player's weaponID, e.g.
	/// weaponID 8 gives SolidDoor with a 30 s cooldown, or 15 s once halved by weapnCDTime.
	/// </summary>
	private PropType[] propTypesArr = {PropType.Missile,PropType.Shield,PropType.Wave,PropType.Spike,PropType.Ice,PropType.Mine,
							PropType.Claw,PropType.SeekMissile,PropType.SolidDoor,PropType.TimeStop};
	private float[] propTimeCDArr ={ 15,15,15,15,15,15,10,15,30,20 };
	/// <summary>
	/// Time.time at which the current default cooldown ends; SetDefaultProp also sends it to the UI
	/// when it switches back while the cooldown is still running.
	/// </summary>
	private float endTime;

	float damageRatio = 1;

	void Awake () {
		mTransform = transform;
	}

	void Start(){
		controller = GetComponent<CarBase>();
		// The rest of the component dereferences controller, so it turns itself off instead of
		// running without one.
		if(controller==null) {
			this.enabled = false;
			return;
		}
		isUserControl = controller.isPlayerCar;
		// Only the player's car reads player data; other cars keep the field defaults until they
		// pick something up.
		if(isUserControl){

			//策划：黑色超跑武器伤害加倍
			if(Singleton<GameDataManager>.Instance.playerData.orID==9){
				damageRatio = 2;
			}

			//紫色炸弹，武器数+2
			if(Singleton<GameDataManager>.Instance.playerData.orID==10){
				weaponNumExt = 2;
			}

			//需求调整强制赋值
			int pt_idx = Singleton<GameDataManager>.Instance.playerData.weaponID;
			// A negative weaponID is clamped to 0 (Missile); an ID past the array ends leaves
			// defaultProp and propCD at their field values.
			if(pt_idx<0) pt_idx=0;
			Debug.Log("dbg--错误下标越界武器ID是："+pt_idx+"长度是"+propTypesArr.Length);

			if(pt_idx>=0 && pt_idx<propTypesArr.Length) defaultProp = propTypesArr[pt_idx];
			if(pt_idx>=0 && pt_idx<propTimeCDArr.Length) propCD = propTimeCDArr[pt_idx];

			//cd时间减半
			if(controller.weapnCDTime) propCD *= 0.5f;

			// Missile starts with 3 charges and any other default with 1, then weaponNumExt is
			// added, e.g. orID 10 with a Missile default gives 5.
			if(defaultProp == PropType.Missile){
				defaultPropNum = 3;
			}else{
				defaultPropNum = 1;
			}

			defaultPropNum += weaponNumExt;

			// Must follow the charge calculation, because SetDefaultProp copies defaultPropNum
			// into numberOfProp.
			SetDefaultProp ();
			GameManager.instance.gameWin.SetPropIcon(currentProp);
		}
	}

	/// <summary>
	/// While the default is cooling down it is selected with zero charges, and StartPropCD refills
	/// it when the cooldown ends because isUsingDefault is set here.
	/// </summary>
	public void SetDefaultProp(){
		currentProp = defaultProp;
		if(isDefaultInCD){
			numberOfProp = 0;
			if(isUserControl){
				GameManager.instance.gameWin.StartPropCD(propCD,endTime);
			}
		}else{
			numberOfProp = defaultPropNum;
		}
		isUsingDefault = true;
	}

	/// <summary>
	/// Speed balls only add boost and leave the weapon as it is; any other prop replaces the
	/// current weapon and drops its remaining charges (3 for Missile, 1 otherwise).
	/// </summary>
	public void OnGetProp(PropType prop){
		switch (prop)
		{
		case PropType.SpeedBallBig:
			controller.AddBoost(100);
			if(controller.isPlayerCar) Singleton<AudioManager>.Instance.PlayPropSfx(PropType.SpeedBallBig);
			break;
		case PropType.SpeedBallSmall:
			controller.AddBoost(10);
			if(controller.isPlayerCar) Singleton<AudioManager>.Instance.PlayPropSfx(PropType.SpeedBallSmall);
			break;
		default:
			if(controller.isPlayerCar) Singleton<AudioManager>.Instance.GetWeapon();
			isUsingDefault = false;
			if(prop==PropType.Missile){
				numberOfProp = 3;
			}else{
				numberOfProp = 1;
			}
			currentProp = prop;
			if(isUserControl){
				GameManager.instance.gameWin.SetPropIcon(currentProp);
			}
			break;
		}
	}

	private bool CanUseProp(){
		// NULL is the state DiscardProp leaves behind.
		return currentProp!=PropType.NULL && numberOfProp>0 && !controller.isDead;
	}

	/// <summary>
	/// Does not check or spend charges; types with no case below only play the sound and bump the
	/// player's weapon count.
	/// </summary>
	public void UseProp(PropType type){
		if(controller.isPlayerCar){
			Singleton<AudioManager>.Instance.PlayPropSfx(type);
			controller.carData.useWeapons++;
		}

		switch(type){
		case PropType.Shield:
			UseShield();
			break;
		case PropType.Missile:
			FireMissile();
			break;
		case PropType.Ice:
			UseIce();
			break;
		case PropType.Wave:
			UseWave();
			break;
		case PropType.Spike:
			UseSpike();
			break;
		case PropType.Claw:
			UseClaw();
			break;
		case PropType.SeekMissile:
			FireSeekMissile();
			break;
		case PropType.Mine:
			SetMine();
			break;
		case PropType.SolidDoor:
			SetSolidDoor();
			break;
		case PropType.TimeStop:
			UseTimeStop();
			break;
		}
	}

	/// <summary>
	/// When charges hit zero, a picked-up weapon drops back to the default, and an empty default
	/// starts its cooldown. Returns true when the weapon was used.
	/// </summary>
	public bool UseCurrentProp(){
		if(!CanUseProp()){
			return false;
		}
		UseProp(currentProp);
		numberOfProp--;
		if(numberOfProp == 0){
			if(!isUsingDefault){
				SetDefaultProp();
			}else{
				// StartPropCD returns at once if a cooldown is already running.
				StartCoroutine(StartPropCD());
			}
		}
		// Refreshed after the possible switch back to the default weapon.
		if(isUserControl){
			GameManager.instance.gameWin.SetPropIcon(currentProp);
		}
		return true;
	}

	/// <summary>
	/// Waits frame by frame until Time.time reaches endTime, then sets isDefaultInCD back to false.
	/// </summary>
	IEnumerator StartPropCD(){
		if(isDefaultInCD) yield break;
		isDefaultInCD = true;
		endTime = Time.time + propCD;
		if(isUserControl) GameManager.instance.gameWin.StartPropCD(propCD,endTime);
		while(Time.time<endTime) yield return null;
		isDefaultInCD = false;
		// If a pickup replaced the default during the cooldown, nothing is refilled here; a later
		// SetDefaultProp refills it because isDefaultInCD is now false.
		if(isUsingDefault){
			numberOfProp = defaultPropNum;
			if(isUserControl) GameManager.instance.gameWin.EndPropCD();
		}
	}

	/// <summary>
	/// Called on the car that was hit; base damage is 1000 for Missile, 200 for Wave and 1200 for
	/// Mine, times this component's damageRatio.
	/// </summary>
	public void OnPropAttack(PropType type,GameObject user){
		if(controller.isDead) return;	//不能重复攻击
		if(isShield) return;
		switch(type){
		case PropType.Missile:
			controller.carHealth.OnDamage(1000f*damageRatio,user.GetComponent<CarBase>());
			break;
		case PropType.Ice:
			if(controller.isPlayerCar){
				Singleton<AudioManager>.Instance.PlayPropSfx(type);
			}
			controller.carProps.OnIce();
			break;
		case PropType.Wave:
			controller.carHealth.OnDamage(200f*damageRatio,user.GetComponent<CarBase>());
			controller.OnWave(user.transform.position);
			break;
		case PropType.Claw:
			OnClaw(user);
			break;
		case PropType.Mine:
			controller.carHealth.OnDamage(1200f*damageRatio,user.GetComponent<CarBase>());
			break;
		case PropType.TimeStop:
			controller.carProps.OnTimeStop();
			break;
		}
	}

	public void DiscardProp(){
		currentProp = PropType.NULL;
		numberOfProp = 0;
	}

	//Shield
	internal bool isShield;
	public Transform shieldPos;
	private GameObject shieldObj;

	public void UseShield(){
		if(isShield){

			// Reusing while active keeps the same shield object and restarts the timer below, so
			// the shield lasts a full duration from now.
			StopCoroutine("ShieldSeq");
		}else{

			shieldObj = Singleton<PropsSystem>.Instance.GetShield ();
			//特效可能为空
			if (shieldObj) {
				shieldObj.transform.parent = shieldPos;
				shieldObj.transform.localPosition = Vector3.zero;
				shieldObj.transform.localEulerAngles = Vector3.zero;
				shieldObj.transform.localScale = Vector3.one;
			}
			isShield = true;
		}
		StartCoroutine("ShieldSeq");
	}
	IEnumerator ShieldSeq(){
		float t = PropsSystem.GetPropTime(PropType.Shield, controller.weapnEffectTime?0.5f:0);
		yield return Yielder.GetWaitForSeconds(t);
		HideShield();
	}
	
	/// <summary>
	/// The isShield guard makes repeated calls do nothing; the effect object goes back through
	/// PropsSystem.
	/// </summary>
	public virtual void HideShield(){
		if(!isShield) return;
		isShield = false;
		if (shieldObj) {
			Singleton<PropsSystem>.Instance.DestoryProp(shieldObj);
			shieldObj = null;
		}

	}

	//Missile
	public Transform missilePos;
	public void FireMissile(){
		GameObject temp = Singleton<PropsSystem>.Instance.GetMissile();
		temp.transform.position = missilePos.position;
		Vector3 angle = missilePos.eulerAngles;
		// Only the launch point's yaw is kept, so the missile starts level.
		angle.z = angle.x = 0;
		temp.transform.eulerAngles = angle;
		temp.GetComponent<SimpleMissile>().Init(this.gameObject);
	}

	//Ice
	internal bool isIcing = false;
	private GameObject iceObj;
	public void OnIce(){
		if(isIcing){
			StopCoroutine("IceSeq");
		}else{
			controller.OnIce();
			if(controller.isPlayerCar) GameManager.instance.gameWin.ShowIce(true);
			isIcing = true;
			// An ice effect object still held from before is reused.
			if(iceObj==null){
				iceObj = Singleton<PropsSystem>.Instance.GetIce ();
			}
			//特效可能为空
			if (iceObj) {
				iceObj.transform.parent = mTransform;
				iceObj.transform.localPosition = new Vector3(0,0.3f,0);
				iceObj.transform.localEulerAngles = Vector3.zero;
				iceObj.transform.localScale = Vector3.one;
			}
		}
		StartCoroutine("IceSeq");
	}
	private void StopIcing(){
		if(controller.isPlayerCar) GameManager.instance.gameWin.ShowIce(false);
		controller.StopIcing();
		isIcing = false;
		if(iceObj!=null){
			Singleton<PropsSystem>.Instance.DestoryProp(iceObj);
			iceObj=null;
		}
	}
	IEnumerator IceSeq(){
		float t = PropsSystem.GetPropTime(PropType.Ice, controller.weapnEffectTime?0.5f:0);
		yield return Yielder.GetWaitForSeconds(t);
		StopIcing();
		if (controller.isPlayerCar) {
			PoolManager.Pools["Particle"].Spawn("WeaponEffect", this.transform.position);
		}
	}
	public void UseIce(){
		ShowWave();
		CarBase[] rivalCars = Singleton<CarManager>.Instance.GetRivalCars(controller.teamColor);
		Vector3 pos = mTransform.position;
		for(int i=0;i<rivalCars.Length;i++){
			if(rivalCars[i]==null || rivalCars[i].isDead) continue;
			float d = (rivalCars[i].mTransform.position - pos).sqrMagnitude;
			// 900 is 30 squared, so rivals within 30 units are frozen; balls below use the same
			// radius.
			if(d<900f){
				rivalCars[i].carProps.OnPropAttack(PropType.Ice,this.gameObject);
			}
		}
		//冰冻足球
		BetterList<Transform> listTran = Singleton<PitchManager>.Instance.GetActiveBall();
		for (int i=0;i<listTran.size;i++) {
			Transform t = listTran.buffer[i];
			if((t.position - pos).sqrMagnitude<900f){
				t.SendMessage("OnIce",SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	//Wave
	public void UseWave(){
		ShowWave();
		CarBase[] rivalCars = Singleton<CarManager>.Instance.GetRivalCars(controller.teamColor);
		Vector3 pos = mTransform.position;
		for(int i=0;i<rivalCars.Length;i++){
			if(rivalCars[i]==null || rivalCars[i].isDead) continue;
			float sqrD = (rivalCars[i].mTransform.position - pos).sqrMagnitude;
			if(sqrD < 900f){
				// The ratio is the squared distance over the squared 30-unit range.
				float interval = GetWaveDelayTime(sqrD/(30f*30f));
				StartCoroutine(UseWaveDelay(interval , rivalCars[i].carProps));
			}
		}
	}

	/// <summary>
	/// ratio is in [0,1), so d is in [0,0.5) and the delay steps by 0.1 s; e.g. a rival 25 units
	/// away gives 625/900 ≈ 0.694, d ≈ 0.347, delay 0.3 s.
	/// </summary>
	private float GetWaveDelayTime(float ratio){
		float d = ratio*0.5f;
		if(d<0.15f){
			return 0.1f;
		}else if (d < 0.25f){
			return 0.2f;
		}else if (d < 0.35f){
			return 0.3f;
		}else if (d < 0.45f){
			return 0.4f;
		}
		return 0.5f;
	}

	IEnumerator UseWaveDelay(float time,CarProps carProp){
		yield return Yielder.GetWaitForSeconds(time);	
		// The target's dead and shield checks in OnPropAttack run at arrival time, not when the
		// wave was fired.
		carProp.OnPropAttack(PropType.Wave,this.gameObject);
	}

	public void ShowWave(){
		GameObject temp = Singleton<PropsSystem>.Instance.GetWave ();
		temp.transform.parent = mTransform;
		temp.transform.localPosition = new Vector3(0,1,0);
		temp.transform.localEulerAngles = Vector3.zero;
	}

	//Spike
	internal bool isUsingSpike;
	private GameObject spikeObj;
	public void UseSpike(){
		if(isUsingSpike){

			StopCoroutine("SpikeSeq");
		}else{

			spikeObj = Singleton<PropsSystem>.Instance.GetSpike ();
			Transform sTransform = spikeObj.transform;
			sTransform.parent = mTransform;
			sTransform.localPosition = Vector3.zero;
			// Sets world rotation, not local, so the spike ignores the car's tilt.
			sTransform.rotation = Quaternion.identity;
			isUsingSpike = true;
		}
		StartCoroutine("SpikeSeq");
	}
	IEnumerator SpikeSeq(){
		float t = PropsSystem.GetPropTime(PropType.Spike, controller.weapnEffectTime?0.5f:0);
		yield return Yielder.GetWaitForSeconds(t);
		HideSpike();
	}
	
	public virtual void HideSpike(){
		if(!isUsingSpike) return;
		isUsingSpike = false;
		if(spikeObj){
			Singleton<PropsSystem>.Instance.DestoryProp(spikeObj);
		}
	}

	//Mine
	public void SetMine(){
		Vector3 pos = mTransform.position;
		// Mines are placed at height 1 under the car's position.
		pos.y = 1;
		GameObject mine = Singleton<PropsSystem>.Instance.GetMine();
		mine.transform.position = pos;
		mine.GetComponent<Mine>().Init(this.gameObject);
	}

	//solid door
	internal bool isSolidDoor = false;
	public void SetSolidDoor(){
		if(isSolidDoor){
			StopCoroutine("SolidDoorSeq");
		}else{
			isSolidDoor = true;
			// Changes this car's own team door; HideSolidDoor puts it back when the timer ends.
			Singleton<PitchManager>.Instance.pitchInfo.ChangeDoorToSolid(controller.teamColor);
		}
		StartCoroutine("SolidDoorSeq");
	}
	IEnumerator SolidDoorSeq(){
		float t = PropsSystem.GetPropTime(PropType.SolidDoor, controller.weapnEffectTime?0.5f:0);
		yield return Yielder.GetWaitForSeconds(t);
		HideSolidDoor();
	}

	public virtual void HideSolidDoor(){
		if(isSolidDoor == false) return;
		isSolidDoor = false;
		Singleton<PitchManager>.Instance.pitchInfo.ChangeDoorToNormal(controller.teamColor);
	}

	//SeekMissile
	public void FireSeekMissile(){
		GameObject go = Singleton<PropsSystem>.Instance.GetSeekMissile();
		go.transform.position = missilePos.position;
		go.transform.eulerAngles = new Vector3(270,0,0);
		
	    Transform lockedTransform = null;
		CarBase[] rivalCars = Singleton<CarManager>.Instance.GetRivalCars(controller.teamColor);
		Vector3 pos = mTransform.position;
		// Starting value for the nearest-rival search; if no rival is alive, lockedTransform stays
		// null when passed to Init.
		float sqrMinD = 10000000f;
		for(int i=0;i<rivalCars.Length;i++){
			
			if(rivalCars[i]==null || rivalCars[i].isDead) continue;
			float d = (rivalCars[i].mTransform.position - pos).sqrMagnitude;
			if(d<sqrMinD){
				lockedTransform = rivalCars[i].mTransform;
				sqrMinD = d;
			}
		}
		go.GetComponent<SeekMissile>().Init(this.gameObject,lockedTransform);
	}

	//Claw
	public void UseClaw(){
		GameObject go = Singleton<PropsSystem>.Instance.GetClaw();
		go.transform.position = missilePos.position;
		Vector3 angle = missilePos.eulerAngles;
		angle.z = angle.x = 0;
		go.transform.eulerAngles = angle;
		go.GetComponent<Claw>().Init(this.gameObject);
	}
	public void OnClaw(GameObject clawOwner){
		// Unit direction toward the claw owner, raised by 0.7 and scaled by 30; subtracting the
		// current velocity makes the new velocity exactly that, e.g. owner straight ahead gives
		// (0, 21, 30).
		Vector3 dir = clawOwner.transform.position - mTransform.position;
		dir.Normalize();
		dir.y += 0.7f;
		dir*=30;
		Vector3 velo = rigidbody.velocity;
		rigidbody.AddForce(dir - velo,ForceMode.VelocityChange);
	}

	//TimeStop
	internal bool isTimeStoping = false;
	public void OnTimeStop(){
		// The freeze reuses controller.OnIce and the UI is switched only on the first hit.
		if(!isTimeStoping){
			controller.OnIce();
			if(controller.isPlayerCar) GameManager.instance.gameWin.ShowTimeStop(true);
			isTimeStoping = true;
		}
		// Restarted on every hit, so a later hit extends the freeze.
		StopCoroutine("TimeStopSeq");
		StartCoroutine("TimeStopSeq");
	}
	private void StopTimeStoping(){
		if(controller.isPlayerCar) GameManager.instance.gameWin.ShowTimeStop(false);
		controller.StopIcing();
		isTimeStoping = false;
	}
	IEnumerator TimeStopSeq(){
		float t = PropsSystem.GetPropTime(PropType.TimeStop, controller.weapnEffectTime?0.5f:0);
		yield return Yielder.GetWaitForSeconds(t);
		StopTimeStoping();
	}

	public void UseTimeStop(){
		
		// Asking for the rivals of each colour covers both teams, so teammates are frozen too;
		// only the user's own car is skipped.
		UseTimeStop(TeamColor.Red);
		UseTimeStop(TeamColor.Blue);
		
		BetterList<Transform> listTran = Singleton<PitchManager>.Instance.GetActiveBall ();
		for (int i=0;i<listTran.size;i++) {
			Transform t = listTran.buffer[i];
			// Every active ball is frozen, with no distance check.
			t.SendMessage("OnIce",SendMessageOptions.DontRequireReceiver);
		}
	}
	
	private void UseTimeStop(TeamColor teamColor){
		CarBase[] rivalCars = Singleton<CarManager>.Instance.GetRivalCars(teamColor);
		for(int i=0;i<rivalCars.Length;i++){
			if(rivalCars[i]==null || rivalCars[i].isDead || rivalCars[i]==controller) continue;
			rivalCars[i].carProps.OnPropAttack(PropType.TimeStop,this.gameObject);
		}
	}
}
