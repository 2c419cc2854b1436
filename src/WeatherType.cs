/// <summary>
/// Two weather kinds; Average is 0, the value a default field holds.
/// </summary>
public enum WeatherType
{
	Average,
	Rain
}
