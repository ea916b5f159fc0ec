using UnityEngine;

public class SeekMissile : SimpleMissile {
	private Transform target;

	public void Init(GameObject owner,Transform target){
		Init(owner);
		this.target = target;
	}

	// Without a target it flies straight on.
	protected override void Update(){
		if(target) transform.rotation = Quaternion.LookRotation(target.position - transform.position);
		base.Update();
	}
}
