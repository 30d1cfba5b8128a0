/// <summary>
/// Purchases made of one total-shop product, against its limit.
/// </summary>
public class NetTotalShopInfoData
{
	public int	_RecordUUID;
	public int	_ShopID;
	public int	_CurPurchaseCnt;
	public int	_MaxPurchaseCnt;

	public void Init( NetTotalShopInfoData data )
	{
		_RecordUUID = data._RecordUUID;
		_ShopID = data._ShopID;
		_CurPurchaseCnt = data._CurPurchaseCnt;
		_MaxPurchaseCnt = data._MaxPurchaseCnt;
	}
}
