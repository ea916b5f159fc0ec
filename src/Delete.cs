/*
 * Destroys its GameObject at Start in ShotBallsMatch games only.
 */
using UnityEngine;

public class Delete : MonoBehaviour {
	void Start () {
		if(GlobalData.gameType==GameType.ShotBallsMatch){
			Destroy(this.gameObject);
		}
	}
}
