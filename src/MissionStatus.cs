/// <summary>
/// Five mission states; none is 0, the value of an unset field.
/// </summary>
public enum MissionStatus
{
	none,
	inProgress,
	complete,
	failed,
	pause
}
