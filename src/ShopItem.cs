/*
 * Shows one shop item row: item slot, name, gold price and a bought cover. onCreate caches the
 * child widgets by name, and setData fills them from ItemTbl, reusing one ItemSlot under ItemPivot
 * across calls.
 */
using UnityEngine;


public class ShopItem : BaseBehaviour
{
	Transform	trfItemRoot;		// 아이템 아이템 루트
	UILabel		lbName;				// 아이템 이름
	UILabel		lbPrice;			// 판매 가격	
	GameObject	buyCover;			// 구입 완료 커버

	protected override void onCreate()
	{
		base.onCreate();

		trfItemRoot	= ObjectUtils.GetChild(this, "ItemPivot");
		lbName		= ObjectUtils.GetChild<UILabel>(this, "lb_item_name");
		lbPrice		= ObjectUtils.GetChild<UILabel>(this, "lb_price");
		buyCover	= ObjectUtils.GetChild(this, "spr_cover").gameObject;
	}

	public void	setData(int itemTblId, int isBought)
	{
		ItemTbl tbl = ItemTblMgr.PTR.Find(itemTblId);
		// An unknown id returns before any widget changes, leaving the previous contents in place.
		if (tbl == null)
			return;

		string lineStr;
		StringMgr.PTR.GetItemStr(tbl.iString, out lineStr);

		lbName.text = lineStr;

		ItemSlot item = _GetSlotItem();
		{
			item.SetSlotItem((int)itemTblId, 1, 0, 0);
			item.SetDepth(10);

			// The slot's collider is switched off so the slot itself takes no clicks.
			BoxCollider bc = item.GetComponent<BoxCollider>();
			if (bc != null)
				bc.enabled = false;
		}

		lbPrice.text = UIRootShopPanel.GetGoldPrice((int)tbl.iinfo_buy_price);

		// Only isBought == 1 counts as bought. It shows the cover and disables this row's own
		// collider.
		bool enable = (isBought == 1);

		buyCover.SetActive(enable);
		collider.enabled = !enable;
	}

	ItemSlot _GetSlotItem()
	{
		// Keeps exactly one slot. It creates a slot when there are none, clears and recreates when
		// there are several, and otherwise reuses the existing one.
		ItemSlot[] items = trfItemRoot.GetComponentsInChildren<ItemSlot>();
		if (items == null || items.Length == 0)
			return ItemSlot.GetObject(trfItemRoot, 1.0f);
		
		if (items.Length > 1)
		{
			ObjectUtils.ClearChilds(trfItemRoot);
			return ItemSlot.GetObject(trfItemRoot, 1.0f);
		}

		return items[0];
	}
}
