using System.Collections.Generic;

/// <summary>
/// VIP level, VIP exp and the ids of the VIP gift boxes already bought.
/// </summary>
public class NetVIPData
{
	public byte			_byVIPLv;
	public int			_Exp;
	public List<int>	_lsGiftBought = new List<int>();
}
