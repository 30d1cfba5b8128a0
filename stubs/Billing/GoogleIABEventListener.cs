// Stand-in for the store billing plugin: hands the store's answers to the game's billing manager.
using System.Collections.Generic;
using UnityEngine;

public class GoogleIABEventListener : MonoBehaviour
{
	public GoogleBillingMgr m_Mgr;

	void OnEnable()
	{
		GoogleIAB.queryInventorySucceededEvent += onQueryInventory;
		GoogleIAB.billingResponseEvent += onBillingResponse;
	}

	void OnDisable()
	{
		GoogleIAB.queryInventorySucceededEvent -= onQueryInventory;
		GoogleIAB.billingResponseEvent -= onBillingResponse;
	}

	void onQueryInventory(List<GoogleSkuInfo> skus)
	{
		m_Mgr.RegistItem(skus);
	}

	void onBillingResponse(string json)
	{
		m_Mgr.ResponseBillingMessageJson(json);
	}
}
