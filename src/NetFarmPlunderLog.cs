/// <summary>
/// One plunder battle in the farm's log: the other side, the result, the ruby gained, when, and
/// the five mercenaries.
/// </summary>
public class NetFarmPlunderLog
{
	public int		_ServerID;
	public int		_TargetRepHeroTblID;
	public int		_TargetPower;
	public int		_FarmLevel;
	public string	_TargetNick = string.Empty;
	public int		_RubyGain;
	public int		_Result;
	public short	_LogTimeYear;
	public byte		_LogTimeMonth;
	public byte		_LogTimeDay;
	public byte		_LogTimeHour;
	public byte		_LogTimeMinute;
	public byte		_LogTimeSec;
	public int		_Front1TblID;
	public int		_Front1Lv;
	public int		_Front2TblID;
	public int		_Front2Lv;
	public int		_Middle1TblID;
	public int		_Middle1Lv;
	public int		_Middle2TblID;
	public int		_Middle2Lv;
	public int		_BackTblID;
	public int		_BackLv;
	public byte		_IsNewDefenceFailed;

	public void LogTime( out int month, out int day, out int hour, out int min )
	{
		month = _LogTimeMonth;
		day = _LogTimeDay;
		hour = _LogTimeHour;
		min = _LogTimeMinute;
	}
}
