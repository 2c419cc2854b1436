/// <summary>
/// The names double as the vehicle prefab names and as the fail line keys.
/// </summary>
public enum ChooseType
{
	Unknown,
	Self,
	Ambulance,
	Police,
	Firetruck,
	Bus
}
