/// <summary>
/// A trade shop's six slots: shop table id, contents id and whether it was bought.
/// </summary>
public class NetShopInfo
{
	public int	_iShopTblID1;
	public int	_iShopTblID2;
	public int	_iShopTblID3;
	public int	_iShopTblID4;
	public int	_iShopTblID5;
	public int	_iShopTblID6;
	public int	_ContentsID1;
	public int	_ContentsID2;
	public int	_ContentsID3;
	public int	_ContentsID4;
	public int	_ContentsID5;
	public int	_ContentsID6;
	public byte	_byIsBought1;
	public byte	_byIsBought2;
	public byte	_byIsBought3;
	public byte	_byIsBought4;
	public byte	_byIsBought5;
	public byte	_byIsBought6;
}
