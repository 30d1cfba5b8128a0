/// <summary>
/// One of the account's hero skills.
/// </summary>
public class NetSkillData
{
	public int	iServerID;
	public int	iTableID;
	public int	iLevel;

	public void Init( NetSkillData data )
	{
		iServerID = data.iServerID;
		iTableID = data.iTableID;
		iLevel = data.iLevel;
	}
}
