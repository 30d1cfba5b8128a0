// Stand-in for the store billing plugin: the base of a store interface that BillingMgr finds on its GameObject.
using System.Collections.Generic;
using UnityEngine;

public abstract class IBilling : MonoBehaviour
{
	public abstract void Init();
	public abstract void VerifyError();
	public abstract void RegistItem(List<GoogleSkuInfo> p_skus);
	public abstract void VerifyPurchase(string p_ProductID, string p_originalJson);
	public abstract bool Purchase(string p_ItemKey, System.Action<string> p_ResultAction);
	public abstract bool Purchase(int p_ItemKeyID, System.Action<string> p_ResultAction);
	public abstract bool Consume(string p_ItemKey, System.Action<string> p_ResultAction);
	public abstract bool Consume(int p_ItemKeyID, System.Action<string> p_ResultAction);
	public abstract string GetItemPrice(int p_ItemKeyID);
}
