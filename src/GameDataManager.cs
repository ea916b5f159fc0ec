/*
 * Holds the player's data, reached through Singleton<GameDataManager>.Instance.
 */
using UnityEngine;

public class GameDataManager : MonoBehaviour {
	public PlayerData playerData = new PlayerData();
}
