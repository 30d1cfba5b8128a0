/// <summary>
/// One mail: when it came and expires, who sent it, its message and what it carries.
/// </summary>
public class NetPostData
{
	public int		_ServerID;
	/// <summary>
	/// Receive and expire times are kept to the hour: a short year, then byte month, day and hour.
	/// </summary>
	public short	_ReceiveYear;
	public byte		_ReceiveMonth;
	public byte		_ReceiveDay;
	public byte		_ReceiveHour;
	public short	_ExpireYear;
	public byte		_ExpireMonth;
	public byte		_ExpireDay;
	public byte		_ExpireHour;
	public string	_Sender = string.Empty;
	public int		_PostTempleteID;
	public string	_StrMessage = string.Empty;
	/// <summary>
	/// What the mail carries is described by three fields: a type, an id and an amount.
	/// </summary>
	public byte		_ContentsType;
	public int		_ContentsID;
	public int		_Amount;

	/// <summary>
	/// Copies all fifteen fields from data, unlike NetFriendInfo_Game.Init, which takes only two; a
	/// null data throws.
	/// </summary>
	public void Init( NetPostData data )
	{
		_ServerID = data._ServerID;
		_ReceiveYear = data._ReceiveYear;
		_ReceiveMonth = data._ReceiveMonth;
		_ReceiveDay = data._ReceiveDay;
		_ReceiveHour = data._ReceiveHour;
		_ExpireYear = data._ExpireYear;
		_ExpireMonth = data._ExpireMonth;
		_ExpireDay = data._ExpireDay;
		_ExpireHour = data._ExpireHour;
		_Sender = data._Sender;
		_PostTempleteID = data._PostTempleteID;
		_StrMessage = data._StrMessage;
		_ContentsType = data._ContentsType;
		_ContentsID = data._ContentsID;
		_Amount = data._Amount;
	}
}
