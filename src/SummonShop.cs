using UnityEngine;

/// <summary>
/// Parent of the summon views. The draw views ask it to refresh the money shown before a
/// one-more draw checks the cash.
/// </summary>
public class SummonShop : BaseUI
{
	public void UpdateMoneyValue()
	{
		InfoMgr.PTR.UpdateTopbar();
	}
}
