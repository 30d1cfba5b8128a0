using UnityEngine;

/// <summary>
/// One row of the combine and mercenary item lists: the slot of a held item and its selected mark.
/// </summary>
public class ItemCombineSlot : BaseBehaviour
{
	private ItemSlot _pItemSlot;
	private bool _bSelected;

	public bool selected
	{
		get { return _bSelected; }
		set
		{
			_bSelected = value;
			GetItemSlot().SetSelected(value);
		}
	}

	public void setData(int serverId)
	{
		GetItemSlot().SetSlotItem(InfoMgr.PTR.GetItemInfoFromServerId(serverId));
	}

	private ItemSlot GetItemSlot()
	{
		if (_pItemSlot == null)
		{
			_pItemSlot = GetComponentInChildren<ItemSlot>();
			if (_pItemSlot == null)
				_pItemSlot = ItemSlot.GetObject(trf);
		}
		return _pItemSlot;
	}
}
