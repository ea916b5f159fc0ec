using UnityEngine;

// Stays where it is laid.
public class Mine : SimpleMissile {
	void Awake(){
		speed = 0;
		attackType = PropType.Mine;
	}
}
