/// <summary>
/// A farm that can be plundered: its owner, map and the five mercenaries defending it.
/// </summary>
public class NetFarmPlunderInfo
{
	public enum RESULT
	{
		NONE = 0,
		SUCCESS = 1,
		FAIL = 2,
	}

	public int		_ServerID;
	public string	_Nick = string.Empty;
	public int		_Level;
	public int		_Result;
	public int		_MapID;
	public int		_MercTblIDFront1;
	public int		_MercLvFront1;
	public int		_MercTblIDFront2;
	public int		_MercLvFront2;
	public int		_MercTblIDMiddle1;
	public int		_MercLvMiddle1;
	public int		_MercTblIDMiddle2;
	public int		_MercLvMiddle2;
	public int		_MercTblIDBack;
	public int		_MercLvBack;
}
