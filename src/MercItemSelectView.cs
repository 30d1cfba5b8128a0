/*
 * Lists unequipped inventory items whose table row has iuse_character 2 and whose category matches
 * the requested part in a recycled scroll view. A tapped row is reported to a callback, and a
 * click on the view itself reports null.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections.Generic;

public class MercItemSelectView : BaseBehaviour
{

	EpicRecycledScrollView	mScrollView;	
	Action<ItemInfo>		cbSelect;
	List<ItemInfo>			lstShowingItem			= new List<ItemInfo>();

	protected override void onCreate()
	{
		base.onCreate();
		mScrollView			= GetComponentInChildren<EpicRecycledScrollView>();
	}

	/// <summary>
	/// The list is rebuilt on each call before make, because the scroll view is sized from its
	/// count.
	/// </summary>
	public void showList(ItemParts parts,  Action<ItemInfo> cb)
	{
		ObjectUtils.SetActive(this, true);
		cbSelect			= cb;
		collectList(parts);
		GameObject goPrefab	= ListItemMgr.Inst.get("ItemCombineSlot");
		mScrollView.make(goPrefab, lstShowingItem.Count, onMakeItems, onClickItems);
	}

	public void hide()
	{		
		ObjectUtils.SetActive(this, false);
		// Clearing the callback keeps later clicks from reaching the previous caller.
		cbSelect			= null;
	}

	void onMakeItems(ListEventHandler listitem, int idx)
	{
		var sel				= listitem.GetComponent<ItemCombineSlot>();
		sel.setData(lstShowingItem[idx].iServerId);
		sel.selected		= false;
	}

	void onClickItems(GameObject listitem, int idx)
	{
		if (cbSelect != null)
			cbSelect(lstShowingItem[idx]);
	}

	void collectList(ItemParts parts)
	{
		int iParts			= (int)parts;
		lstShowingItem		= InfoMgr.PTR._lsItemInfos.Where(info => { 
			ItemTbl pTbl	= ItemTblMgr.PTR.Find(info.iTableID);
			if (pTbl == null)
				return false;
			
			if (info.lEquipHeroID != 0) // 장착된 장비는 뺀다.
				return false;
			
			if (pTbl.iuse_character != 2)
				return false;

			return iParts == pTbl.iinfo_category;
		}).ToList();        
	}

	bool select(ItemInfo item)
	{
		return true;
	}

	/// <summary>
	/// Passes null to the callback when this object itself is clicked, so the caller receives a
	/// selection with no item.
	/// </summary>
	void OnClick()
	{
		if (cbSelect != null)
			cbSelect(null);
	}

}
