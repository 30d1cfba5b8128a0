/*
 * Lobby popup that raises one skill level of a chosen mercenary by spending gold and consuming
 * another owned copy of the same base mercenary. Show stores the target and its table row and
 * finds the skill-level rows for its two skills; UpdateUI then picks the target skill from the
 * first toggle and fills the header, both skill panels, the gold cost and the list of eligible
 * materials. Clicking a list slot stores the material, and the fusion button checks max level,
 * gold and material in that order before sending the request. The reply callback updates gold,
 * replaces the mercenary list, finds the target again, replays an effect, refreshes and hands the
 * new info to the caller. SkillUpgradeInfo draws one skill panel with its current and next-level
 * values.
 */
using System;
using System.Collections.Generic;
using Nettention.Proud;
using Epic;
using System.Xml.Serialization;
using UnityEngine;

public class MercenaryFusionPopup : SyriLix.JJPopupBase
{
	const int MAX_SKILL_LEVEL = 5;

	MercenaryInfo m_pMercInfo;
	MercenaryTbl m_pMercTbl;
	/// <summary>
	/// Skill id the fusion will upgrade; it is matched against the two skill-level rows to choose
	/// which cost applies and is sent with the request.
	/// </summary>
	int m_iTargetSkillId;
	
	/// <summary>
	/// Mercenary picked from the list as fusion material; it stays null until a slot is clicked and
	/// is cleared again on hide and after a successful fusion.
	/// </summary>
	MercenaryInfo m_pSourceMercInfo;
	ItemSlot m_pMercSlot;
	UILabel m_lbMainNameLevel;
	UILabel m_lbFusionCost;
	UISprite m_spCostIcon;

	GameObject m_goEmpty;
	UIReuseScrollView m_svReuseScrollView;
	UIReuseGrid m_gdReuseGrid;
	ItemSlot m_pSelectedSlot;
	ItemSlot m_pPrevSelectedSlot;

	SkillUpgradeInfo[] m_arSkillUpgradeInfo = new SkillUpgradeInfo[2];
	/// <summary>
	/// Index 0 is the auto-active skill panel and index 1 the user-active one; their toggle states
	/// decide the target skill and which effect plays.
	/// </summary>
	UIToggle[] m_arTgSkill = new UIToggle[2];
	MercenarySkillLevelTbl m_pAutoSkillLvTbl;
	MercenarySkillLevelTbl m_pUserSkillLvTbl;

	/// <summary>
	/// Written by SetSkillUpgradeCost and read by CheckEnoughGold, so the cost has to be refreshed
	/// whenever the target skill changes.
	/// </summary>
	int m_iUpgradeNeedCost;

	GameObject m_goLevelUpEffect1;
	GameObject m_goLevelUpEffect2;
	Action<MercenaryInfo> m_cb;
	protected override void onCreate ()
	{
		base.onCreate ();

		Transform goItemSlotPivot = Utils.GetGameObject(obj, "MercInfo/ItemSlotPivot").transform;
		m_pMercSlot = ItemSlot.GetObject(goItemSlotPivot, 0.6f);
		m_pMercSlot.SetDepth(10);
		m_pMercSlot.SetPossibleShowTooltip(false);
		m_lbMainNameLevel = Utils.GetGameObject(obj, "MercInfo/lbNameLevel").GetComponent<UILabel>();
		m_lbFusionCost = Utils.GetGameObject(obj, "MercInfo/lbCost").GetComponent<UILabel>();
		m_spCostIcon = Utils.GetGameObject(m_lbFusionCost.gameObject, "spIcon").GetComponent<UISprite>();

		m_arSkillUpgradeInfo[0] = Utils.GetGameObject(obj, "MercInfo/SkillUpgrades/SkillInfo1").AddComponent<SkillUpgradeInfo>();
		m_arSkillUpgradeInfo[1] = Utils.GetGameObject(obj, "MercInfo/SkillUpgrades/SkillInfo2").AddComponent<SkillUpgradeInfo>();
		m_arSkillUpgradeInfo[0].Load();
		m_arSkillUpgradeInfo[1].Load();

		JJButtonEvent("MercInfo/SkillUpgrades/SkillInfo1", UIEffectSound.NONE);
		JJButtonEvent("MercInfo/SkillUpgrades/SkillInfo2", UIEffectSound.NONE);

		m_arTgSkill[0] = Utils.GetGameObject(obj, "MercInfo/SkillUpgrades/SkillInfo1").GetComponent<UIToggle>();
		m_arTgSkill[1] = Utils.GetGameObject(obj, "MercInfo/SkillUpgrades/SkillInfo2").GetComponent<UIToggle>();

		m_goEmpty = Utils.GetGameObject(obj, "MercList/Empty");
		m_svReuseScrollView = Utils.GetGameObject(obj, "MercList/ReuseScrollView").GetComponent<UIReuseScrollView>();
		m_gdReuseGrid = Utils.GetGameObject(obj, "MercList/ReuseScrollView/ReuseGrid").GetComponent<UIReuseGrid>();

		// The Dummy slot becomes the grid's cell prefab, at 0.5 scale to match
		// SetupMercenarySlots.
		Transform goPrefab = Utils.GetGameObject(obj, "Dummy").transform;
		ItemSlot pMercSlot = ItemSlot.GetObject(goPrefab, 0.5f);
		pMercSlot.SetReuseSlotPosition();
		m_gdReuseGrid.m_ScrollViewPrefab = pMercSlot.gameObject;

		GameObject btnShortCut = Utils.GetGameObject(obj, "MercList/Empty/btnShortcut");

		JJButtonEvent("MercList/Empty/btnShortcut", UIEffectSound.NONE);

		GameObject pBtnFusion = Utils.GetGameObject(obj, "btnFusion");

		JJButtonEvent("btnFusion", UIEffectSound.NONE);

		GameObject effect1Pivot = Utils.GetGameObject(obj, "Effect1");
		// Both effects are created hidden so they only appear after a successful fusion.
		m_goLevelUpEffect1 = ResourceMgr.PTR.GetEffect("FX_UI_SkillLevelup_Mon", effect1Pivot);
		ObjectUtils.SetActive (m_goLevelUpEffect1, false);

		GameObject effect2Pivot = Utils.GetGameObject(obj, "Effect2");
		m_goLevelUpEffect2 = ResourceMgr.PTR.GetEffect("FX_UI_SkillLevelup_Mon", effect2Pivot);
		ObjectUtils.SetActive (m_goLevelUpEffect2, false);
	}

	public void Show(MercenaryInfo pMercInfo, Action<MercenaryInfo> cb)
	{
		// A null mercenary leaves the popup as it was and unshown.
		if(pMercInfo == null)
			return;

		m_pMercInfo = pMercInfo;
		m_pMercTbl = MercenaryTblMgr.PTR.Find(m_pMercInfo.iTableId);
		m_cb = cb;

		// Has to run after m_pMercInfo is set and before UpdateUI, whose cost and panel code read
		// the skill-level rows it finds.
		GetMercenarySkillLevelTbl();

		UpdateUI();
		ObjectUtils.SetActive(obj, true);
	}

	public void Hide()
	{
		// Clearing the grid and the material makes the next Show start with no stale selection.
		m_gdReuseGrid.ClearItem(true);

		m_pMercTbl = null;
		m_pMercInfo = null;
		m_pSourceMercInfo = null;

		ObjectUtils.SetActive(obj, false);
	}
	void UpdateUI()
	{
		// The first toggle being on means the auto-active skill is the target; otherwise the
		// user-active skill is.
		if (m_arTgSkill [0].value)
			m_iTargetSkillId = m_pMercInfo.iSkillAutoActive;
		else
			m_iTargetSkillId = m_pMercInfo.iSkillUserActive;

		SetMercIconAndName ();
		SetUpgradeSkillInfo ();
		SetSkillUpgradeCost ();
		MakeMercenaryList ();

		// The empty hint, with its shop shortcut, shows only when no owned mercenary qualifies as
		// material.
		if (m_gdReuseGrid.DataList.Count <= 0)
			ObjectUtils.SetActive (m_goEmpty, true);
		else
			ObjectUtils.SetActive (m_goEmpty, false);
	}

	protected override void JJClickEvent (GameObject ButtonObj, UIEffectSound sound)
	{
		base.JJClickEvent (ButtonObj, sound);

		switch (ButtonObj.name) {
		case "SkillInfo1":
			// Only the cost is refreshed here; the skill panels already show both skills.
			m_iTargetSkillId = m_pMercInfo.iSkillAutoActive;
			SetSkillUpgradeCost ();
			break;
		case "SkillInfo2":
			m_iTargetSkillId = m_pMercInfo.iSkillUserActive;
			SetSkillUpgradeCost ();
			break;
		case "btnShortcut":
			LobbyUIController.Inst.CbOpenTotalShop (eTotalShopType.SUMMON);
			Hide ();
			break;
		case "btnFusion":
			RequestMercenaryFusion ();
			break;
		}
	}

	/// <summary>
	/// Moves the selection highlight from the previously clicked slot to this one and takes its
	/// mercenary as the fusion material.
	/// </summary>
	void OnClickMercSlot(GameObject go, UIEffectSound sound)
	{
		base.JJClickEvent (go, sound);

		m_pPrevSelectedSlot = m_pSelectedSlot;

		m_pSelectedSlot = go.GetComponent< ItemSlot > ();

		if (m_pPrevSelectedSlot != null)
			m_pPrevSelectedSlot.SetSelected (false, 0);

		if (m_pSelectedSlot != null)
			m_pSelectedSlot.SetSelected (true, 0);

		m_pSourceMercInfo = m_pSelectedSlot.GetMercenaryInfo ();
	}

	/// <summary>
	/// Scans every skill-level row and keeps the ones whose skill id equals the mercenary's
	/// auto-active or user-active skill; if several rows share an id, the last one in the list
	/// wins.
	/// </summary>
	void GetMercenarySkillLevelTbl()
	{
		List< MercenarySkillLevelTbl > lsSkillLvTbl = new List<MercenarySkillLevelTbl>();
		lsSkillLvTbl.AddRange(MercenarySkillLevelTblMgr.PTR.LISTS.Values);

		int iAutoSkillId = m_pMercInfo.iSkillAutoActive;
		int iAutoSkillLv = m_pMercInfo.iSkillAutoActiveLv;
		int iUserSkillId = m_pMercInfo.iSkillUserActive;
		int iUserSkillLv = m_pMercInfo.iSkillUserActiveLv;

		for (int i = 0; i < lsSkillLvTbl.Count; i++) {
			if (iAutoSkillId == lsSkillLvTbl [i].iSkill_id)
				m_pAutoSkillLvTbl = lsSkillLvTbl [i];
			
			if (iUserSkillId == lsSkillLvTbl [i].iSkill_id)
				m_pUserSkillLvTbl = lsSkillLvTbl [i];
		}
	}
	void SetMercIconAndName()
	{
		m_pMercSlot.SetSlotMercenary (m_pMercInfo);

		string strFullName;
		string strRealName;
		StringMgr.PTR.GetMercenaryStr(m_pMercInfo.iTableId, out strFullName, out strRealName);

		// {0:0} prints the level as a whole number, for example "LV.12 " followed by the full
		// name.
		m_lbMainNameLevel.text = string.Format("LV.{0:0} {1}", m_pMercInfo.iLv, strFullName);
		m_lbMainNameLevel.color = Const.GetGradeColor(m_pMercTbl.iinfo_grade);
	}
	void SetUpgradeSkillInfo()
	{
		int iAutoSkillLv = m_pMercInfo.iSkillAutoActiveLv;
		int iMaxAutoSKillLv = m_pMercTbl.iskill_auto_active_max_upgrade;
		int iUserSkillLv = m_pMercInfo.iSkillUserActiveLv;
		int iMaxUserSKillLv = m_pMercTbl.iskill_user_active_max_upgrade;

		m_arSkillUpgradeInfo [0].SetInfo(m_pAutoSkillLvTbl, iAutoSkillLv, iMaxAutoSKillLv);
		m_arSkillUpgradeInfo [1].SetInfo(m_pUserSkillLvTbl, iUserSkillLv, iMaxUserSKillLv);
	}

	/// <summary>
	/// The cost is that of the next level: at current level 3 the Lv4 gold cost is used, and at
	/// level 5 or any level outside 1 to 4 the cost is 0. The auto skill is checked first, so if
	/// both skills share an id the auto row is used.
	/// </summary>
	void SetSkillUpgradeCost()
	{
		int iCost = 0;

		if (m_iTargetSkillId == m_pAutoSkillLvTbl.iSkill_id) {
			switch (m_pMercInfo.iSkillAutoActiveLv) {
			case 1:
				iCost = m_pAutoSkillLvTbl.iLv2_GoldCost;
				break;
			case 2:
				iCost = m_pAutoSkillLvTbl.iLv3_GoldCost;
				break;
			case 3:
				iCost = m_pAutoSkillLvTbl.iLv4_GoldCost;
				break;
			case 4:
				iCost = m_pAutoSkillLvTbl.iLv5_GoldCost;
				break;
			case 5:
				iCost = 0;
				break;
			default:
				break;
			}
		} else if (m_iTargetSkillId == m_pUserSkillLvTbl.iSkill_id) {
			switch (m_pMercInfo.iSkillUserActiveLv) {
			case 1:
				iCost = m_pUserSkillLvTbl.iLv2_GoldCost;
				break;
			case 2:
				iCost = m_pUserSkillLvTbl.iLv3_GoldCost;
				break;
			case 3:
				iCost = m_pUserSkillLvTbl.iLv4_GoldCost;
				break;
			case 4:
				iCost = m_pUserSkillLvTbl.iLv5_GoldCost;
				break;
			case 5:
				iCost = 0;
				break;
			default:
				break;
			}
		}

		m_iUpgradeNeedCost = iCost;
		m_lbFusionCost.text = string.Format ("{0:0}", iCost);
		// The icon is moved after the text changes so it stays placed against the label's new
		// width.
		Vector3 vcNewPos = ObjectUtils.GetTextForwardPositionAnchorRight(m_spCostIcon, m_lbFusionCost);
		m_spCostIcon.gameObject.transform.localPosition = vcNewPos;
	}
	/// <summary>
	/// Rebuilds the material list from all owned mercenaries, sorted highest grade, then level,
	/// enchant, table id and server id first.
	/// </summary>
	void MakeMercenaryList()
	{
		m_gdReuseGrid.ClearItem (true);

		List<MercenaryInfo> lsMercenaryInfo = new List<MercenaryInfo>();
		lsMercenaryInfo.AddRange(InfoMgr.PTR.MercenaryInfos);
		lsMercenaryInfo.Sort(DescendingSortByGrade);

		for(int i = 0; i < lsMercenaryInfo.Count; i++)
		{
			// 출전 용병에 포함된 용병은 제외
			if(CheckTeamMerc(lsMercenaryInfo[i]) == true)
				continue;

			// 강화품 용병합성을 할 때 이용하는 용병은 제외
			MercenaryTbl pMercTable = MercenaryTblMgr.PTR.Find(lsMercenaryInfo[i].iTableId);
			// The target itself cannot be its own material, so it is skipped by server id.
			if (m_pMercInfo.iServerId == lsMercenaryInfo [i].iServerId)
				continue;

			// 같은 용병만 선택 가능.
			if(pMercTable.iinfo_base_id != m_pMercTbl.iinfo_base_id)
				continue;

			ItemCellData pCellData = new ItemCellData();
			// Index is the position in the sorted list, so skipped mercenaries leave gaps in the
			// numbering.
			pCellData.Index = i;
			pCellData.m_pMercenaryInfo = lsMercenaryInfo[i];

			m_gdReuseGrid.AddItem(pCellData, false);
		}

		m_gdReuseGrid.UpdateAllCellData();
		SetupMercenarySlots();
	}
	/// <summary>
	/// Cells are reused objects, so the drag component is added only when missing and the click
	/// handler is bound again on each rebuild.
	/// </summary>
	void SetupMercenarySlots()
	{
		int iCount = m_gdReuseGrid.CellListData.Length;
		for(int i=0; i<iCount; ++i)
		{
			ItemSlot pItemSlot = m_gdReuseGrid.CellListData[i] as ItemSlot;
			pItemSlot.SetSlotScale(0.5f);
			if (pItemSlot.gameObject.GetComponent< UIReuseDragScrollView >() == null)
				pItemSlot.gameObject.AddComponent< UIReuseDragScrollView >();

			UIEventListener.Get(pItemSlot.gameObject).onJJClick = OnClickMercSlot;
		}
	}
	/// <summary>
	/// Returns true when the server id is in any team's first two mercenary slots or first three
	/// buff slots; each team's lists must hold at least two and three entries.
	/// </summary>
	bool CheckTeamMerc(MercenaryInfo pMercInfo)
	{
		int iServerId = pMercInfo.iServerId;
		List< TeamInfo > lsTeamInfo = InfoMgr.PTR._lsTeamInfo;

		for(int i=0; i<lsTeamInfo.Count; ++i)
		{
			int iMerc1 = lsTeamInfo[i].lsMercenary[0];
			int iMerc2 = lsTeamInfo[i].lsMercenary[1];

			int iBuff1 = lsTeamInfo[i].lsTeamBuff[0];
			int iBuff2 = lsTeamInfo[i].lsTeamBuff[1];
			int iBuff3 = lsTeamInfo[i].lsTeamBuff[2];

			if((iMerc1 == iServerId) ||
				(iMerc2 == iServerId) ||
				(iBuff1 == iServerId) ||
				(iBuff2 == iServerId) ||
				(iBuff3 == iServerId))
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Returns true, meaning no upgrade is possible, when the toggled skill is already at its table
	/// maximum; when neither toggle is on it also returns true.
	/// </summary>
	bool CheckMaxSkillLevel()
	{
		int iAutoSkillLv = m_pMercInfo.iSkillAutoActiveLv;
		int iUserSkillLv = m_pMercInfo.iSkillUserActiveLv;
		int iMaxAutoSkillLv = m_pMercTbl.iskill_auto_active_max_upgrade;
		int iMaxUserSkillLv = m_pMercTbl.iskill_user_active_max_upgrade;

		bool bRetType = true;

		// 자동액티브
		if (m_arTgSkill [0].value) {
			if (iAutoSkillLv < iMaxAutoSkillLv)
				bRetType = false;
		}
		// 사용액티브
		else if(m_arTgSkill [1].value) {
			if (iUserSkillLv < iMaxUserSkillLv)
				bRetType = false;
		}

		return bRetType;
	}

	bool CheckEnoughGold()
	{
		int iUserGold = InfoMgr.PTR._kAccountInfo.iGold;
		bool bRetType = true;
		if(iUserGold < m_iUpgradeNeedCost) bRetType = false;
		return bRetType;
	}

	/// <summary>
	/// The checks run in a fixed order, so a mercenary at max level reports that before a gold or
	/// material problem.
	/// </summary>
	void RequestMercenaryFusion()
	{
		if(CheckMaxSkillLevel() == true)
		{
			// 최대 레벨로 강화가 되어있습니다.
			string strMsg = Localize.Get("msg_level_is_max");
			LobbyUIController.Inst.showMsgWithBtn(strMsg, null);

			return;
		}

		// 골드가 부족할 경우
		if(CheckEnoughGold() == false)
		{
			string strMsg = Localize.Get("msg_not_enough_gold");
			LobbyUIController.Inst.showMsgWithBtn(strMsg, null);
			return;
		}

		if(m_pSourceMercInfo == null)
		{
			string strMsg = Localize.Get("msg_limited_material");
			LobbyUIController.Inst.showMsgWithBtn(strMsg, null);
			return;
		}

		// The loading indicator stays up until CbRequestMercenaryFusion hides it.
		LobbyUIController.Inst.mLoading.show ();
		NetworkMain.Instance.Character_RequestMercenaryFusion(
			m_pMercInfo.iServerId,
			m_iTargetSkillId,
			m_pSourceMercInfo.iServerId,
			CbRequestMercenaryFusion);
	}

	/// <summary>
	/// A nonzero result is a failure whose enum name is used as the localization key for the
	/// message shown.
	/// </summary>
	void CbRequestMercenaryFusion (int result, ByteArray packet)
	{
		Networks.Log ("CbRequestMercenaryFusion result : " + ((eSE_TYPE)result).ToString());
		LobbyUIController.Inst.mLoading.hide ();

		// merge failed
		if (result != 0) {
			string strMsg = Localize.Get (((eSE_TYPE)result).ToString());
			LobbyUIController.Inst.showMsgWithBtn (strMsg, null);
			return;
		}

		// The reply holds the new gold amount followed by the full mercenary list, and they have
		// to be read in that order.
		Message kMessage = new Message (packet);
		int iGold;
		kMessage.Read (out iGold);
		InfoMgr.PTR._kAccountInfo.iGold = iGold;
		InfoMgr.PTR.UpdateTopbar ();

		InfoMgr.PTR._lsMercenaryInfos.Clear();
		// The material was consumed by the server, so the selection is dropped before the list is
		// replaced.
		m_pSourceMercInfo = null;
		Epic.Marshaler.Read (kMessage, out InfoMgr.PTR._lsMercenaryInfos);

		//Pop-up에서 다시 찾아준다..
		m_pMercInfo = InfoMgr.PTR.GetMercenaryInfo(m_pMercInfo.iServerId);

		// 자동 액티브
		if (m_arTgSkill [0].value) {
			// Turning the effect off and then on restarts it even if it is still active from an
			// earlier fusion.
			ObjectUtils.SetActive (m_goLevelUpEffect1, false);
			ObjectUtils.SetActive (m_goLevelUpEffect1, true);
		}
		// 사용 액티브
		else {
			ObjectUtils.SetActive (m_goLevelUpEffect2, false);
			ObjectUtils.SetActive (m_goLevelUpEffect2, true);
		}

		UpdateUI ();
		m_cb (m_pMercInfo);
	}

	#region Sort
	/// <summary>
	/// Comparators for List.Sort; the descending ones swap the arguments, so DescendingSort(3, 5)
	/// returns 1 and the larger value sorts first.
	/// </summary>
	int AscendingSort(int iValueA, int iValueB)
	{
		int iRetType = iValueA.CompareTo(iValueB);
		return iRetType;
	}

	int DescendingSort(int iValueA, int iValueB)
	{
		int iRetType = iValueB.CompareTo(iValueA);
		return iRetType;
	}

	/// <summary>
	/// Compares grade first and falls through level, enchant level, table id and server id only
	/// while values are equal; server ids differ between mercenaries, so two distinct ones seldom
	/// tie.
	/// </summary>
	int AscendingSortByGrade(MercenaryInfo iValueA, MercenaryInfo iValueB)
	{
		int iRetType = AscendingSort(iValueA.iGrade, iValueB.iGrade);
		if (iRetType == 0)
		{
			iRetType = AscendingSort(iValueA.iLv, iValueB.iLv);
			if (iRetType == 0)
			{
				iRetType = AscendingSort(iValueA.iEnchantLv, iValueB.iEnchantLv);
				if(iRetType == 0)
				{
					iRetType = AscendingSort(iValueA.iTableId, iValueB.iTableId);
					if(iRetType == 0)
					{
						iRetType = AscendingSort(iValueA.iServerId, iValueB.iServerId);
					}
				}
			}
		}
		return iRetType;
	}

	int DescendingSortByGrade(MercenaryInfo iValueA, MercenaryInfo iValueB)
	{
		int iRetType = DescendingSort(iValueA.iGrade, iValueB.iGrade);
		if (iRetType == 0)
		{
			iRetType = DescendingSort(iValueA.iLv, iValueB.iLv);
			if (iRetType == 0)
			{
				iRetType = DescendingSort(iValueA.iEnchantLv, iValueB.iEnchantLv);
				if (iRetType == 0)
				{
					iRetType = DescendingSort(iValueA.iTableId, iValueB.iTableId);
					if (iRetType == 0)
					{
						iRetType = DescendingSort(iValueA.iServerId, iValueB.iServerId);
					}
				}
			}
		}
		return iRetType;
	}
	#endregion
}

/// <summary>
/// Panel component for one skill: Load binds its child labels and icon once, and SetInfo fills them
/// for a skill-level row, current level and maximum.
/// </summary>
public class SkillUpgradeInfo : MonoBehaviour
{
	MercenarySkillLevelTbl m_pMercSkillTbl;
	SkillTbl m_pSkillTbl;

	int m_iSkillLevel;
	int m_iMaxSkillLevel;
	
	UISprite m_spIcon;
	UILabel m_lbName;
	UILabel m_lbCurrentLevel;
	UILabel m_lbCurrentEffect;
	UILabel m_lbUpgradeLevel;
	UILabel m_lbUpgradeEffect;
	
	public void Load()
	{
		m_spIcon = Utils.GetGameObject(gameObject, "SkillIcon").GetComponent< UISprite >();
		m_lbName = Utils.GetGameObject(gameObject, "lbName").GetComponent< UILabel >();
		m_lbCurrentLevel = Utils.GetGameObject(gameObject, "BeforeLevel").GetComponent< UILabel >();
		m_lbCurrentEffect = Utils.GetGameObject(gameObject, "BeforeEffect").GetComponent< UILabel >();
		m_lbUpgradeLevel = Utils.GetGameObject(gameObject, "AfterLevel").GetComponent< UILabel >();
		m_lbUpgradeEffect = Utils.GetGameObject(gameObject, "AfterEffect").GetComponent< UILabel >();
	}

	/// <summary>
	/// If the skill row cannot be found, it returns before touching any label, so the panel keeps
	/// its previous text.
	/// </summary>
	public void SetInfo(MercenarySkillLevelTbl pMercSkillTbl, int iSkillLevel, int iMaxSkillLevel)
	{
		m_pMercSkillTbl = pMercSkillTbl;
		m_pSkillTbl = SkillTblMgr.PTR.Find (pMercSkillTbl.iSkill_id);

		if(Utils.NullCheck(m_pSkillTbl)) return;

		m_iSkillLevel = iSkillLevel;
		m_iMaxSkillLevel = iMaxSkillLevel;

		m_spIcon.SetSpriteSet (m_pSkillTbl.srIcon);

		string strName;
		string strDesc;
		StringMgr.PTR.GetSkillStr(m_pSkillTbl.iString, out strName, out strDesc);
		m_lbName.text = strName;

		string strUpgradeAddDesc;
		StringMgr.PTR.GetUpgradeSkillStr(m_pSkillTbl.iString, out strUpgradeAddDesc);

		float fEffect = 0;

		m_lbCurrentLevel.text = string.Format("LV.{0:0}", iSkillLevel);

		fEffect = GetSkillEffectValue(iSkillLevel);

		// Buff, heal and damage type skills show their value as a percentage; {0:0} rounds to a
		// whole number, so 12.6 prints as "13%".
		if (CheckBuffSkill ())
			m_lbCurrentEffect.text = string.Format(strUpgradeAddDesc + " {0:0}%", fEffect);
		else
			m_lbCurrentEffect.text = string.Format(strUpgradeAddDesc + " {0:0}", fEffect);

		int iUpgradeSkillLv = iSkillLevel + 1;
		// At max level the next-level labels are blanked: level 5 with max 5 gives 6, which is
		// over the limit, while level 3 with max 5 shows LV.4.
		if(iUpgradeSkillLv > m_iMaxSkillLevel)
		{
			m_lbUpgradeLevel.text = string.Empty;
			m_lbUpgradeEffect.text = string.Empty;
		}
		else
		{
			m_lbUpgradeLevel.text = string.Format("LV.{0:0}", iUpgradeSkillLv);

			fEffect = GetSkillEffectValue(iUpgradeSkillLv);
			
			if (CheckBuffSkill ())
				m_lbUpgradeEffect.text = string.Format(strUpgradeAddDesc + " {0:0}%", fEffect);
			else
				m_lbUpgradeEffect.text = string.Format(strUpgradeAddDesc + " {0:0}", fEffect);
		}
	}

	/// <summary>
	/// Returns the level's integer value when it is positive, otherwise its percent value when
	/// positive, otherwise 0; levels outside 1 to 5, including the default 0, give 0.
	/// </summary>
	float GetSkillEffectValue(int iSkillLevel = 0)
	{
		if (iSkillLevel == 1) {
			if (m_pMercSkillTbl.iSkillValue_integer_Lv1 > 0)
				return m_pMercSkillTbl.iSkillValue_integer_Lv1;
			else if (m_pMercSkillTbl.fSkillValue_Per_Lv1 > 0.0f)
				return m_pMercSkillTbl.fSkillValue_Per_Lv1;
		} 
		else if (iSkillLevel == 2) {
			if (m_pMercSkillTbl.iSkillValue_integer_Lv2 > 0)
				return m_pMercSkillTbl.iSkillValue_integer_Lv2;
			else if (m_pMercSkillTbl.fSkillValue_Per_Lv2 > 0.0f)
				return m_pMercSkillTbl.fSkillValue_Per_Lv2;
		}
		else if (iSkillLevel == 3) {
			if (m_pMercSkillTbl.iSkillValue_integer_Lv3 > 0)
				return m_pMercSkillTbl.iSkillValue_integer_Lv3;
			else if (m_pMercSkillTbl.fSkillValue_Per_Lv3 > 0.0f)
				return m_pMercSkillTbl.fSkillValue_Per_Lv3;
		}
		else if (iSkillLevel == 4) {
			if (m_pMercSkillTbl.iSkillValue_integer_Lv4 > 0)
				return m_pMercSkillTbl.iSkillValue_integer_Lv4;
			else if (m_pMercSkillTbl.fSkillValue_Per_Lv4 > 0.0f)
				return m_pMercSkillTbl.fSkillValue_Per_Lv4;
		}
		else if (iSkillLevel == 5) {
			if (m_pMercSkillTbl.iSkillValue_integer_Lv5 > 0)
				return m_pMercSkillTbl.iSkillValue_integer_Lv5;
			else if (m_pMercSkillTbl.fSkillValue_Per_Lv5 > 0.0f)
				return m_pMercSkillTbl.fSkillValue_Per_Lv5;
		}

		return 0;
	}

	/// <summary>
	/// Only the three type codes DSKILL, BSKILL and HSKILL count; any other value, including null,
	/// returns false.
	/// </summary>
	bool CheckBuffSkill()
	{
		string strType = m_pSkillTbl.srSkillFtype;

		if((strType == "DSKILL") || (strType == "BSKILL") || (strType == "HSKILL"))
			return true;

		return false;
	}
}
