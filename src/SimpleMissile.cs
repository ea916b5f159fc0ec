using UnityEngine;

/// <summary>
/// Flies forward; the first rival car it touches takes the attack, then it is gone. The other
/// weapons with an object of their own derive from it.
/// </summary>
public class SimpleMissile : MonoBehaviour {
	public float speed = 40;
	protected PropType attackType = PropType.Missile;
	protected GameObject owner;

	public void Init(GameObject owner){
		this.owner = owner;
	}

	protected virtual void Update(){
		transform.position += transform.forward*(speed*Time.deltaTime);
	}

	void OnTriggerEnter(Collider c){
		CarBase car = c.GetComponentInParent<CarBase>();
		if(car==null || car.teamColor==owner.GetComponent<CarBase>().teamColor) return;
		car.carProps.OnPropAttack(attackType,owner);
		Singleton<PropsSystem>.Instance.DestoryProp(gameObject);
	}
}
