/*
 * Lists the pitch's active balls, skipping null or destroyed entries.
 */
using UnityEngine;

public class PitchManager : MonoBehaviour {
	public PitchInfo pitchInfo;
	public Transform[] balls = new Transform[0];

	private BetterList<Transform> activeBalls = new BetterList<Transform>();

	/// <summary>
	/// Refills and returns one shared list, so each call overwrites the previous result.
	/// </summary>
	public BetterList<Transform> GetActiveBall(){
		activeBalls.Clear();
		for(int i=0;i<balls.Length;i++){
			if(balls[i] && balls[i].gameObject.active) activeBalls.Add(balls[i]);
		}
		return activeBalls;
	}
}
