/*
 * Asks whether to use an item, showing it in an item slot with its name, and routes the answer to
 * callbacks the caller supplies. show fills the slot and stores both callbacks. A click on either
 * button runs the matching callback and then hides the box.
 */
using UnityEngine;

public class UseItemQuestionBox : BaseAlert
{
	private ItemSlot _itemSlot;
	private UISprite _spIcon;
	private UILabel _lbName;

	private System.Action	_cbYes;
	private System.Action 	_cbNo;

	protected override void onCreate() 
	{
		base.onCreate();
		_itemSlot = Utils.GetGameObject(gameObject,"ItemSlot").GetComponent<ItemSlot>();
		_spIcon = Utils.GetGameObject(gameObject, "spIcon").GetComponent<UISprite>();
		_lbName = Utils.GetGameObject(gameObject, "lbItemName").GetComponent<UILabel>();
		GameObject btn = Utils.GetGameObject(gameObject, "btnOk");
		UIEventListener.Get(btn).onClick = this.onClickEvent;
		
		btn = Utils.GetGameObject(gameObject, "btnCancle");
		UIEventListener.Get(btn).onClick = this.onClickEvent;	
	}
	
	public override void hide()
	{
		base.hide();
	}

	public void show(int itemId, string itemName, System.Action cbOk, System.Action cbNo = null) 
	{
		ObjectUtils.SetActive(obj, true);
	
		// If both the icon and name lookups failed, or the item id is unknown, the box stays shown
		// with its previous contents and callbacks.
		if(!_spIcon && !_lbName)
			return ;

		ItemTbl itemTbl = ItemTblMgr.PTR.Find(itemId);
		if (itemTbl == null) return;

		_itemSlot.SetSlotItem(itemTbl.i_id, 1, 0, 1);
		_itemSlot.SetDepth(20);

		_lbName.text = itemName;
		_cbYes = cbOk;
		_cbNo = cbNo;

	}
	public override void onClickEvent(GameObject btn) 
	{
		// Both buttons route here, and the button's GameObject name chooses the callback.
		base.onClickEvent(btn);
		switch(btn.name)
		{
		case "btnOk" :
			{
				if(_cbYes != null)
					_cbYes();
			}
			break;
			
		case "btnCancle" : 
			{
				if(_cbNo != null)
					_cbNo();
			}
			break;
		}
		// The box hides after any click, including one on a button whose name matches neither
		// case.
		hide();
	}



	private void SiwtchItemIconType(bool IsSlotType)
	{
		_itemSlot.gameObject.SetActive(IsSlotType);
		_spIcon.gameObject.SetActive(!IsSlotType);
	}
}
