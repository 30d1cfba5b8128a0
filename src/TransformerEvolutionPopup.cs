/*
 * Runs a popup that evolves an owned transformer into its table's next entry (iinfo_next_id),
 * using MARBLE_01 stones and gold. SetData picks the info and table row, and UpdatePopup draws the
 * material slot and count, the before/after slots and stats, and the cost. The evolve button runs
 * the enchant, material and gold checks in RequestTransformerEvolution and sends the request only
 * when all three pass. The reply handler applies the gold, the material count and a full new
 * TransformerInfo, then PlayEffect shows the result popup, whose callback refreshes or closes this
 * popup.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Epic;
using SyriLix;
using Nettention.Proud;

public class TransformerEvolutionPopup : JJPopupBase
{
	// Transformer Data
	private TransformerInfo _pTransformerInfo;
	/// <summary>
	/// Replaced after each successful reply by the row for the new iTableId.
	/// </summary>
	private TransformerTbl _pTransformerTbl;

	// Slots
	private Transform _tfBeforeSlotPivot;
	private Transform _tfAfterSlotPivot;
	private ItemSlot _pBeforeSlot;
	private ItemSlot _pAfterSlot;

	// Union Info
	private UILabel _lbBeforePhysicalAttack;
	private UILabel _lbBeforeMagicalAttack;
	private UILabel _lbAfterPhysicalAttack;
	private UILabel _lbAfterMagicalAttack;
	private UILabel _lbName;

	// Material stone
	private Transform _tfMaterialSlotPivot;
	/// <summary>
	/// Always shows the MARBLE_01 item, whatever the transformer.
	/// </summary>
	private ItemSlot _pMaterialSlot;
	private UILabel _lbMaterialName;
	private UILabel _lbMaterialAmount;

	// Evolution Button
	private UILabel _lbEvolutionCost;
	private UISprite _spGoldIcon;

	// Effect
	private GameObject _goEffect;
	/// <summary>
	/// Taken from the effect's SelfReturnAtTime.time; PlayEffect waits this long before the result
	/// popup.
	/// </summary>
	private float _fEffectDelayTime = 0f;

	// Database
	bool _isEnoughGold = false;
	bool _isEnoughMaterial = false;
	bool _isMaxEnchant = false;

	// Callback to parentUI
	private System.Action<TransformerInfo> _cbUpdateParentUI;

	/// <summary>
	/// Caches widgets by path under obj and must run before SetData; the effect is created once and
	/// kept inactive.
	/// </summary>
	public override void JJInit()
	{
		base.JJInit();

		_lbName = Utils.GetGameObject(obj, "lbName").GetComponent<UILabel>();

		_tfBeforeSlotPivot = Utils.GetGameObject(obj, "BeforeSlotPivot").transform;
		_tfAfterSlotPivot = Utils.GetGameObject(obj, "AfterSlotPivot").transform;

		_pBeforeSlot = ItemSlot.GetObject(_tfBeforeSlotPivot, 0.5f);
		_pAfterSlot = ItemSlot.GetObject(_tfAfterSlotPivot, 0.5f);
		_pBeforeSlot.SetDepth(10);
		_pAfterSlot.SetDepth(10);

		_lbBeforePhysicalAttack = Utils.GetGameObject(obj, "Status/Before/lbStatus1").GetComponent<UILabel>();
		_lbBeforeMagicalAttack = Utils.GetGameObject(obj, "Status/Before/lbStatus2").GetComponent<UILabel>();
		_lbAfterPhysicalAttack = Utils.GetGameObject(obj, "Status/After/lbStatus1").GetComponent<UILabel>();
		_lbAfterMagicalAttack = Utils.GetGameObject(obj, "Status/After/lbStatus2").GetComponent<UILabel>();

		// MaterialStone
		_tfMaterialSlotPivot = Utils.GetGameObject(obj, "MaterialSlotPivot").transform;
		_pMaterialSlot = ItemSlot.GetObject(_tfMaterialSlotPivot, 0.5f);
		_pMaterialSlot.SetDepth(10);
		_lbMaterialName = Utils.GetGameObject(obj, "lbMaterialName").GetComponent<UILabel>();
		_lbMaterialAmount = Utils.GetGameObject(obj, "lbMaterialAmount").GetComponent<UILabel>();
		// Tapping the material slot opens the origin popup for MARBLE_01.
		UIEventListener.Get(_pMaterialSlot.gameObject).onClick = OnClickMaterial;

		JJButtonEvent("btnEvolution", UIEffectSound.NONE);
		_lbEvolutionCost = Utils.GetGameObject(obj, "lbEvolutionCostValue").GetComponent<UILabel>();
		_spGoldIcon = Utils.GetGameObject(obj, "lbEvolutionCostValue/spCoinIcon").GetComponent<UISprite>();

		var effectParentObj = Utils.GetGameObject(obj, "EffectPivot");
		_goEffect = ResourceMgr.PTR.GetEffect("FX_Transformer_UP", effectParentObj);
		_fEffectDelayTime = _goEffect.GetComponent<SelfReturnAtTime>().time;
		ObjectUtils.SetActive(_goEffect, false);
	}

	protected override void JJClickEvent(GameObject ButtonObj, UIEffectSound sound)
	{
		base.JJClickEvent(ButtonObj, sound);
		
		switch (ButtonObj.name)
		{
			case "btnEvolution":
				RequestTransformerEvolution();
				break;
		}
	}

	// Popup을 열 때 정보를 채워줌
	public void SetData(TransformerInfo info, System.Action<TransformerInfo> cb)
	{
		// The info is stored before the table check, so a missing row leaves the popup not redrawn
		// and the callback unchanged.
		_pTransformerInfo = info;
		_pTransformerTbl = TransformerTblMgr.PTR.Find(info.iTableId);

		if (_pTransformerTbl == null)
		{
			return;
		}

		_cbUpdateParentUI = cb;

		UpdatePopup();
	}

	// 도감용
	public void SetData(int tblID)
	{
		_pTransformerTbl = TransformerTblMgr.PTR.Find(tblID);

		if (_pTransformerTbl == null)
		{
			return;
		}

		// The last matching owned info wins. If none matches, _pTransformerInfo keeps whatever it
		// held before, and UpdatePopup still runs.
		List<TransformerInfo> _list = InfoMgr.PTR._dicTransformerInfos.Values.ToList();
		for (int i = 0; i < _list.Count; i++)
		{
			if (tblID != _list[i].iTableId)
				continue;

			_pTransformerInfo = _list[i];
		}

		UpdatePopup();
	}

	// 모든 정보를 업데이트
	void UpdatePopup()
	{
		// No button state is drawn here; the conditions are checked only when the button is
		// clicked.
		SetMaterialSlot();
		SetBeforeAfter();
		SetEvolutionCost();
	}

	// Slot on the left side to Popup
	void SetMaterialSlot()
	{
		if (_pTransformerTbl == null)
		{
			Debug.Log("SetMaterialSlot : TransformerTbl is not exist.");
			return;
		}

		int itemTableId = (int)CSV.St_PrimaryStoneTID.MARBLE_01;
		var itemTbl = ItemTblMgr.PTR.Find(itemTableId);
		if (itemTbl == null)
		{
			Debug.Log("SetMaterialSlot : ItemTbl is not exist.");
			return;
		}

		_pMaterialSlot.SetSlotItem(itemTbl.i_id);
		string tempStr;
		StringMgr.PTR.GetItemStr(itemTbl.iString, out tempStr);
		_lbMaterialName.text = tempStr;
		SetMaterialAmount();
	}

	void SetMaterialAmount()
	{
		// The need comes from the current row. Example: need 30, have 12 gives "12/30" with the
		// count in the shortage colour.
		int iNeedAmount = _pTransformerTbl.imarble_amount_next;
		int iAmount = 0;

		ItemInfo itemInfo = InfoMgr.PTR.GetItemInfoFromItemId((int)CSV.St_PrimaryStoneTID.MARBLE_01);
		if (itemInfo != null)
		{
			iAmount = itemInfo.iCount;
		}

		if (iAmount < iNeedAmount)
		{
			_lbMaterialAmount.text = string.Format("[A30D0D]{0}[-]/{1}", iAmount, iNeedAmount);
		}
		else
		{
			_lbMaterialAmount.text = string.Format("[E6E6F4]{0}[-]/{1}", iAmount, iNeedAmount);
		}
	}

	// Slot on the right side to Popup
	void SetBeforeAfter()
	{
		if (_pTransformerInfo == null)
		{
			Debug.Log("SetBeforeAfterSlots : TransformerInfo is not exist.");
			return;
		}

		int beforeEnchant = _pTransformerInfo.iEnchantLv;
		// The grade is capped at 5; the after slot shows the next entry at enchant level 0.
		int afterGrade = _pTransformerTbl.iinfo_grade + 1;
		if (afterGrade > 5)
			afterGrade = _pTransformerTbl.iinfo_grade;

		_pBeforeSlot.SetSlotTransformer(_pTransformerInfo);
		_pAfterSlot.SetSlotTransformer(_pTransformerTbl.iinfo_next_id, 0, afterGrade);

		// Point
		Stats stats = _pTransformerInfo.GetPureAttackStats(_pTransformerTbl.i_id, beforeEnchant);
		int before_iPatk = stats.pBase.iPatk;
		int before_iMatk = stats.pBase.iMatk;

		// The after stats come from the next id at level 0, matching the after slot.
		stats = _pTransformerInfo.GetPureAttackStats(_pTransformerTbl.iinfo_next_id, 0);
		int after_iPatk = stats.pBase.iPatk;
		int after_iMatk = stats.pBase.iMatk;

		_lbBeforePhysicalAttack.text = string.Format("{0}", before_iPatk);
		_lbBeforeMagicalAttack.text = string.Format("{0}", before_iMatk);
		_lbAfterPhysicalAttack.text = string.Format("{0}", after_iPatk);
		_lbAfterMagicalAttack.text = string.Format("{0}", after_iMatk);

		// Name
		string str;
		StringMgr.PTR.GetChangeMonStr(_pTransformerTbl.iString, out str);
		_lbName.text = str;
	}

	// 진화시키려할 때 조건을 만족하는지 여부에 따라 행동
	void RequestTransformerEvolution()
	{
		// All three checks run before any branch, so the cost colour and the material dim icon are
		// always refreshed on a click.
		_isEnoughGold = CheckEnoughHavingGold();
		_isMaxEnchant = CheckMaxEnchant();
		_isEnoughMaterial = CheckEnoughHavingMaterial();

		// 강화수치나 마블가루가 모자라면 도움말 보여주기
		if (_isMaxEnchant == false || _isEnoughMaterial == false)
		{
			LobbyUIController.Inst.ShowHelpPopupEvolve(_pTransformerInfo, _isMaxEnchant, _isEnoughMaterial);
			return;
		}

		if (_isEnoughGold == false)
		{
			string tempStr = Localize.Get("msg_not_enough_gold");
			LobbyUIController.Inst.showMsgWithBtn(tempStr);
			return;
		}

		LobbyUIController.Inst.mLoading.show();
		NetworkMain.Instance.Character_RequestTransGradeUp(_pTransformerInfo.iServerId, CbRequestTransformerEvolution);
	}

	// 승급 요청에 대한 응답
	void CbRequestTransformerEvolution(int result, ByteArray packet)
	{
		Networks.Log("_CbEvolveTransMe result : " + ((eSE_TYPE)result));
		LobbyUIController.Inst.mLoading.hide();

		if (result != (int)eSE_TYPE.eSE_OK)
		{
			var errorstring = Networks.Msg.Get(((eSE_TYPE)result).ToString());
			if (errorstring != null)
				LobbyUIController.Inst.showMsgWithBtn(errorstring);
			return;
		}
		
		Message msg = new Message(packet);

		// Player Gold
		int iGold;
		// The reply layout is gold, then one material (server id, count) pair, then a marshalled
		// TransformerInfo, read in that order.
		msg.Read(out iGold);
		InfoMgr.PTR._kAccountInfo.iGold = iGold;
		InfoMgr.PTR.UpdateTopbar();

		// Delete material
		int materialSvId = 0;
		int materialCount = 0;
		msg.Read(out materialSvId);
		msg.Read(out materialCount);
		// A count of 0 or less removes the material; an unknown server id is ignored.
		if (materialCount <= 0)
		{
			InfoMgr.PTR.RemoveItemInfoFromServerId(materialSvId);
		}
		else
		{
			var item = InfoMgr.PTR.GetItemInfoFromServerId(materialSvId);
			if (item != null)
			{
				item.iCount = materialCount;
			}
		}

		// Update transformer & result
		Epic.Marshaler.Read(msg, out _pTransformerInfo);
		InfoMgr.PTR.UpdateTransformerInfo(_pTransformerInfo);
		_pTransformerTbl = TransformerTblMgr.PTR.Find(_pTransformerInfo.iTableId);
		if (_cbUpdateParentUI != null)
			_cbUpdateParentUI(_pTransformerInfo);
		InfoMgr.PTR.NotifyPowerUpdated();

		StartCoroutine(PlayEffect());
	}

	// Show material stone's origin popup
	void OnClickMaterial(GameObject go)
	{
		int stoneTblId = (int)CSV.St_PrimaryStoneTID.MARBLE_01;

		// Passes this popup's hide to the origin popup, with one MARBLE_01 entry.
		LobbyUIController.Inst.showItemOriginPopup(hide, new ItemLackPopup.I3[1]{ ItemLackPopup.I3.Make(stoneTblId, 1, 1)} );
	}

	// 진화금액 확인
	int GetEvolutionCost()
	{
		// Prefers the row of the held info over the cached one. The cost is the next row's
		// iGradeUpNeedGold, and 0 if either row is missing.
		var tfTbl = _pTransformerInfo != null ? TransformerTblMgr.PTR.Find(_pTransformerInfo.iTableId) : _pTransformerTbl;
		if (tfTbl == null)
		{
			return 0;
		}
		var tbl2 = TransformerTblMgr.PTR.Find(tfTbl.iinfo_next_id);
		if (tbl2 == null)
		{
			return 0;
		}

		return tbl2.iGradeUpNeedGold;
	}

	// 진화금액 표시
	void SetEvolutionCost()
	{
		int gold = GetEvolutionCost();
		_lbEvolutionCost.text = string.Format("{0:0}", gold);

		// set coin position
		Vector3 pos = ObjectUtils.GetTextForwardPositionAnchorRight(_spGoldIcon, _lbEvolutionCost);
		_spGoldIcon.transform.localPosition = pos;
	}

	// 진화에 필요한 골드가 있는지 확인
	bool CheckEnoughHavingGold()
	{
		// Besides answering, it recolours the cost label; gold exactly equal to the cost counts as
		// enough.
		int iNeedGold = GetEvolutionCost();
		int iHavingGold = InfoMgr.PTR._kAccountInfo.iGold;
		if (iNeedGold <= iHavingGold)
		{
			_lbEvolutionCost.color = new Color32((byte)210, (byte)210, (byte)210, (byte)255);
			return true;
		}
		else
		{
			_lbEvolutionCost.color = new Color32((byte)163, (byte)13, (byte)13, (byte)255);
			return false;
		}
	}

	// 진화에 필요한 마블가루가 있는지 확인
	bool CheckEnoughHavingMaterial()
	{
		if (_pTransformerTbl == null)
		{
			return false;
		}

		int iNeedAmount = _pTransformerTbl.imarble_amount_next;
		int iAmount = 0;

		ItemInfo itemInfo = InfoMgr.PTR.GetItemInfoFromItemId((int)CSV.St_PrimaryStoneTID.MARBLE_01);
		if (itemInfo != null)
		{
			iAmount = itemInfo.iCount;
		}

		if (iAmount < iNeedAmount)
		{
			_pMaterialSlot.SetActiveDimIcon(true, false);

			return false;
		}

		_pMaterialSlot.SetActiveDimIcon(false, true);
		return true;
	}

	// 강화수치가 만족하는지 확인
	bool CheckMaxEnchant()
	{
		if (_pTransformerInfo == null)
		{
			return false;
		}

		int enchant = _pTransformerInfo.iEnchantLv;
		if (enchant < 5)
		{
			return false;
		}
		
		return true;
	}

	IEnumerator PlayEffect()
	{
		var fTime = 0f;
		// Off then on restarts the effect; there is no busy flag here, so clicks are not blocked
		// while it plays.
		ObjectUtils.SetActive(_goEffect, false);
		ObjectUtils.SetActive(_goEffect, true);

		while (true)
		{
			fTime += Time.unscaledDeltaTime;

			if (fTime >= _fEffectDelayTime)
			{
				LobbyUIController.Inst.ShowResultPopupTransformerEvolve(_pTransformerInfo, CbResultAction);
				yield break;
			}

			yield return new WaitForSeconds(0.001f);
		}
	}

	void CbResultAction()
	{
		// Below grade 5 it redraws for the next evolution; at grade 5 it shows the max-grade
		// notice and closes.
		if (_pTransformerInfo.iGrade < 5)
		{
			UpdatePopup();
		}
		else
		{
			string tempStr = Localize.Get("msg_notice_max_grade");
			LobbyUIController.Inst.showMsgWithBtn(tempStr);
			hide();
		}
	}
}
