/// <summary>
/// Plain data of the player's choices, held by GameDataManager.
/// </summary>
public class PlayerData {
	public int orID;
	public int weaponID;
}
