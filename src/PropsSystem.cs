using UnityEngine;

/// <summary>
/// Makes and removes the weapons' objects; a missing effect is a blank object named after it.
/// </summary>
public class PropsSystem : Singleton<PropsSystem> {

	public GameObject GetShield(){ return new GameObject("Shield"); }
	public GameObject GetIce(){ return new GameObject("Ice"); }
	public GameObject GetWave(){ return new GameObject("Wave"); }
	public GameObject GetSpike(){ return new GameObject("Spike"); }
	public GameObject GetMissile(){ return GetProp<SimpleMissile>("Missile"); }
	public GameObject GetSeekMissile(){ return GetProp<SeekMissile>("SeekMissile"); }
	public GameObject GetMine(){ return GetProp<Mine>("Mine"); }
	public GameObject GetClaw(){ return GetProp<Claw>("Claw"); }

	private GameObject GetProp<T>(string propName) where T : Component {
		GameObject go = new GameObject(propName);
		go.AddComponent<T>();
		return go;
	}

	public void DestoryProp(GameObject go){
		Destroy(go);
	}

	/// <summary>
	/// The type's base seconds, lengthened by extra (0.5 adds half).
	/// </summary>
	public static float GetPropTime(PropType type,float extra){
		float t = 0;
		switch(type){
		case PropType.Shield:
		case PropType.Spike:
		case PropType.SolidDoor:
			t = 10;
			break;
		case PropType.Ice:
			t = 3;
			break;
		case PropType.TimeStop:
			t = 5;
			break;
		}
		return t*(1+extra);
	}

	public string GetSpriteName(PropType type){
		return "prop_" + type.ToString().ToLower();
	}
}
