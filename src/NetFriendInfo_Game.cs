/// <summary>
/// A friend. The list carries the server id and the gift count; the rest comes with the friend's
/// information notice.
/// </summary>
public class NetFriendInfo_Game
{
	public int		_ServerID;
	public int		_SocialSendRemain;
	public string	_Nick = string.Empty;
	public string	_Greetings = string.Empty;
	public int		_AccountLv;
	public byte		_RepHeroTblID;
	public int		_Atk;
	public short	_Year;
	public byte		_Month;
	public byte		_Day;
	public byte		_Hour;
	public byte		_Minute;
	public bool		_Connect;

	/// <summary>
	/// Takes the list fields of a newer entry; the information received separately stays.
	/// </summary>
	public void Init( NetFriendInfo_Game data )
	{
		_ServerID = data._ServerID;
		_SocialSendRemain = data._SocialSendRemain;
	}
}
