/// <summary>
/// Static holder of the current GameType, Normal until assigned.
/// </summary>
public static class GlobalData {
	public static GameType gameType;
}
