/// <summary>
/// Eight scoring categories, names kept as written; producing is 0, the default.
/// </summary>
public enum ScoringObjectType
{
	producing,
	Cone,
	Border,
	Concrete,
	Vehice,
	FellDown,
	TaskComplete,
	TimeBonus
}
