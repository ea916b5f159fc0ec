/*
 * A component holding one flag, isReplay, for others to look up.
 */
using UnityEngine;

public class Replay : MonoBehaviour {
	public bool isReplay;
}
