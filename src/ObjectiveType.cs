/// <summary>
/// Five objective kinds; GoTo is 0, so a default value reads GoTo, not Unknown.
/// </summary>
public enum ObjectiveType
{
	GoTo,
	Deliver,
	Pickup,
	Choose,
	Unknown
}
