/// <summary>
/// Per-car tally that each CarBase holds in carData.
/// </summary>
public class CarData {
	public int useWeapons;
}
