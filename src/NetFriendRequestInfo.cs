/// <summary>
/// A friend request received: who asked and when.
/// </summary>
public class NetFriendRequestInfo
{
	public int		_Index;
	public string	_FriendNick = string.Empty;
	public string	_Greetings = string.Empty;
	public int		_Atk;
	public byte		_RepHeroTableID;
	public int		_AccountLevel;
	/// <summary>
	/// The request time is kept to the minute: a short year, then byte month, day, hour and minute,
	/// with no seconds.
	/// </summary>
	public short	_Year;
	public byte		_Month;
	public byte		_Day;
	public byte		_Hour;
	public byte		_Minute;

	/// <summary>
	/// Copies all eleven fields from data, so this entry becomes the same request; a null data
	/// throws.
	/// </summary>
	public void Init( NetFriendRequestInfo data )
	{
		_Index = data._Index;
		_FriendNick = data._FriendNick;
		_Greetings = data._Greetings;
		_Atk = data._Atk;
		_RepHeroTableID = data._RepHeroTableID;
		_AccountLevel = data._AccountLevel;
		_Year = data._Year;
		_Month = data._Month;
		_Day = data._Day;
		_Hour = data._Hour;
		_Minute = data._Minute;
	}
}
