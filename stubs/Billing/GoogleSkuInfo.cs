// Stand-in for the store billing plugin: one product of the store's inventory answer.
public class GoogleSkuInfo
{
	public string productId;
	public string price;
}
