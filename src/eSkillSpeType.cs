/// <summary>
/// Two-member enum with AGG at zero and MCE at one.
/// </summary>
public enum eSkillSpeType
{
	AGG,
	MCE
}
