/// <summary>
/// A coupon event: its type and the banner text and image.
/// </summary>
public class NetCouponEventInfo
{
	public byte		_CouponType;
	public string	_CouponEventImageUrl = string.Empty;
	public string	_CouponEventTitle = string.Empty;
	public string	_CouponEventText = string.Empty;
}
