/*
 * Runs a lobby popup that combines one main item with four material items of the same
 * iuse_character and iInfoGrade, previewing the main item table's iNextGradeID as the result.
 * JJInit looks up the main, material and result slots, the scroll grid and the effects. show and
 * every selection change run UpdateUI, which redraws the slots, rebuilds the candidate list from
 * the inventory and builds the grid once per combine cycle. Grid clicks toggle entries in
 * _lsMaterialInfos, and the combine button checks the conditions and sends the server request. A
 * successful reply removes the spent items, plays the effect and then a delayed result popup
 * before hiding. SetMainItemInfo must run before show, because the combine check reads the main
 * item directly.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using SyriLix;
using Nettention.Proud;
using Epic;

public class ItemCombinePopup : JJPopupBase
{
	//--------------------------------------------------------------------
	// 재료를 선택하기 위한 부가 데이터들.
	//--------------------------------------------------------------------
	int								_iMainMaterialServerId;
	/// <summary>
	/// Cached from the main item's table by PickItemInfos and used as its filters. They are only
	/// assigned while a main item exists, so without one they keep their previous values, or zero.
	/// </summary>
	int								_iMainMaterialUseCharacter;
	int								_iMainMaterialGrade;
	/// <summary>
	/// Set by OnClickItem, read by CheckSelectedItem and AddSelectedItem, then reset to 0 once the
	/// click is handled.
	/// </summary>
	int 							_iSelectedItemServerId;
	ItemInfo 						_pMainMaterialInfo;
	/// <summary>
	/// Chosen materials in pick order, capped at four by AddSelectedItem; entry i is drawn into
	/// _arrMaterialSlots[i].
	/// </summary>
	List<ItemInfo>					_lsMaterialInfos = new List<ItemInfo>();
	List<ItemInfo> 					_lsItemInfos = new List<ItemInfo>();
	/// <summary>
	/// Grid slots kept index-aligned with _lsItemInfos, which UpdateStatItemList relies on.
	/// </summary>
	List<ItemSlot> 					_lsItemSlots = new List<ItemSlot>();
	ItemSlot 						_pMainMaterialSlot;
	ItemSlot[]						_arrMaterialSlots = new ItemSlot[4];

	//--------------------------------------------------------------------
	// 결과에 필요한 데이터정보.
	//--------------------------------------------------------------------
	ItemInfo 						_pResultInfo;
	ItemSlot 						_pResultSlot;
	// 스크롤 뷰.
	UIScrollView					_svItemList;
	UIGrid							_gdItemList;

	UILabel							_lbPrice;
	UISprite						_spCoinIcon;
	string							_srLackCondition;

	System.Action					_cbInvenUpdate;

	GameObject						_goEffect;
	GameObject						_goMainSlotEffect;
	ParticleRenderQueue				_pParticleRenderQueue;

	/// <summary>
	/// True once the grid has been built; SetItemList then skips rebuilding until a successful
	/// combine clears it, so later UpdateUI calls keep the existing grid slots and their selection
	/// marks.
	/// </summary>
	bool							_isSettingItemList;
	/// <summary>
	/// Set after a successful combine so that buttons and grid clicks are ignored while the effect
	/// and result popup play.
	/// </summary>
	bool							_isDontTouch;

	//--------------------------------------------------------------------
	public override void JJInit()
	{
		base.JJInit();

		// 각 재료 슬롯 셋팅.
		Transform tfMaterialPivots = Utils.GetGameObject(obj, "MaterialPivots").transform;
		int materialSlotCount = 0;
		foreach (Transform tfMaterialPivot in tfMaterialPivots)
		{
			// The array has four entries, so MaterialPivots must have at most four child pivots or
			// this index goes out of range.
			_arrMaterialSlots[materialSlotCount] = ItemSlot.GetObject(tfMaterialPivot, 0.6f);
			_arrMaterialSlots[materialSlotCount].SetDepth(10);
			++materialSlotCount;
		}

		// 기본 재료 슬롯 셋팅.
		Transform tfMainSlotPivot = Utils.GetGameObject(obj, "MainItemSlotPivot").transform;
		_pMainMaterialSlot = ItemSlot.GetObject(tfMainSlotPivot, 0.6f);
		_pMainMaterialSlot.SetDepth(10);

		// 아이템 합성으로 나올 결과 슬롯 셋팅.
		Transform tfResultSlotPivot = Utils.GetGameObject(obj, "ResultItemSlotPivot").transform;
		_pResultSlot = ItemSlot.GetObject(tfResultSlotPivot, 0.8f);
		_pResultSlot.SetDepth(10);

		_svItemList   = Utils.GetGameObject(obj, "ScrollView").GetComponent<UIScrollView>();
		_gdItemList   = Utils.GetGameObject(obj, "ScrollView/Grid").GetComponent<UIGrid>();
		_lbPrice      = Utils.GetGameObject(obj, "lbPrice").GetComponent<UILabel>();
		_spCoinIcon   = Utils.GetGameObject(obj, "lbPrice/spCoinIcon").GetComponent<UISprite>();

		GameObject goEffectPivot = Utils.GetGameObject(obj, "Effect");
		_goEffect = ResourceMgr.PTR.GetEffect("FX_Item_Compose", goEffectPivot);
		// Kept hidden until PlayEffect restarts it; the main slot effect below stays visible until
		// a combine succeeds.
		ObjectUtils.SetActive(_goEffect, false);

		GameObject goMainSlotEffectPivot = Utils.GetGameObject(obj, "MainItemSlotPivot/Effect");
		_goMainSlotEffect = ResourceMgr.PTR.GetEffect("FX_ItemSlot", goMainSlotEffectPivot);
		ObjectUtils.SetActive(_goMainSlotEffect, true);

		// Supplies the play time that PlayEffect waits for before revealing the result.
		_pParticleRenderQueue = _goEffect.GetComponent<ParticleRenderQueue>();

		JJButtonEvent("btnCombine", UIEffectSound.NONE);
		JJButtonEvent("btnAuto", UIEffectSound.NONE);
	}

	//--------------------------------------------------------------------
	public override void show()
	{
		base.show();

		// Each opening redraws everything from the main item set through SetMainItemInfo.
		UpdateUI();
	}

	//--------------------------------------------------------------------
	public override void hide()
	{
		base.hide();
	}

	//--------------------------------------------------------------------
	public void SetMainItemInfo(int itemServerId)
	{
		ItemInfo itemInfo = InfoMgr.PTR.GetItemInfoFromServerId(itemServerId);
		// An unknown server id leaves the previous main item in place.
		if (itemInfo == null) return;
		_pMainMaterialInfo = itemInfo;
	}

	//--------------------------------------------------------------------
	public void SetCallBackInvenUpdate(System.Action cb)
	{
		_cbInvenUpdate = cb;
	}
	//------------------------------ 아이템 셋팅 코드 ------------------------------

	// UI관련 모든 셋팅.
	//--------------------------------------------------------------------
	private void UpdateUI()
	{
		// 슬롯 셋팅.
		SetMaterialSlots();
		// PickItemInfos must run before SetItemList, which builds grid slots from the freshly
		// filtered _lsItemInfos.
		PickItemInfos();
		SetItemList();
		SetCost();
	}

	// 모든 슬롯 세팅.
	//--------------------------------------------------------------------
	private void SetMaterialSlots()
	{
		// 메인 슬롯 셋팅.
		if (_pMainMaterialInfo == null)
		{
			// With no main item only a plus icon is shown, and the result slot is left as it was.
			_pMainMaterialSlot.SetOnlyIcon(ItemSlot.eSlotType.PLUS, 0.5f);
		}
		else
		{
			_pMainMaterialSlot.SetSlotItem(_pMainMaterialInfo);
			_pMainMaterialSlot.SetPossibleShowTooltip(false);
		}

		// 모든 슬롯을 초기화시킴.
		for (int i=0; i < _arrMaterialSlots.Length; ++i)
		{
			// All slots are reset and then refilled from the list, so removing a material shifts
			// later ones left: with A, B, C chosen, removing B leaves A and C in slots 0 and 1 and
			// slot 2 shows a plus.
			_arrMaterialSlots[i].SetOnlyIcon(ItemSlot.eSlotType.PLUS, 0.5f);
		}

		// 재료 슬롯 셋팅.
		for (int i=0; i < _lsMaterialInfos.Count; ++i)
		{
			ItemInfo info = _lsMaterialInfos[i];
			// A null entry keeps its index, so its slot stays as a plus icon.
			if (info == null) continue;

			_arrMaterialSlots[i].SetSlotItem(info);
			_arrMaterialSlots[i].SetPossibleShowTooltip(false);
		}

		// 결과값 셋팅. 
		if (_pMainMaterialInfo != null)
		{
			ItemTbl table = ItemTblMgr.PTR.Find(_pMainMaterialInfo.iTableID);
			if (table == null) return;

			// Previews the next-grade table id in a dimmed result slot; if the main item's table
			// is missing, the method returns before this.
			_pResultSlot.SetSlotItem(table.iNextGradeID, 0, 0, 0);
			_pResultSlot.SetActiveDimIcon(true, true);
		}
	}

	// 재료를 선택하기 위한 데이터정보를 생성. ( 테이블정보만 )
	//--------------------------------------------------------------------
	private void PickItemInfos()
	{
		// Candidates are recomputed on every UpdateUI; if the main item's table is missing, the
		// list stays empty.
		_lsItemInfos.Clear();

		if (_pMainMaterialInfo != null)
		{
			ItemTbl table = ItemTblMgr.PTR.Find(_pMainMaterialInfo.iTableID);
			if (table == null) return;

			_iMainMaterialServerId = _pMainMaterialInfo.iServerId;
			_iMainMaterialGrade = table.iInfoGrade;
			_iMainMaterialUseCharacter = table.iuse_character;
		}

		List<ItemInfo> itemInfo = InfoMgr.PTR.ItemInfos;

		for (int i = 0; i < itemInfo.Count; ++i)
		{
			ItemInfo info = itemInfo[i];
			if (info == null) continue;

			// 중복되는 값일 경우.
			if (_iMainMaterialServerId == info.iServerId)
				continue;

			// 장비중인 아이템.
			if (InfoMgr.PTR.CheckHeroEquipItem(info.iServerId) == true)
				continue;

			ItemTbl table = ItemTblMgr.PTR.Find(info.iTableID);
			if (table == null) continue;

			// 수동 강화, 소비 아이템, 제단 강화석, 정화석.
			if (table.iinfo_category == (int)eITEM_INFO_TYPE.ItemInfo_Manual_Enchant ||
				table.iinfo_category == (int)eITEM_INFO_TYPE.ItemInfo_CantTouch ||
				table.iinfo_category == (int)eITEM_INFO_TYPE.ItemInfo_JangShin_Altar_Stone ||
				table.iinfo_category == (int)eITEM_INFO_TYPE.ItemInfo_Refine)
			{
				continue;
			}
			// 성우가 다른 아이템.
			if (_iMainMaterialUseCharacter != table.iuse_character)
				continue;

			// 등급이 다른 아이템.
			if (table.iInfoGrade != _iMainMaterialGrade)
				continue;

			_lsItemInfos.Add(info);
		}
	}

	// 계산된 데이터정보를 통해 아이템을 셋팅.
	//--------------------------------------------------------------------
	private void SetItemList()
	{
		// 이미 셋팅된 상태인 경우.
		if (_isSettingItemList)
			return;

		if (_lsItemInfos == null)
			return;

		// Replaces the grid's children with one slot per candidate; the added UIDragScrollView
		// lets drags on a slot scroll the list, and the click handler routes selection to
		// OnClickItem.
		_gdItemList.transform.ClearChilds();
		_lsItemSlots.Clear();

		Transform tf = _gdItemList.transform;
		for (int i=0; i < _lsItemInfos.Count; ++i)
		{
			ItemSlot slot = ItemSlot.GetObject(tf, 0.5f);
			slot.SetDepth(10);
			slot.SetSlotItem(_lsItemInfos[i]);
			slot.SetPossibleShowTooltip(false);

			UIDragScrollView drag = slot.gameObject.AddComponent<UIDragScrollView>();
			drag.scrollView = _svItemList;

			_lsItemSlots.Add(slot);
			UIEventListener.Get(slot.gameObject).onClick = OnClickItem;
		}

		_gdItemList.Reposition();
		_isSettingItemList = true;
	}
	// 버튼 클릭 이벤트.
	//--------------------------------------------------------------------
	protected override void JJClickEvent(GameObject ButtonObj, UIEffectSound sound)
	{
		// The click sound plays even while input is blocked.
		SoundSpeaker.Inst.Play("Sound/UI/sound_basic_button");

		if (_isDontTouch)
			return;

		switch (ButtonObj.name)
		{
		case "btnCombine":
		{
			// On failure the message shown lists one line per condition, built by
			// CheckPossibleCombine.
			if (CheckPossibleCombine() == false)
			{
				LobbyUIController.Inst.showMsgWithBtn(_srLackCondition, null);
				return;
			}
			else
			{
				RequestItemCombine();
			}
		}
		break;

		case "btnAuto":
		{
			AutoSelectingMaterial();
		}
		break;
		}
	}

	// 아이템 클릭.
	//--------------------------------------------------------------------
	private void OnClickItem(GameObject go)
	{
		if (_isDontTouch)
			return;

		SoundSpeaker.Inst.Play("Sound/UI/sound_select_item");

		// 리스트에 있는 아이템인지 확인.
		ItemSlot slot = go.GetComponent<ItemSlot>();
		if(slot == null) return;
		// Only slots carrying an ItemInfo can be selected; the server id is the key used to match
		// materials.
		ItemInfo info = slot.GetItemInfo();
		if (info == null) return;
		_iSelectedItemServerId = info.iServerId;

		CheckSelectedItem();
	}

	// 리스트에 만들어져 있는 아이템을 선택하였는지 체크. 
	//--------------------------------------------------------------------
	private void CheckSelectedItem()
	{
		int index = 0;
		bool isPossibleSelect = false;

		// A linear search by server id decides whether the click adds or removes the item.
		for (int i=0; i < _lsMaterialInfos.Count; ++i)
		{
			if (_iSelectedItemServerId != _lsMaterialInfos[i].iServerId)
				continue;

			isPossibleSelect = true;
			index = i;
			break;
		}

		// 선택된 재료정보에 등록되어 있지 않은 아이템. 추가시켜줌.
		if (isPossibleSelect == false)
		{
			AddSelectedItem();
		}
		// 이미 등록되어 있는 정보. 삭제시켜줌.
		else if (isPossibleSelect == true)
		{
			ReleaseSelectedItem(index);
		}

		// UpdateUI redraws the material slots from the list after the add or remove, and
		// UpdateStatItemList then refreshes the grid's selection marks and dimming.
		UpdateUI();
		UpdateStatItemList();
		_iSelectedItemServerId = 0;
	}

	// 선택된 정보를 등록한 재료중에서 제거.
	//--------------------------------------------------------------------
	private void ReleaseSelectedItem(int index)
	{
		// 리스트 삭제 / 슬롯 초기화.
		_lsMaterialInfos.RemoveAt(index);
		// Removing shifts later list entries down; the following UpdateUI redraws all slots to
		// match.
		_arrMaterialSlots[index].SetOnlyIcon(ItemSlot.eSlotType.PLUS, 0.5f);
	}

	// 선택된 정보를 재료리스트에 등록.
	//--------------------------------------------------------------------
	private void AddSelectedItem()
	{
		// 아이템이 모두 찬 경우 예외처리.
		if (_lsMaterialInfos.Count >= 4) return;

		// 선택된 정보.
		ItemInfo addInfo = InfoMgr.PTR.GetItemInfoFromServerId(_iSelectedItemServerId);
		// Adds nothing when the inventory lookup fails, so a failed lookup leaves the selection
		// unchanged.
		if(addInfo == null) return;

		// 리스트에 추가.
		_lsMaterialInfos.Add(addInfo);

		// Fills the first slot whose GetItemInfo returns null.
		for (int i=0; i < _arrMaterialSlots.Length; ++i)
		{
			ItemInfo info = _arrMaterialSlots[i].GetItemInfo();
			if (info != null) continue;

			// 남은 슬롯에 할당.
			_arrMaterialSlots[i].SetSlotItem(addInfo);
			break;
		}
	}

	// 스크롤 아이템 업데이트.
	//--------------------------------------------------------------------
	private void UpdateStatItemList()
	{
		// For each candidate, index is its 1-based position among the materials, or 0 if it is
		// unselected. For example, the third chosen material gets 3. Once four materials are
		// chosen, every grid slot is dimmed.
		for (int i=0; i < _lsItemInfos.Count; ++i)
		{
			bool isPossibleSelect = false;
			int index = 0;

			for (int j=0; j < _lsMaterialInfos.Count; ++j)
			{
				if (_lsItemInfos[i].iServerId != _lsMaterialInfos[j].iServerId)
					continue;

				isPossibleSelect = true;
				index = j+1;
				break;
			}

			_lsItemSlots[i].SetSelected(isPossibleSelect, index);

			if (_lsMaterialInfos.Count >= 4)
				_lsItemSlots[i].SetActiveDimIcon(true, false);
			else
				_lsItemSlots[i].SetActiveDimIcon(false, false);
		}
	}

	//------------------------------ 아이템 조합 관련 로직 ------------------------------

	// 아이템 조합이 가능한지 체크. ( UI 처리 )
	//--------------------------------------------------------------------
	private bool CheckPossibleCombine()
	{
		// Builds one message line per condition, the lack text or the satisfied text. With three
		// materials and enough enchant the result is the lack-of-material line, then the
		// enough-enchant line, and the method returns false.
		_srLackCondition = string.Empty;
		bool isPossible = true;

		// 필요한 아이템이 모두 채워지지 않은 경우.
		if (_lsMaterialInfos.Count < 4)
		{
			string srLackMaterial = Localize.Get("msg_lack_of_material");
			_srLackCondition = string.Format("{0}", srLackMaterial);
			isPossible = false;
		}
		else
		{
			string srLackMaterial = Localize.Get("msg_enough_material");
			_srLackCondition = string.Format("{0}", srLackMaterial);
		}

		// 강화 레벨이 부족한 경우.
		ItemTbl table = InfoMgr.PTR.GetItemTableFromServerId(_pMainMaterialInfo.iServerId);
		// Compares the main item's enchant with its table's iinfo_limit_enchant; a main item must
		// have been set.
		if (_pMainMaterialInfo.iEnchant < table.iinfo_limit_enchant)
		{
			string srLackEnchant = Localize.Get("msg_enchant_is_low_level");
			_srLackCondition = string.Format("{0}\n{1}", _srLackCondition, srLackEnchant);
			isPossible = false;
		}
		else
		{
			string srSatisfyEnchant = Localize.Get("msg_enchant_is_enough_level");
			_srLackCondition = string.Format("{0}\n{1}", _srLackCondition, srSatisfyEnchant);
		}

		return isPossible;
	}

	// 아이템의 강화 레벨이 아이템 등급에 맞는지 확인. (Server 검증용.)
	//--------------------------------------------------------------------
	private bool CheckEnoughEnchant()
	{
		// Maps grade to the minimum enchant: D 5, C 6, B 7, A 8, S 9. Any other grade returns
		// false. For example, a grade B item at enchant 6 fails.
		bool isPossible = false;
		ItemTbl table = InfoMgr.PTR.GetItemTableFromServerId(_pMainMaterialInfo.iServerId);
		if (table == null) return false;

		switch (table.iInfoGrade)
		{
		case (int)eITEMINFO_GRADE.ItemInfo_Grade_D:
		{
			if (_pMainMaterialInfo.iEnchant >= 5)
				isPossible = true;
		}
		break;

		case (int)eITEMINFO_GRADE.ItemInfo_Grade_C:
		{
			if (_pMainMaterialInfo.iEnchant >= 6)
				isPossible = true;
		}
		break;

		case (int)eITEMINFO_GRADE.ItemInfo_Grade_B:
		{
			if (_pMainMaterialInfo.iEnchant >= 7)
				isPossible = true;
		}
		break;

		case (int)eITEMINFO_GRADE.ItemInfo_Grade_A:
		{
			if (_pMainMaterialInfo.iEnchant >= 8)
				isPossible = true;
		}
		break;

		case (int)eITEMINFO_GRADE.ItemInfo_Grade_S:
		{
			if (_pMainMaterialInfo.iEnchant >= 9)
				isPossible = true;
		}
		break;
		}

		return isPossible;
	}

	// 아이템 조합 요청. ( 프로토콜 통신을 통한 계산 )
	//--------------------------------------------------------------------
	private void RequestItemCombine()
	{
		// The loading indicator stays up until the callback. The four material ids are sent in
		// list order, which relies on CheckPossibleCombine having confirmed four materials.
		LobbyUIController.Inst.mLoading.show();

		NetworkMain.Instance.Item_RequestItemCompound(_pMainMaterialInfo.iServerId,
												  _lsMaterialInfos[0].iServerId,
												  _lsMaterialInfos[1].iServerId,
												  _lsMaterialInfos[2].iServerId,
												  _lsMaterialInfos[3].iServerId,
												  ResultRequestItemCombine);
	}

	// 아이템 조합 Callback.
	//--------------------------------------------------------------------
	private void ResultRequestItemCombine(int result, ByteArray packet)
	{
		// A result of 0 means success; any other value is cast to eSE_TYPE and its name is used as
		// the localization key for the error message.
		Networks.Log("_CbCombine result : " + result);
		LobbyUIController.Inst.mLoading.hide();

		// 조합 실패시에 예외처리.
		if (result != 0)
		{
			string strResult = Localize.Get(((eSE_TYPE)result).ToString());
			LobbyUIController.Inst.showMsgWithBtn(strResult, null);
			return;
		}


		// 결과 아이템을 셋팅하기 위해서는 인벤토리 정보에도 넣어줘야함.
		// 서버에서 먼저 패킷 가공을 하기 때문에 서버 정보들은 이미 넣어진 상태.
		Message pMessage = new Message(packet);
		// The result item is read from the packet and added to the local inventory, and then the
		// main item and every material are removed locally by server id.
		Epic.Marshaler.Read(pMessage, out _pResultInfo);
		InfoMgr.PTR.AddItemInfo(_pResultInfo);

		// 재료에 사용된 아이템은 모두 사라짐.
		int serverItemId = _pMainMaterialInfo.iServerId;
		InfoMgr.PTR.RemoveItemInfoFromServerId(serverItemId);

		_pMainMaterialSlot.SetOnlyIcon(ItemSlot.eSlotType.PLUS, 0.5f);
		_pMainMaterialInfo = null;

		for (int i = 0; i < _lsMaterialInfos.Count; ++i)
		{
			serverItemId = _lsMaterialInfos[i].iServerId;
			InfoMgr.PTR.RemoveItemInfoFromServerId(serverItemId);

			_arrMaterialSlots[i].SetOnlyIcon(ItemSlot.eSlotType.PLUS, 0.5f);
		}

		_lsMaterialInfos.Clear();
		// Clearing the flag lets the next UpdateUI rebuild the grid without the consumed items.
		_isSettingItemList = false;
		_isDontTouch = true;

		// 연출.
		StartCoroutine(PlayEffect());
		ObjectUtils.SetActive(_goMainSlotEffect, false);

		InfoMgr.PTR.NotifyPowerUpdated();
	}

	// 연출 재생.
	//--------------------------------------------------------------------
	private IEnumerator PlayEffect()
	{
		// Turning the effect off and on restarts it. The wait uses unscaled time, so it does not
		// depend on Time.timeScale.
		ObjectUtils.SetActive(_goEffect, false);
		ObjectUtils.SetActive(_goEffect, true);
		SoundSpeaker.Inst.Play("Sound/UI/sound_item_upgrade_ravolution");

		float playTime = _pParticleRenderQueue.GetPlayTime();
		float delayTime = 0.0f;

		while (true)
		{
			delayTime += UnityEngine.Time.unscaledDeltaTime;
			if (delayTime >= playTime)
				break;

			yield return null;
		}

		// The result slot now shows the real item without dimming. SetMaterialSlots leaves the
		// result slot alone while no main item is set, so the following UpdateUI keeps it visible.
		_pResultSlot.SetSlotItem(_pResultInfo);
		_pResultSlot.SetActiveDimIcon(false, true);

		UpdateUI();

		StartCoroutine(ShowResultPopup(_pResultInfo));
	}

	// 조건이 충족하지 못할 시 자동 선택.
	//--------------------------------------------------------------------
	private void AutoSelectingMaterial()
	{
		// Picks the first four candidates in inventory order. With fewer candidates than slots,
		// for example three, the selection is cleared and the method returns without choosing any.
		_lsMaterialInfos.Clear();

		// 컨테이너 보다 크면... 최대치가 아닌 단일 개인 경우.
		if (_arrMaterialSlots.Length > _lsItemInfos.Count)
		{
			return;
		}

		for (int i=0; i < _arrMaterialSlots.Length; ++i)
		{
			_lsMaterialInfos.Add(_lsItemInfos[i]);
		}

		UpdateUI();
		UpdateStatItemList();
	}

	//--------------------------------------------------------------------
	private IEnumerator ShowResultPopup(ItemInfo info)
	{
		// Waits about one second of unscaled time, always yielding at least one frame, before
		// showing the result popup.
		float time = 0.0f;
		while (true)
		{
			time += UnityEngine.Time.unscaledDeltaTime;
			yield return null;

			if (time >= 1.0f)
			{
				break;
			}
		}

		LobbyUIController.Inst.ShowResultPopupItemCombine(_pResultInfo);

		// When an inventory callback is set, it plays the sound and runs the callback; the popup
		// hides in either case.
		if (_cbInvenUpdate != null)
		{
			SoundSpeaker.Inst.Play("Sound/UI/sound_item_upgrade_ravolution");
			_cbInvenUpdate();
		}

		hide();
	}

	//--------------------------------------------------------------------
	private void SetCost()
	{
		// 비용.
		int cost = 0;
		// The cost is fixed at 0. The coin icon is then positioned next to the label text through
		// ObjectUtils.
		_lbPrice.text = string.Format("{0:0}", cost);
		Vector3 txtSize = ObjectUtils.GetTextForwardPositionAnchorRight(_spCoinIcon, _lbPrice);
		_spCoinIcon.transform.localPosition = txtSize;
	}
}
