/*
 * Lists the player's unequipped mercenary items for one equipment part in a scrolling grid and
 * passes the chosen item to a callback. showList filters InfoMgr's items through CollectList,
 * rebuilds the grid slots, pads empty ones through FillEmptyInventory, and repositions the grid
 * one frame later. Clicking an item asks for confirmation when the part is empty, or opens the
 * equip popup when something is already equipped. Both paths end in EquipItem. hide, also reached
 * by clicking the background, clears the callback and the slots.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using LitJson;
using System;

public class MercDetailInvenView : BaseBehaviour
{
    private MercenaryInfo _pMercInfo = null;

    private UIScrollView    _svInventory = null;
    private Transform       _tfGrid = null;
    private Action<ItemInfo> cbSelect = null;
    private ItemParts       _eParts;

    private List<ItemInfo> _lsItems = new List<ItemInfo>();

	protected override void onCreate()
	{
		base.onCreate();

		_svInventory    = Utils.GetGameObject(obj, "ScrollView").GetComponent<UIScrollView>();
        _tfGrid         = Utils.GetGameObject(obj, "ScrollView/Grid").transform;
		GameObject goBg = Utils.GetGameObject(obj, "bgCollider");
		UIEventListener.Get(goBg).onClick = onClickBg;
	}
    
    /// <summary>
    /// Does nothing for a null mercenary. Old slots are destroyed before new ones are built.
    /// </summary>
    public void showList(MercenaryInfo info, ItemParts parts, Action<ItemInfo> cb)
	{
        if(info == null) return;
        
        _pMercInfo = info;
        
		ObjectUtils.SetActive(this, true);

        cbSelect = cb;

        // 아이템 리스트 수집
        _eParts = parts;
        CollectList(_eParts);

        // 인벤토리에 채울 목록
        foreach (Transform tf in _tfGrid)
        {
            // Unity's Destroy takes effect at the end of the frame, which is why ResetScrollView
            // waits a frame before repositioning.
            Destroy(tf.gameObject);
        }
        
        // 인벤 UI 슬롯 생성
        for (int i = 0; i < _lsItems.Count; i++)
        {
            var slot = ItemSlot.GetObject(_tfGrid);

            // If a slot cannot be created, the method returns before padding the grid or resetting
            // the scroll view.
            if (null == slot)
                return;

			slot.transform.localScale = Vector3.one * 0.5f;
			// Size 조절
			float fNewSize = slot.GetComponent<BoxCollider>().size.x * 1.1f;
			slot.GetComponent<BoxCollider>().size = new Vector3(fNewSize, fNewSize, 1);

			// 슬롯에 아이템할당
			slot.SetSlotItem(_lsItems[i]);
            
            // 드래그시 스크롤뷰로 이벤트 전달
            slot.gameObject.AddComponent<UIDragScrollView>();

            // 이벤트 등록
			UIEventListener.Get(slot.gameObject).onClick = onClickItems;
        }

        // 하단의 빈 슬롯 보충
        FillEmptyInventory();
        
        // 스크롤 뷰 리셋
        StartCoroutine(ResetScrollView());
    }
    
    /// <summary>
    /// Pads up to 15 slots when there are fewer items, and otherwise up to the next multiple of
    /// three. For example, 7 items get 8 empty slots, exactly 15 get none, 17 get 1 (making 18),
    /// and 18 get 3 (making 21).
    /// </summary>
    void FillEmptyInventory()
    {
        int nowListCount = _lsItems.Count;

        float fDiv_15 = nowListCount / 15f;

        int count = 0;

        if (1 == fDiv_15)
            return;
        
        // 최소가 15개기 때문에
        if (1 > fDiv_15)
        {
            count = 15 - nowListCount;
        }
        else if (1 < fDiv_15)
        {
            count = 3 - nowListCount % 3;
        }

		for (int i = 0; i < count; i++)
		{
			var slot = ItemSlot.GetObject(_tfGrid, 0.5f);

			// Empty 슬롯은 툴팁 안띄움
			slot.SetPossibleShowTooltip(false);

			// Size 조절
			float fNewSize = slot.GetComponent<BoxCollider>().size.x * 1.1f;
			slot.GetComponent<BoxCollider>().size = new Vector3(fNewSize, fNewSize, 1);

            // 드래그시 스크롤뷰로 이벤트 전달
            slot.gameObject.AddComponent<UIDragScrollView>();

            // 이벤트 등록
			UIEventListener.Get(slot.gameObject).onClick = onClickItems;
		}
    }
    
    /// <summary>
    /// Waits one frame so destroyed children are gone before the grid repositions and the scroll
    /// view resets.
    /// </summary>
    IEnumerator ResetScrollView()
    {
        yield return null;

        var grid = _tfGrid.GetComponent<UIGrid>();

        if (null == grid)
            yield break;

        grid.Reposition();

        if (null == _svInventory)
            yield break;

        _svInventory.ResetPosition();
    }

    public void hide()
	{
		ObjectUtils.SetActive(this, false);
		cbSelect = null;

		foreach (Transform tf in _tfGrid)
        {
            Destroy(tf.gameObject);
        }
        
	}

    /// <summary>
    /// Keeps items that have a table row, have an lEquipHeroID of 0 and an iuse_character of 2, and
    /// whose category equals the part's numeric value. For SHIELD, category 11 also passes.
    /// </summary>
    void CollectList(ItemParts parts)
    {
        int Parts = (int)parts;

        _lsItems = InfoMgr.PTR._lsItemInfos.Where((info) =>
        {
            ItemTbl tbl = ItemTblMgr.PTR.Find(info.iTableID);

            if (null == tbl)
                return false;
            
            // 사용하는 곳이 있으면 리턴
            if (0 != info.lEquipHeroID)
                return false;
            
            // 용병 장비가 아니면
            if (tbl.iuse_character != 2)
            {
                return false;
            }

            // 부위 검사

            // 방패는 보조무기에 속하는 것이므로 이케 처리
            if (tbl.iinfo_category == 11 && parts == ItemParts.SHIELD)
            {
                return true;
            }

            return Parts == tbl.iinfo_category;
        }
        ).ToList();
    }
    
    void onClickItems(GameObject go)
    {
        // 튜토리얼
        if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.Merc)
        {
            TutorialMgr.PTR.TutorialNextStep();
        }

       
        ItemSlot slot = go.GetComponent<ItemSlot>();

        if (null == slot)
            return;

        // Slots whose item has server id 0 are ignored.
        if (0 == slot._pItemInfo.iServerId)
            return;

        SoundSpeaker.Inst.Play("Sound/UI/sound_select_item");

        int iEquipServerId = CheckEquipSlot(slot._pItemInfo);

        // A result of 0 means nothing is equipped in this part, so only a confirmation is asked.
        if (0 == iEquipServerId)
        {
            string content = Localize.Get("msg_ask_sure_equip_mercenary_item");

            LobbyUIController.Inst.showOkCancelQuestion(content,
                                                        delegate(QuestionBox.Select sel)
                                                        {
                                                            switch (sel)
                                                            {
                                                                case QuestionBox.Select.Positive:
                                                                    EquipItem(slot._pItemInfo);
                                                                    if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.Merc)
																	{
																		TutorialMgr.PTR.TutorialNextStep();
																	}
                                                                    break;
                                                                case QuestionBox.Select.Negative:
                                                                    break;
                                                            }
                                                        });
        }
        else
        {
            // When the part is occupied, the popup receives EquipItem as its callback together
            // with the mercenary's server id.
            LobbyUIController.Inst.CbEquipItemPopup(slot._pItemInfo, EquipItem, _pMercInfo.iServerId);
		}
    }

    /// <summary>
    /// Returns the server id of the item equipped in the slot that matches _eParts. It returns 0
    /// when there is no mercenary or the part is not listed. SHIELD reads the left weapon and
    /// WEAPON the right.
    /// </summary>
    private int CheckEquipSlot(ItemInfo info)
    {
        MercenaryInfo mercInfo = _pMercInfo;

        if (null == mercInfo)
            return 0;

        switch (_eParts)
        {
            case ItemParts.ARMOR:
                return mercInfo.pEquip.iArmor;
            case ItemParts.HELMET:
                return mercInfo.pEquip.iHelm;
            case ItemParts.SHIELD:
                return mercInfo.pEquip.iWeaponL;
            case ItemParts.WEAPON:
                return mercInfo.pEquip.iWeaponR;
        }

		return 0;
    }

    private void EquipItem(ItemInfo info)
    {
        // Forwards to the callback given to showList; hide sets that callback to null.
        cbSelect(info);
	}
    
    void onClickBg(GameObject go)
    {
        hide();
    }
}
