/*
 * A SimpleMissile whose hit is reported as a Claw attack.
 */
using UnityEngine;

public class Claw : SimpleMissile {
	void Awake(){
		attackType = PropType.Claw;
	}
}
