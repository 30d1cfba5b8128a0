/*
 * Lists the possible rewards of one stage in a scrolling grid. show stores the stage id and reward
 * group and picks a source by reward kind. Exp and gold dungeons produce one icon-and-amount slot
 * from the stage table. Every other kind adds one slot for each distinct item among the stage
 * reward rows. Blank BAN slots then pad the grid, the grid is repositioned and the scroll view
 * reset. hide removes all grid children, and show relies on that, since it never clears the grid
 * itself.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;

public class StageRandomRewardPopup : BaseUI
{
	public enum eREWARD_TYPE
	{
		NONE = 0,
		STRENG_ITEM, 									// 강화 아이템
		EQUIP_ITEM, 									// 장비 아이템
		CONSUMABLE_ITEM, 								// 소비 아이템
		EXP_DUNGEON,									// 경험치 던전 보상
		GOLD_DUNGEON,									// 골드 던전 보상

		ENCHANT_DUNGEON,								// 강화석 던전 보상
		STARSTONE_DUNGEON,								// 승급석 던전 보상
		SIBELON_DUNGEON,								// 시벨론 던전 보상
	};

	[SerializeField]
	private int m_iStageId;

	[SerializeField]
	private int m_iRewardType;

	private eREWARD_TYPE m_eRewardType;

	/// <summary>
	/// A snapshot of every stage reward row taken once in onCreate; SetRewardList scans it in full
	/// on each show.
	/// </summary>
	private List<StageRewardTbl> m_lsStageReward;

	private UILabel m_lbCategory;
	private UIScrollView m_svItemList;
	private UIGrid m_gdItemList;
	/// <summary>
	/// Template slot; each reward or padding slot is an Instantiate copy of it added to the grid.
	/// </summary>
	private ItemSlot m_pOriginItemSlot;

	protected override void onCreate()
	{
		base.onCreate();

		m_lbCategory = Utils.GetGameObject(obj, "Category/lbTxt").GetComponent<UILabel>();
		m_svItemList = Utils.GetGameObject(obj, "ScrollView").GetComponent<UIScrollView>();
		m_gdItemList = Utils.GetGameObject(obj, "ScrollView/Grid").GetComponent<UIGrid>();

		Transform origin = Utils.GetGameObject(obj, "ScrollView/Child/ItemSlotPivot").transform;
		m_pOriginItemSlot = ItemSlot.GetObject(origin, 0.7f);

		GameObject goBtnOk = Utils.GetGameObject(obj, "btnOk");
		UIEventListener.Get(goBtnOk).onClick = OnClickButton;

		m_lsStageReward = StageRewardTblMgr.PTR.LISTS.Values.ToList();
	}

	public void show(int iStageId, int iRewardType, eREWARD_TYPE eRewardType)
	{
		ObjectUtils.SetActive(obj, true);

		m_iStageId = iStageId;
		m_iRewardType = iRewardType;
		m_eRewardType = eRewardType;

		SetCategory();

		// Only EXP_DUNGEON and GOLD_DUNGEON take their single value from the stage table; NONE and
		// every other kind go through the table rows.
		if(m_eRewardType == eREWARD_TYPE.EXP_DUNGEON)
		{
			SetExpRewardList();
		}

		else if(m_eRewardType == eREWARD_TYPE.GOLD_DUNGEON)
		{
			SetGoldRewardList();
		}
		else
		{
			SetRewardList();
		}
	}

	public override void hide()
	{
		base.hide();

		if (m_gdItemList != null)
		{
			ObjectUtils.ClearChilds(m_gdItemList.gameObject);
		}
	}

	void SetCategory()
	{
		// Several kinds share a label: EXP and GOLD dungeons use the consumable text, and the
		// ENCHANT, STARSTONE and SIBELON dungeons use the strengthening text. NONE matches no case
		// and leaves the previous text.
		switch (m_eRewardType)
		{
		case eREWARD_TYPE.STRENG_ITEM:
			m_lbCategory.text = Localize.Get("txt_streng_item");
			break;

		case eREWARD_TYPE.EQUIP_ITEM:
			m_lbCategory.text = Localize.Get("txt_equip_item");
			break;

		case eREWARD_TYPE.CONSUMABLE_ITEM:
			m_lbCategory.text = Localize.Get("txt_consumable_item");
			break;

		case eREWARD_TYPE.EXP_DUNGEON:
			m_lbCategory.text = Localize.Get("txt_consumable_item");
			break;

		case eREWARD_TYPE.GOLD_DUNGEON:
			m_lbCategory.text = Localize.Get("txt_consumable_item");
			break;

		case eREWARD_TYPE.ENCHANT_DUNGEON:
			m_lbCategory.text = Localize.Get("txt_streng_item");
			break;

		case eREWARD_TYPE.STARSTONE_DUNGEON:
			m_lbCategory.text = Localize.Get("txt_streng_item");
			break;

		case eREWARD_TYPE.SIBELON_DUNGEON:
			m_lbCategory.text = Localize.Get("txt_streng_item");
			break;
		}
	}

	void SetRewardList()
	{
		int iRewardCount = 0;
		bool isPassCheck = false;
		List<int> olsLog = new List<int>();

		for (int i = 0; i < m_lsStageReward.Count; ++i)
		{
			var olReward = m_lsStageReward[i];

			// A row counts only if it belongs to this stage and reward group and has a positive
			// amount, weight and item id.
			if (olReward.iStage_Id != m_iStageId || olReward.iReward_Group_Type != m_iRewardType || olReward.iItem_Amount <= 0 || olReward.iWeight <= 0)
			{
				continue;
			}

			if (olReward.iItem_Id <= 0)
			{
				continue;
			}

			// Skips item ids already shown, e.g. rows for items 7, 9, 7 give two slots.
			// isPassCheck is reset before continuing so the next row starts unflagged.
			for (int j = 0; j < olsLog.Count; ++j)
			{
				if (olReward.iItem_Id == olsLog[j])
				{
					isPassCheck = true;
					break;
				}
			}

			if (isPassCheck)
			{
				isPassCheck = false;
				continue;
			}

			olsLog.Add(olReward.iItem_Id);

			MakeRewardSlot(olReward.iItem_Id);
			++iRewardCount;
		}

		MakeEmptySlot(iRewardCount);
	}

	void SetExpRewardList()
	{
		StageTbl olStage = StageTblMgr.PTR.Find(m_iStageId);

		int iRewardExp = olStage.iRewardHeroExp;
		string srExp = "PbStageUI-i_exp";

		MakeRewardSlot(srExp, iRewardExp);
		MakeEmptySlot(1);
	}

	void SetGoldRewardList()
	{
		StageTbl olStage = StageTblMgr.PTR.Find(m_iStageId);
		ItemTbl tbl = ItemTblMgr.PTR.Find(olStage.ireward_4_item_id);
		
		string srGold = tbl.srIcon;
		int iRewardGold = olStage.ireward_4_item_amount;

		MakeRewardSlot(srGold, iRewardGold);
		MakeEmptySlot(1);
	}

	void MakeRewardSlot(int iItemTblId)
	{
		ItemSlot olItemSlot = Instantiate(m_pOriginItemSlot) as ItemSlot;
		Utils.AddChild(m_gdItemList.gameObject, olItemSlot.gameObject);
		olItemSlot.SetSlotItem(iItemTblId, 0, 0, 0);
		olItemSlot.gameObject.AddComponent<UIDragScrollView>();
	}

	void MakeRewardSlot(string srSprite, int iAmount)
	{
		ItemSlot olItemSlot = Instantiate(m_pOriginItemSlot) as ItemSlot;
		Utils.AddChild(m_gdItemList.gameObject, olItemSlot.gameObject);
		olItemSlot.SetOnlyIcon(srSprite, 1.0f, iAmount);
		olItemSlot.gameObject.AddComponent<UIDragScrollView>();
		olItemSlot.SetPossibleShowTooltip(false);
	}

	void MakeEmptySlot(int iRewardCount)
	{
		int iMaxRowCount = m_gdItemList.maxPerLine;
		// Pads to a full row plus one extra row when the rewards fit in a single row. With
		// maxPerLine 5: 3 rewards give 2 + 5 = 7 blanks; 7 rewards give 3; 10 rewards give 5, a
		// whole extra row.
		int iCount = iMaxRowCount - (iRewardCount % iMaxRowCount);
		
		if(iRewardCount <= iMaxRowCount)
		{
			iCount += iMaxRowCount;
		}
		
		for (int i = 0; i < iCount; ++i)
		{
			ItemSlot olItemSlot = Instantiate(m_pOriginItemSlot) as ItemSlot;
			Utils.AddChild(m_gdItemList.gameObject, olItemSlot.gameObject);
			olItemSlot.SetOnlyIcon(ItemSlot.eSlotType.BAN, 0.5f);
			olItemSlot.gameObject.AddComponent<UIDragScrollView>();
		}
		
		m_gdItemList.Reposition();
		m_svItemList.ResetPosition();
	}

	void OnClickButton(GameObject go)
	{
		switch (go.name)
		{
		// The fade sprite and the OK button both close the popup; other names do nothing.
		case "spFade":
			hide();
			break;

		case "btnOk":
			hide();
			break;

		default:
			break;
		}
	}
}
