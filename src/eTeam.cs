/// <summary>
/// Enumerates four members, HERO at zero through TRANSFORMER at three.
/// </summary>
public enum eTeam
{
	HERO,
	MERCENARY1,
	MERCENARY2,
	TRANSFORMER
}
