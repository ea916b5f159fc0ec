/*
 * Coroutines such as CarHealth.Respawn reuse the wait for a duration; keys are exact floats, so 3
 * and 3.0001 get separate entries.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One cached WaitForSeconds per duration.
/// </summary>
public static class Yielder {
	private static Dictionary<float, WaitForSeconds> waits = new Dictionary<float, WaitForSeconds>();

	public static WaitForSeconds GetWaitForSeconds(float seconds){
		WaitForSeconds w;
		if(!waits.TryGetValue(seconds, out w)){
			w = new WaitForSeconds(seconds);
			waits[seconds] = w;
		}
		return w;
	}
}
