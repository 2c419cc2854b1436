/// <summary>
/// unknown is 0, what a course that was never saved reads.
/// </summary>
public enum CourseStatus
{
	unknown = 0,
	locked,
	available,
	complete
}
