/*
 * Exposes the last-awakened instance statically, so cars can reach the HUD through it.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
	public static GameManager instance;

	public GameWinView gameWin;
	public GameSession gameSession;

	void Awake(){
		instance = this;
	}
}
