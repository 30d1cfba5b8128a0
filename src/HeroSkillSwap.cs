/*
 * Lets the player rearrange the equipped skills of the current hero and send the result to the
 * server. show builds a scrolling list of the hero's own skills and fills the equip slots from the
 * hero's skill ids. It then hands four callbacks to HeroSkillManager, which routes slot clicks
 * back into onClickSkillSlot. A click on a list slot and a click on an equip slot, in either
 * order, move that skill into the equip slot. The change stays local until SaveEquipHeroSkill
 * sends the four server ids and cbSkillEquip applies the reply; hide drops the callbacks again.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class HeroSkillSwap : BaseUI
{
	//Variance
	private	HeroInfo							_pHeroInfo					;
	private GameObject							_goSkillSlot				;
	private UIGrid								_grGrid						;

	private GameObject							_goSkillInfo				;
	private UISprite							_spInfoSkillSlot			;
	private UILabel								_lbLevelAndName				;
	private UILabel								_lbInfoCoolTime				;
	private UILabel								_lbInfoDesc					;
	private UILabel								_lbNotice					;

	private List<SkillSlot>						_lsSkillListSlot			= new List<SkillSlot> ();
	/// <summary>
	/// Indexed by SkillType. onCreate fills it from the children of "EquipSkill" in hierarchy
	/// order, so that order must match the enum and there can be at most (int)SkillType.MAX
	/// children.
	/// </summary>
	private SkillSlot[]							_pEquipSkillSlot			= new SkillSlot[(int)SkillType.MAX];

	/// <summary>
	/// Selection state for the two-click swap: the current click's skill and list type, the
	/// previous click's skill and list type, and the name of the last clicked equip slot.
	/// RemoveSelectSlot resets all of them except the name.
	/// </summary>
	public	NetSkillData						_pSelectEquipSlot			= null;
	public	NetSkillData						_pPrevSelectEquipSlot		= null;
	public	HeroSkillManager.SkillSlotType		_eSelectSlotType			= HeroSkillManager.SkillSlotType.None;
	private HeroSkillManager.SkillSlotType		_ePrevSelectSlotType		= HeroSkillManager.SkillSlotType.None;
	private	string								_srSelectedEquipSlotName	= null;
	/// <summary>
	/// Becomes true after the first swap. From then on InitEquipSkill refreshes the skills already
	/// shown in the equip slots instead of resetting them from the hero's saved skill ids, so an
	/// unsaved arrangement survives a refresh.
	/// </summary>
	private bool								_bIsEquipSlot				= false;
	
	//Init
	protected override void onCreate()
	{
		base.onCreate ();

		_goSkillSlot			= Utils.GetGameObject(obj, "SkillList/Child/SkillSlot");
		_grGrid					= Utils.GetGameObject(obj, "SkillList/ScrollView/Grid").GetComponent<UIGrid>();

		_goSkillInfo			= Utils.GetGameObject(obj, "HeroSkillInfo");
		_spInfoSkillSlot		= Utils.GetGameObject(obj, "HeroSkillInfo/spSkillIcon").GetComponent<UISprite>();
		_lbLevelAndName			= Utils.GetGameObject(obj, "HeroSkillInfo/lbLvAndName").GetComponent<UILabel>();
		_lbInfoCoolTime			= Utils.GetGameObject(obj, "HeroSkillInfo/lbCoolTime").GetComponent<UILabel>();
		_lbInfoDesc				= Utils.GetGameObject(obj, "HeroSkillInfo/lbDesc").GetComponent<UILabel>();
		_lbNotice				= Utils.GetGameObject(obj, "lbNotice").GetComponent<UILabel>();

		string srLocalize		= Localize.Get("skill_page_notice");
		_lbNotice.text			= srLocalize;

		GameObject goSlot		= Utils.GetGameObject(obj, "EquipSkill");
		int iChild				= 0;
		foreach (Transform child in goSlot.transform)
		{
			_pEquipSkillSlot[iChild] = child.GetComponent<SkillSlot>();
			++iChild;
		}
	}

	//Option
	public override void show()
	{
		base.show ();

		// MakeSkillList, InitEquipSkill and the first SetSkillDesc call use this cached HeroInfo
		// until the next show.
		_pHeroInfo = InfoMgr.PTR.PlayHero ();

		// The list slots must exist before AddToggleSlot registers them with the manager.
		MakeSkillList ();
		InitEquipSkill ();

		// Both refreshers run whenever _cbUpdateSkillInfo fires, for example after a successful
		// level-up in SkillLevelUpWidget.
		HeroSkillManager.Inst._cbUpdateSkillInfo					+= MakeSkillList;
		HeroSkillManager.Inst._cbUpdateSkillInfo					+= InitEquipSkill;
		HeroSkillManager.Inst._cbUpdateSkillDesc					 = SetSkillDesc;
		HeroSkillManager.Inst._cbOnClickSkillSlot					 = onClickSkillSlot;

		AddToggleSlot ();

		// Opens with the description of the hero's first skill id.
		SetSkillDesc (_pHeroInfo.iSkill1Id);
	}
	public override void hide()
	{
		base.hide ();

		// Assigning null removes every handler on _cbUpdateSkillInfo, including the two added in
		// show, so the next show starts again from exactly that pair.
		HeroSkillManager.Inst._cbUpdateSkillInfo					 = null;
		HeroSkillManager.Inst._cbUpdateSkillDesc					 = null;
		HeroSkillManager.Inst._cbOnClickSkillSlot					 = null;
	}

	/// <summary>
	/// Builds the list slots only on the first call, when both the grid and _lsSkillListSlot are
	/// empty. Later calls, such as those from _cbUpdateSkillInfo, rewrite the existing slots in
	/// place by index from the skill data just fetched.
	/// </summary>
	private void MakeSkillList()
	{
		List<NetSkillData> pHeroSkill							= InfoMgr.PTR.GetTypeHeroSkillData ((HeroType)_pHeroInfo.iTableId);
		
		if(_grGrid.transform.childCount == 0 && _lsSkillListSlot.Count == 0)
		{
			// Sorting by table id fixes the display order.
			pHeroSkill.Sort( (l, r) => l.iTableID.CompareTo(r.iTableID) );

			for(int iCount = 0 ; iCount < pHeroSkill.Count ; ++iCount)
			{
				SkillTbl pSkillTbl					= SkillTblMgr.PTR.Find(pHeroSkill[iCount].iTableID);

				// Skips skills whose table row names a different actor type than this hero's table
				// id.
				if(_pHeroInfo.iTableId != pSkillTbl.iSkillActorType) continue;
				
				SkillSlot pSkillSlot				= MakeSkillData(pHeroSkill[iCount]);
				// The name uses the index before filtering, so names can have gaps: if only
				// entries 0 and 2 pass, the slots are named InfoList0 and InfoList2.
				pSkillSlot.gameObject.name			= string.Format ("InfoList{0}", iCount);
			}
			
			// Lays out the grid once, after all children are added.
			_grGrid.Reposition();
		}
		
		else
		{
			for (int iCount = 0; iCount < _lsSkillListSlot.Count; ++iCount)
			{
				_lsSkillListSlot[iCount].SetSkillSlotSet(pHeroSkill[iCount]);
			}

		}
	}
	private SkillSlot MakeSkillData(NetSkillData data)
	{
		// Clones the template slot, parents it under the grid and records it in _lsSkillListSlot.
		// Returns null before parenting if the clone has no SkillSlot component.
		GameObject goSkillSlot									= Instantiate(_goSkillSlot.gameObject) as GameObject;
		if (goSkillSlot == null) return null;
		
		SkillSlot pSkillSlot									= goSkillSlot.GetComponent<SkillSlot> ();
		if (pSkillSlot == null) return null;
		
		pSkillSlot.SetSkillSlotSet (data);
		Utils.AddChild (_grGrid.gameObject, goSkillSlot);
		
		_lsSkillListSlot.Add (pSkillSlot);
		
		return pSkillSlot;
	}

	private void InitEquipSkill()
	{
		NetSkillData skillTbl2					= InfoMgr.PTR.GetSkillInfoFromTableId(_pHeroInfo.iSkill2Id);
		NetSkillData skillTbl3					= InfoMgr.PTR.GetSkillInfoFromTableId(_pHeroInfo.iSkill3Id);
		NetSkillData skillTbl4					= InfoMgr.PTR.GetSkillInfoFromTableId(_pHeroInfo.iSkill4Id);
		NetSkillData skillTbl5					= InfoMgr.PTR.GetSkillInfoFromTableId(_pHeroInfo.iSkill5Id);

		if(_bIsEquipSlot == true) UpdateEquipSlotList();
		else
		{
			// The CHANGE slot is set from the raw table id with false as its flag. The other four
			// take the NetSkillData found for the hero's skill ids 2 to 5.
			_pEquipSkillSlot[(int)SkillType.CHANGE			].SetSkillSlotSet(_pHeroInfo.iSkill1Id, false);
			_pEquipSkillSlot[(int)SkillType.GENERED_SKILL	].SetSkillSlotSet(skillTbl2);
			_pEquipSkillSlot[(int)SkillType.GENERED_ULTIMATE].SetSkillSlotSet(skillTbl3);
			_pEquipSkillSlot[(int)SkillType.SELECT_SKILL	].SetSkillSlotSet(skillTbl4);
			_pEquipSkillSlot[(int)SkillType.SELECT_ULTIMATE	].SetSkillSlotSet(skillTbl5);
		}
	}
	private void AddToggleSlot()
	{
		// Registers every equip slot as EquipList and every list slot as InfoList with
		// HeroSkillManager, which tags later clicks with that type for onClickSkillSlot.
		for (int iCount = 0; iCount < _pEquipSkillSlot.Length; ++iCount)
		{
			HeroSkillManager.Inst.AddSkillBundle(_pEquipSkillSlot[iCount], HeroSkillManager.SkillSlotType.EquipList);
		}
		
		for (int iCount = 0; iCount < _lsSkillListSlot.Count; ++iCount)
		{
			HeroSkillManager.Inst.AddSkillBundle(_lsSkillListSlot[iCount], HeroSkillManager.SkillSlotType.InfoList);
		}
	}
	private void UpdateEquipSlotList()
	{
		// Replaces each filled equip slot's data with the current entry for the same table id, for
		// example after a level-up changed iLevel, while keeping which skill sits in which slot.
		// Empty slots and ids with no entry are left alone.
		for (int iCount = 0; iCount < _pEquipSkillSlot.Length; ++iCount) 
		{
			if(_pEquipSkillSlot[iCount]._pSkillInfo == null) continue;
			NetSkillData pSkillInfo				= _pEquipSkillSlot[iCount]._pSkillInfo;
			if(pSkillInfo == null) continue;

			NetSkillData pSkillData				= InfoMgr.PTR.GetSkillInfoFromTableId(pSkillInfo.iTableID);
			if(pSkillData == null) continue;

			_pEquipSkillSlot[iCount].SetSkillSlotSet(pSkillData);
		}
	}

	//Callback Method
	private void onClickSkillSlot(NetSkillData data, HeroSkillManager.SkillSlotType type, string objName)
	{
		// Called by HeroSkillManager for each slot click, with the slot's data, its list type and
		// its object name. It pairs two consecutive clicks: the first is stored as the previous
		// selection, and only a click of the other list type, InfoList after EquipList or the
		// reverse, performs the swap.
		SoundSpeaker.Inst.Play("Sound/UI/sound_select_skill");
		
		if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.Hero)
			TutorialMgr.PTR.TutorialNextStep ();
		
		_pSelectEquipSlot											 = data;
		_eSelectSlotType											 = type;
		
		// Stores the name only when it belongs to an equip slot. After an equip-slot click
		// followed by a list click, it therefore still holds the target equip slot.
		for(int iCount = 0; iCount < _pEquipSkillSlot.Length; ++iCount)
		{
			if (_pEquipSkillSlot[iCount].name == objName)
			{
				_srSelectedEquipSlotName							 = objName;
				break;
			}
			
		}
		
		// A None or level-up list click is recorded as the previous selection, so the next click
		// starts a new pair.
		if(type == HeroSkillManager.SkillSlotType.None ||
		   type == HeroSkillManager.SkillSlotType.LvUpList )		// 레벨 업 선택 리스트를 누르면 취소
		{
			_ePrevSelectSlotType									= _eSelectSlotType;
			_pPrevSelectEquipSlot									= _pSelectEquipSlot;

			return;
		}
		// Two clicks in the same list, or a first click, only move the selection: list then list
		// keeps just the newer one.
		if(type == _ePrevSelectSlotType ||
		   _ePrevSelectSlotType == HeroSkillManager.SkillSlotType.LvUpList ||
		   _ePrevSelectSlotType == HeroSkillManager.SkillSlotType.None )
		{
			_ePrevSelectSlotType									= _eSelectSlotType;
			_pPrevSelectEquipSlot									= _pSelectEquipSlot;
			
			return;
		}
		
		// Either way the list skill goes into the equip slot. When the equip slot is clicked
		// second, its own name is the target and the previous click holds the skill. When the list
		// is clicked second, the current click holds the skill and the target is the name saved
		// from the earlier equip click.
		if(_eSelectSlotType == HeroSkillManager.SkillSlotType.EquipList)
		{
			SetEquipSkill(_pPrevSelectEquipSlot, _srSelectedEquipSlotName);
		}
		else if(_eSelectSlotType == HeroSkillManager.SkillSlotType.InfoList)
		{
			SetEquipSkill(_pSelectEquipSlot, _srSelectedEquipSlotName);
		}
		
		// Marks the arrangement as edited, clears both selections and calls the manager's
		// DisableSlotSelectedFrame.
		_bIsEquipSlot = true;
		RemoveSelectSlot ();
	}
	private void SetEquipSkill(NetSkillData selectedSkill, string selectedSlotName)
	{
		if(selectedSkill == null)
			selectedSkill												= _pPrevSelectEquipSlot;
		
		// Both loops start at 1, leaving index 0 untouched. The first clears any slot already
		// holding the chosen skill, so it is never equipped twice; the second puts the skill into
		// the slot with the given name. Example: skill A in slot 2, placed on slot 3, leaves slot
		// 2 empty and slot 3 with A, and SaveEquipHeroSkill refuses until slot 2 is filled.
		for(int iCount = 1; iCount < _pEquipSkillSlot.Length; ++iCount)
		{
			if(_pEquipSkillSlot[iCount]._pSkillInfo == null) continue;
			if(_pEquipSkillSlot[iCount]._pSkillInfo != selectedSkill) continue;
			
			_pEquipSkillSlot[iCount].Clear();
			break;
		}
		
		for(int iCount = 1; iCount < _pEquipSkillSlot.Length; ++iCount)
		{
			string srSlotName											= _pEquipSkillSlot[iCount].name;
			if(srSlotName != selectedSlotName) continue;
			
			_pEquipSkillSlot[iCount].SetSkillSlotSet(selectedSkill);
			break;
		}
	}
	private void RemoveSelectSlot()
	{
		_pSelectEquipSlot											= null;
		_eSelectSlotType											= HeroSkillManager.SkillSlotType.None;
		_ePrevSelectSlotType										= HeroSkillManager.SkillSlotType.None;
		_pPrevSelectEquipSlot										= null;
		
		HeroSkillManager.Inst.DisableSlotSelectedFrame();
	}
	
	private void SetSkillDesc(int skillTblId)
	{
		int iSkillId											= skillTblId;
		
		// An id of 0 hides the info panel; any other id shows it.
		bool bBtnLockActive										= (iSkillId != 0)? true : false;
		ObjectUtils.SetActive (_goSkillInfo, bBtnLockActive);
		
		SkillTbl pSkillTbl										= SkillTblMgr.PTR.Find (iSkillId);
		// With no table row, the labels keep whatever they showed last.
		if (pSkillTbl == null)
			return;
		
		_spInfoSkillSlot.SetSpriteSet (pSkillTbl.srIcon);

		string srSkillName;
		string srSkillDesc;
		StringMgr.PTR.GetSkillStr (pSkillTbl.iString, out srSkillName, out srSkillDesc);
		NetSkillData data										= InfoMgr.PTR.GetSkillInfoFromTableId(iSkillId);
		
		// A skill with no NetSkillData is shown as level 1. The bracketed hex codes are NGUI color
		// tags.
		bool bMaxlevel											= HeroSkillManager.GetSkillMaxLevelResult(data);
		if (!bMaxlevel)
		{			
			string srLevelAndName								= (data == null)? string.Format("[D2D2D2]LV.{0}[-] [93CDE4]{1}[-]", 1, srSkillName) : string.Format("[D2D2D2]LV.{0}[-] [93CDE4]{1}[-]", data.iLevel, srSkillName);
			_lbLevelAndName.text								= srLevelAndName;
		}
		
		else
		{
			_lbLevelAndName.text								= string.Format("LV.MAX [93CDE4]{0}[-]", srSkillName);			
		}
		
		string szLocalizeCoolTime								= Localize.Get("skill_page_cooltime");
		string szLocalizeNoCoolTime								= Localize.Get("skill_page_no_cooltime");
		// A cooldown of exactly 0 uses the no-cooldown text; otherwise fCooltime fills the
		// localized format.
		string szSkillCoolText									= (pSkillTbl.fCooltime == 0.0f)? szLocalizeNoCoolTime : string.Format(szLocalizeCoolTime, pSkillTbl.fCooltime);
		_lbInfoCoolTime.text									= szSkillCoolText;

		_lbInfoDesc.text										= srSkillDesc;
		
		float fSkillLevelUpStatRate								= HeroSkillManager.GetSkillLevelUpStatRate (data);
		Debug.Log (fSkillLevelUpStatRate);
	}
	
	//Util
	public bool SaveEquipHeroSkill()
	{
		// Returns false without sending when the panel is inactive or any of the four non-CHANGE
		// slots is empty. A true result only means the request was sent; cbSkillEquip applies the
		// answer.
		if (GetActiveState () == false)
			return false;

		HeroInfo pHeroInfo	= InfoMgr.PTR.PlayHero ();

		if (_pEquipSkillSlot [(int)SkillType.GENERED_SKILL		]._pSkillInfo		== null ||
			_pEquipSkillSlot [(int)SkillType.GENERED_ULTIMATE	]._pSkillInfo		== null ||
			_pEquipSkillSlot [(int)SkillType.SELECT_SKILL		]._pSkillInfo		== null ||
			_pEquipSkillSlot [(int)SkillType.SELECT_ULTIMATE	]._pSkillInfo		== null )
			return false;

		int iGenerfySTServerId = _pEquipSkillSlot [(int)SkillType.GENERED_SKILL		]._pSkillInfo.iServerID;
		int iGenerfyULServerId = _pEquipSkillSlot [(int)SkillType.GENERED_ULTIMATE	]._pSkillInfo.iServerID;
		int iSelectSTServerId  = _pEquipSkillSlot [(int)SkillType.SELECT_SKILL		]._pSkillInfo.iServerID;
		int iSelectULServerId  = _pEquipSkillSlot [(int)SkillType.SELECT_ULTIMATE	]._pSkillInfo.iServerID;

		LobbyUIController.Inst.mLoading.show ();

		NetworkMain.Instance.SkillEquip (pHeroInfo.iTableId, iGenerfySTServerId, iGenerfyULServerId, iSelectSTServerId, iSelectULServerId, cbSkillEquip);

		return true;
	}
	public bool GetEmptySkillSlotState()
	{
		// Returns true when the panel is inactive or all four non-CHANGE slots hold a skill, and
		// false when any of them is empty.
		if (GetActiveState () == false)
			return true;

		if (_pEquipSkillSlot [(int)SkillType.GENERED_SKILL		]._pSkillInfo		== null ||
			_pEquipSkillSlot [(int)SkillType.GENERED_ULTIMATE	]._pSkillInfo		== null ||
			_pEquipSkillSlot [(int)SkillType.SELECT_SKILL		]._pSkillInfo		== null ||
			_pEquipSkillSlot [(int)SkillType.SELECT_ULTIMATE	]._pSkillInfo		== null )
			return false;
		
		return true;
	}
	
	//Network
	private void cbSkillEquip(int result, object packet)
	{
		// The loading screen shown by SaveEquipHeroSkill is hidden before the result is checked,
		// so it also closes on failure.
		LobbyUIController.Inst.mLoading.hide ();

		Networks.Log ("cbSkillEquip2 result : " + result);

		if (result != (int)eSE_TYPE.eSE_OK)
		{
			// The error text is looked up using the enum member's name as the localization key.
			string srErrorMessage	= Localize.Get (((eSE_TYPE)result).ToString ());
			LobbyUIController.Inst.showMsgWithBtn (srErrorMessage, null);
			
			return;
		}

		// On success the packet carries the updated HeroInfo.
		HeroInfo _pHeroData	= (HeroInfo)packet;

		InfoMgr.PTR.UpdateHeroInfo (_pHeroData);

		// Lets the opener redraw, such as HeroStatus.SetSkillSlots, and then destroys the
		// manager's object.
		HeroSkillManager.Inst._cbResetHeroManageSkillSlot ();
		
		Utils.Destroy (HeroSkillManager.Inst.obj);
		
		InfoMgr.PTR.NotifyPowerUpdated ();

		if (TutorialMgr.PTR.GetTutorialGroup () == TutorialOrder.Hero)
		{
			TutorialMgr.PTR.TutorialNextStep ();
		}
	}
}
