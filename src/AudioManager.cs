/*
 * Plays one-shot sounds on the object's AudioSource, loading clips by path, e.g. Sound/Prop_Ice
 * for PropType.Ice.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class AudioManager : MonoBehaviour {

	public void PlayPropSfx(PropType type){
		Play("Sound/Prop_" + type);
	}

	public void GetWeapon(){
		Play("Sound/GetWeapon");
	}

	void Play(string clip){
		GetComponent<AudioSource>().PlayOneShot(Resources.Load<AudioClip>(clip));
	}
}
