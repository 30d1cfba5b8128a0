/*
 * Runs a popup that raises an owned transformer's enchant level one step at a time, up to 5.
 * SetData picks the info and table row, and UpdatePopup then redraws the material counts, the
 * before/after slots and stats, the gold cost and the dim state of the button, all from the grow
 * row at iinfo_grow_table_id + iEnchantLv. The enchant button sends a server request.
 * _CbEnchantTrans applies the reply's gold, stone counts and new level, then PlayEffect waits out
 * the effect's lifetime before the result popup, whose callback either refreshes or closes this
 * popup.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Epic;
using SyriLix;
using Nettention.Proud;

public class TransformerEnchantPopup : JJPopupBase
{
	// Transformer Data
	private TransformerInfo _pTransformerInfo;
	/// <summary>
	/// Static row found by the info's iTableId; its iinfo_grow_table_id is the base id for the grow
	/// rows.
	/// </summary>
	private TransformerTbl _pTransformerTbl;

	// Slots
	private Transform _tfResultSlotPivot;
	/// <summary>
	/// Shows the current transformer at 0.8 scale; it is hidden when there is no info.
	/// </summary>
	private ItemSlot _pResultSlot;
	private Transform _tfBeforeSlotPivot;
	private Transform _tfAfterSlotPivot;
	/// <summary>
	/// Before shows the current level; after previews level + 1, capped at 5.
	/// </summary>
	private ItemSlot _pBeforeSlot;
	private ItemSlot _pAfterSlot;

	// Union Info
	private UILabel _lbBeforePhysicalAttack;
	private UILabel _lbBeforeMagicalAttack;
	private UILabel _lbAfterPhysicalAttack;
	private UILabel _lbAfterMagicalAttack;
	private UILabel _lbName;

	// Material stone
	private List<UISprite> _lsSpDim = new List<UISprite>();
	private List<UILabel> _lsLbAmount = new List<UILabel>();

	// Enchant Button
	private UISprite _spBtnDim;

	// Gold
	private UILabel _lbEnchantCost;
	private UISprite _spGoldIcon;

	// Effect
	private GameObject _goEffect;
	/// <summary>
	/// Taken from the effect's SelfReturnAtTime.time; PlayEffect waits this long before showing the
	/// result popup.
	/// </summary>
	private float _fEffectDelayTime = 0f;

	// Database
	private int _iLackCount = 0;

	// Etc
	private bool m_bIsEnchanting = false;

	// Callback to parentUI
	private System.Action<TransformerInfo> _cbUpdateParentUI;

	/// <summary>
	/// Caches every widget by path under obj and must run before SetData. The effect is created
	/// once, kept inactive and restarted for each success.
	/// </summary>
	public override void JJInit()
	{
		base.JJInit();

		_tfResultSlotPivot = Utils.GetGameObject(obj, "ResultSlotPivot").transform;
		_pResultSlot = ItemSlot.GetObject(_tfResultSlotPivot, 0.8f);
		_pResultSlot.SetDepth(10);
		_lbName = Utils.GetGameObject(obj, "lbName").GetComponent<UILabel>();


		var parentObj = Utils.GetGameObject(obj, "MaterialSlots").transform;
		foreach (Transform child in parentObj)
		{
			var dimObj = Utils.GetGameObject(child.gameObject, "spDim").GetComponent<UISprite>();
			_lsSpDim.Add(dimObj);
			var amountObj = Utils.GetGameObject(child.gameObject, "lbAmount").GetComponent<UILabel>();
			_lsLbAmount.Add(amountObj);

			// All seven children share one handler, which tells them apart by child name.
			UIEventListener.Get(child.gameObject).onClick = OnClickMaterial;
		}

		_tfBeforeSlotPivot = Utils.GetGameObject(obj, "BeforeSlotPivot").transform;
		_tfAfterSlotPivot = Utils.GetGameObject(obj, "AfterSlotPivot").transform;

		_pBeforeSlot = ItemSlot.GetObject(_tfBeforeSlotPivot, 0.6f);
		_pAfterSlot = ItemSlot.GetObject(_tfAfterSlotPivot, 0.6f);
		_pBeforeSlot.SetDepth(10);
		_pAfterSlot.SetDepth(10);

		_lbBeforePhysicalAttack = Utils.GetGameObject(obj, "Status/Before/lbStatus1").GetComponent<UILabel>();
		_lbBeforeMagicalAttack = Utils.GetGameObject(obj, "Status/Before/lbStatus2").GetComponent<UILabel>();
		_lbAfterPhysicalAttack = Utils.GetGameObject(obj, "Status/After/lbStatus1").GetComponent<UILabel>();
		_lbAfterMagicalAttack = Utils.GetGameObject(obj, "Status/After/lbStatus2").GetComponent<UILabel>();

		_spBtnDim = Utils.GetGameObject(obj, "btnEnchant/spDim").GetComponent<UISprite>();
		// Registers btnEnchant so that JJClickEvent receives it by name.
		JJButtonEvent("btnEnchant", UIEffectSound.NONE);

		_lbEnchantCost = Utils.GetGameObject(obj, "lbEnchantCostValue").GetComponent<UILabel>();
		_spGoldIcon = Utils.GetGameObject(obj, "lbEnchantCostValue/spCoinIcon").GetComponent<UISprite>();

		var effectParentObj = Utils.GetGameObject(obj, "EffectPivot");
		_goEffect = ResourceMgr.PTR.GetEffect("FX_Transformer_Compose", effectParentObj);
		_fEffectDelayTime = _goEffect.GetComponent<SelfReturnAtTime>().time;
		ObjectUtils.SetActive(_goEffect, false);
	}

	/// <summary>
	/// Advances the tutorial on every close while in the Trans group, including closes from
	/// CbResultAction.
	/// </summary>
	public override void hide()
	{
		base.hide();

		if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.Trans)
		{
			// 강화 튜토리얼 팝업창 닫기
			TutorialMgr.PTR.TutorialNextStep();
		}
	}

	protected override void JJClickEvent(GameObject ButtonObj, UIEffectSound sound)
	{
		base.JJClickEvent(ButtonObj, sound);
		
		switch (ButtonObj.name)
		{
			case "btnEnchant":
				{
					// Blocks repeat requests while one is in flight. An error reply clears it, and
					// PlayEffect clears it once the result popup has been shown.
					if (m_bIsEnchanting == true)
						return;

					m_bIsEnchanting = true;

					LobbyUIController.Inst.mLoading.show();
					// Keyed by the transformer's server id; the reply arrives in _CbEnchantTrans.
					NetworkMain.Instance.Character_RequestTransEnchantUp(_pTransformerInfo.iServerId, _CbEnchantTrans);
				}
				break;
		}
	}

	// Popup을 열 때 정보를 채워줌
	public void SetData(TransformerInfo info, System.Action<TransformerInfo> cb)
	{
		// The info is stored before the table check, so a missing row leaves the new info held but
		// the popup not redrawn and the callback unchanged.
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
		// Does not replace the callback, so one set by an earlier SetData call stays in force.
		_pTransformerTbl = TransformerTblMgr.PTR.Find(tblID);

		if (_pTransformerTbl == null)
		{
			return;
		}

		_pTransformerInfo = null;
		// ToList gives a separate list to loop over. Every match overwrites the last, so the final
		// owned info with this table id wins, and when nothing matches the popup is not redrawn.
		List<TransformerInfo> _list = InfoMgr.PTR._dicTransformerInfos.Values.ToList();
		for (int i = 0; i < _list.Count; i++)
		{
			if (tblID != _list[i].iTableId)
				continue;

			_pTransformerInfo = _list[i];
		}

		if (_pTransformerInfo == null)
		{
			return;
		}

		UpdatePopup();
	}

	// 모든 정보를 업데이트
	void UpdatePopup()
	{
		// Order matters: SetMaterialSlots fills _iLackCount, which SetEnchantButton reads last.
		SetMaterialSlots();
		SetResultSlot();
		SetBeforeAfter();
		SetEnchantCost();
		SetEnchantButton();
	}

	// Slot on the left side of Popup
	void SetMaterialSlots()
	{
		// Example: base grow id 3000 at enchant level 2 reads grow row 3002.
		int transformerInfoGrowTid = _pTransformerTbl.iinfo_grow_table_id;
		transformerInfoGrowTid += _pTransformerInfo.iEnchantLv;
		var growTbl = TransformerGrowTblMgr.PTR.Find(transformerInfoGrowTid);

		// On a missing row, _iLackCount and the amount labels keep their previous values.
		if (growTbl == null)
		{
			Debug.Log("SetMaterialSlots : TransformerGrowTbl is not exist.");
			return;
		}

		_iLackCount = 0;
		SetDimIconAndAmount(growTbl.iitem_id_1, growTbl.iitem_amount_1, 0);
		SetDimIconAndAmount(growTbl.iitem_id_2, growTbl.iitem_amount_2, 1);
		SetDimIconAndAmount(growTbl.iitem_id_3, growTbl.iitem_amount_3, 2);
		SetDimIconAndAmount(growTbl.iitem_id_4, growTbl.iitem_amount_4, 3);
		SetDimIconAndAmount(growTbl.iitem_id_5, growTbl.iitem_amount_5, 4);
		SetDimIconAndAmount(growTbl.iitem_id_6, growTbl.iitem_amount_6, 5);
		SetDimIconAndAmount(growTbl.iitem_id_7, growTbl.iitem_amount_7, 6);
	}

	/// <summary>
	/// A stone the player lacks entirely counts as 0. Example: need 10, have 4 gives "4/10" in the
	/// shortage colour, shows the dim and adds one to _iLackCount; a need of 0 is never short.
	/// </summary>
	void SetDimIconAndAmount(int stoneId, int needAmount, int index)
	{
		int iCount = 0;
		ItemInfo itemInfo = InfoMgr.PTR.GetItemInfoFromItemId(stoneId);
		if (itemInfo != null)
		{
			iCount = itemInfo.iCount;
		}

		if (iCount < needAmount)
		{
			ObjectUtils.SetActive(_lsSpDim[index], true);
			// The bracketed hex is an NGUI colour tag for the count only; it matches the Color32
			// used for a gold shortage.
			_lsLbAmount[index].text = string.Format("[A30D0D]{0}[-]/{1}", iCount, needAmount);
			_iLackCount++;
		}
		else
		{
			ObjectUtils.SetActive(_lsSpDim[index], false);
			_lsLbAmount[index].text = string.Format("[E6E6F4]{0}[-]/{1}", iCount, needAmount);
		}
	}

	void SetResultSlot()
	{
		if (_pTransformerInfo == null)
		{
			ObjectUtils.SetActive(_pResultSlot, false);
			Debug.Log("SetResultSlot : TransformerInfo is not exist.");
			return;
		}

		_pResultSlot.SetSlotTransformer(_pTransformerInfo);
	}

	void SetBeforeAfter()
	{
		if (_pTransformerInfo == null)
		{
			Debug.Log("SetBeforeAfterSlots : TransformerInfo is not exist.");
			return;
		}

		int beforeEnchant = _pTransformerInfo.iEnchantLv;
		int afterEnchant = _pTransformerInfo.iEnchantLv + 1;
		// Example: level 5 gives 6, which exceeds 5 and falls back to 5, so both sides show the
		// same stats at the cap.
		if (afterEnchant > 5)
			afterEnchant = _pTransformerInfo.iEnchantLv;

		// Slot
		_pBeforeSlot.SetSlotTransformer(_pTransformerInfo);
		// The preview is built from the table id and level, not from the info.
		_pAfterSlot.SetSlotTransformer(_pTransformerTbl.i_id, afterEnchant, 0);

		// Point
		Stats stats = _pTransformerInfo.GetPureAttackStats(_pTransformerTbl.i_id, beforeEnchant);
		int before_iPatk = stats.pBase.iPatk;
		int before_iMatk = stats.pBase.iMatk;

		stats = _pTransformerInfo.GetPureAttackStats(_pTransformerTbl.i_id, afterEnchant);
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

	// 강화 요청 응답
	void _CbEnchantTrans(int result, ByteArray packet)
	{
		Networks.Log("_CbEnchantTrans result : " + ((eSE_TYPE)result));
		LobbyUIController.Inst.mLoading.hide();

		// Any non-default result hides loading, shows the localized error text, if there is one,
		// and lets the button send again. Inventory and level stay untouched.
		if (result != (int)eSE_TYPE.eSE_OK)
		{
			var errorstring = Localize.Get(((eSE_TYPE)result).ToString());
			if (errorstring != null)
				LobbyUIController.Inst.showMsgWithBtn(errorstring);
			m_bIsEnchanting = false;
			return;
		}

		if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.Trans)
		{
			// 강화 메세지 닫기, 강화 결과 창 보이기
			TutorialMgr.PTR.TutorialNextStep();
		}

		// Reads must follow the reply layout: gold, then one (server id, count) pair per
		// CSV.En_NeedItem.KIND, then the transformer's server id and its new level.
		Message msg = new Message(packet);

		// Player Gold
		int iGold;
		msg.Read(out iGold);
		InfoMgr.PTR._kAccountInfo.iGold = iGold;
		InfoMgr.PTR.UpdateTopbar();

		//스톤들 갯수 업데이트
		{
			int iServerId;
			int iCount;
			ItemInfo item;

			for (int i = 0; i < (int)CSV.En_NeedItem.KIND; ++i)
			{
				msg.Read(out iServerId);
				msg.Read(out iCount);

				// A count of 0 or less removes the item. An unknown server id is skipped, but both
				// ints have already been read, so the stream stays aligned.
				if (iCount <= 0)
				{
					InfoMgr.PTR.RemoveItemInfoFromServerId(iServerId);
				}
				else
				{
					item = InfoMgr.PTR.GetItemInfoFromServerId(iServerId);

					if (item == null)
						continue;

					item.iCount = iCount;
				}
			}
		}

		// Transformer
		int iSvIndex;
		msg.Read(out iSvIndex);

		// If the reply names another transformer, the gold and stone updates above stay applied
		// and the level is not read.
		if (_pTransformerInfo.iServerId != iSvIndex)
			return;

		// Written straight into the shared info object, so every holder of it sees the new level
		// before the parent callback runs.
		msg.Read(out _pTransformerInfo.iEnchantLv);
		if (_cbUpdateParentUI != null)
			_cbUpdateParentUI(_pTransformerInfo);
		InfoMgr.PTR.NotifyPowerUpdated();

		StartCoroutine(PlayEffect());
	}

	// Show stone's origin popup
	void OnClickMaterial(GameObject go)
	{
		// Child names Stone1 to Stone7 map to the seven primary stone ids; any other name leaves 0
		// and only logs.
		int stoneTblId = 0;

		switch (go.name)
		{
			case "Stone1":
				stoneTblId = (int)CSV.St_PrimaryStoneTID.RED;
				break;

			case "Stone2":
				stoneTblId = (int)CSV.St_PrimaryStoneTID.BLUE;
				break;

			case "Stone3":
				stoneTblId = (int)CSV.St_PrimaryStoneTID.GREEN;
				break;

			case "Stone4":
				stoneTblId = (int)CSV.St_PrimaryStoneTID.YELLOW;
				break;

			case "Stone5":
				stoneTblId = (int)CSV.St_PrimaryStoneTID.VIOLET;
				break;

			case "Stone6":
				stoneTblId = (int)CSV.St_PrimaryStoneTID.SOUL;
				break;

			case "Stone7":
				stoneTblId = (int)CSV.St_PrimaryStoneTID.CHAOS;
				break;
		}

		if (stoneTblId == 0)
		{
			Debug.Log("OnClickMaterial : stoneTblId is not exist.");
			return;
		}

		// Passes this popup's hide to the origin popup, with one entry for the clicked stone.
		LobbyUIController.Inst.showItemOriginPopup(hide, new ItemLackPopup.I3[1]{ItemLackPopup.I3.Make(stoneTblId, 1, 1)});
	}

	/// <summary>
	/// Uses the same grow row as SetMaterialSlots and returns 0 when it is missing, which then
	/// always passes the gold check.
	/// </summary>
	int GetEnchantCost()
	{
		int transformerInfoGrowTid = _pTransformerTbl.iinfo_grow_table_id;
		transformerInfoGrowTid += _pTransformerInfo.iEnchantLv;
		var growTbl = TransformerGrowTblMgr.PTR.Find(transformerInfoGrowTid);

		if (growTbl == null)
		{
			return 0;
		}

		return growTbl.ienchant_need_gold;
	}

	void SetEnchantCost()
	{
		int gold = GetEnchantCost();
		_lbEnchantCost.text = string.Format("{0:0}", gold);

		// set coin position
		Vector3 pos = ObjectUtils.GetTextForwardPositionAnchorRight(_spGoldIcon, _lbEnchantCost);
		_spGoldIcon.transform.localPosition = pos;
	}

	/// <summary>
	/// Besides answering, it recolours the cost label; gold exactly equal to the cost counts as
	/// enough.
	/// </summary>
	bool CheckEnoughHavingGold()
	{
		int iNeedGold = GetEnchantCost();
		int iHavingGold = InfoMgr.PTR._kAccountInfo.iGold;
		if (iNeedGold <= iHavingGold)
		{
			_lbEnchantCost.color = new Color32((byte)210, (byte)210, (byte)210, (byte)255);
			return true;
		}
		else
		{
			_lbEnchantCost.color = new Color32((byte)163, (byte)13, (byte)13, (byte)255);
			return false;
		}
	}

	/// <summary>
	/// The button is dimmed when gold is short, any material is short, or the level is already 5 or
	/// more.
	/// </summary>
	void SetEnchantButton()
	{
		bool bCheckGold = CheckEnoughHavingGold();
		bool bCheckLv = false;
		if (_pTransformerInfo.iEnchantLv < 5)
		{
			bCheckLv = true;
		}

		if (bCheckGold == false || _iLackCount != 0 || bCheckLv == false)
		{
			ObjectUtils.SetActive(_spBtnDim, true);
		}
		else
		{
			ObjectUtils.SetActive(_spBtnDim, false);
		}
	}

	IEnumerator PlayEffect()
	{
		// Turning the effect off and then on restarts it even if it is still active from an
		// earlier run.
		var fTime = 0f;
		ObjectUtils.SetActive(_goEffect, false);
		ObjectUtils.SetActive(_goEffect, true);

		while (true)
		{
			// Time is summed from unscaled deltas; with a lifetime of 0, the result shows on the
			// first pass.
			fTime += Time.unscaledDeltaTime;

			if (fTime >= _fEffectDelayTime)
			{
				ShowResultPopup();
				// The flag is cleared only after the result popup is requested, so the button
				// stays locked during the effect.
				m_bIsEnchanting = false;
				yield break;
			}

			yield return new WaitForSeconds(0.001f);
		}
	}

	void ShowResultPopup()
	{
		LobbyUIController.Inst.ShowResultPopupTransformerEnchant(_pTransformerInfo, CbResultAction);

		if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.Trans)
		{
			// (결과 창 확인 메세지에서 확인 버튼)
			TutorialMgr.PTR.TutorialNextStep();
		}
	}

	/// <summary>
	/// In the Trans tutorial it always closes. Otherwise it redraws for the next step below level
	/// 5, or at level 5 shows the max-enchant notice and closes.
	/// </summary>
	void CbResultAction()
	{
		if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.Trans)
		{
			hide();
		}
		else
		{
			if (_pTransformerInfo.iEnchantLv < 5)
			{
				UpdatePopup();
			}
			else
			{
				string tempStr = Localize.Get("msg_notice_max_enchant");
				LobbyUIController.Inst.showMsgWithBtn(tempStr);
				hide();
			}
		}
	}
}
