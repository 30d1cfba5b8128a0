/*
 * Runs a popup for raising one item's enchant level by one. The popup shows the item's current
 * stats beside a preview at the next level, the enchant stone and gold that step costs, and
 * whether the player holds enough of both. A refresh looks up the growth row for the next level,
 * then fills the material, item slots, stats, cost and button state in that order, because later
 * steps read what earlier ones set. Pressing OK sends the request to the server; the reply updates
 * gold, the item and the stone count, then plays an effect. Clicks are locked until the effect
 * ends, after which the view refreshes, shows a result popup and calls back the opener.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Nettention.Proud;
using System;
using Epic;

public class ItemEvolveView : BaseUI
{
	#region Variable
	Transform 				_tfBeforeItemSlotPivot;
	Transform 				_tfAfterItemSlotPivot;

	ItemSlot 				_pCurrentItemSlot;
	ItemSlot				_pNextItemSlot;

	UILabel					_lbItemName;
	UILabel					_lbStatus1Value;
	UILabel					_lbStatus2Value;
	UILabel					_lbStatus3Value;
	UILabel					_lbStatus4Value;
	UILabel					_lbAfterStatusValue01;
	UILabel					_lbAfterStatusValue02;
	UILabel					_lbAfterStatusValue03;
	UILabel					_lbAfterStatusValue04;

	Transform				_tfMaterialItemSlotPivot;
	ItemSlot				_itemSlotMeterial;
	UILabel					_lbMaterialName;
	UILabel					_lbMaterialCnt;

	[SerializeField]
	ItemInfo				_pItemInfo;
	/// <summary>
	/// Preview copy of the item at one enchant level higher; it stays a plain copy of the current
	/// item once the enchant limit is reached.
	/// </summary>
	ItemInfo				_pNextItemInfo;
	
	UILabel					_lbEnchantCost;
	
	UISprite				_spGoldIcon;

	I2						_pMaterials = new I2();
	public EquipInfo		pEquip = new EquipInfo();

	UILabel					_lbStatus1;
	UILabel					_lbStatus2;
	UILabel 				_lbStatus3;
	UILabel					_lbStatus4;

	/// <summary>
	/// Growth row for the current enchant plus one, holding the stone id, stone amount and gold
	/// needed for the next step.
	/// </summary>
	ItemGrowTbl 			_pGrowTbl;
	UISprite				_spBtnDim;

	GameObject 				_goEchantEffect;
	List<ParticleSystem>	_lsEffect = new List<ParticleSystem>();
	/// <summary>
	/// Copied from the effect's SelfReturnAtTime so the refresh waits exactly as long as the effect
	/// plays.
	/// </summary>
	float					_fEffectPlayTime;

	GameObject				_goEffect1;
	GameObject				_goEffect2;

	GameObject				_goEnchantLv;
	GameObject				_goAfterSlotDim;
	/// <summary>
	/// Cleared while the enchant effect plays, which makes OnClickButton ignore every click, not
	/// only closing.
	/// </summary>
	bool					_bIsCanClosePopup = true;

	/// <summary>
	/// Supplied by setItemSvrId and invoked once each time an enchant effect finishes.
	/// </summary>
	Action 					_cbUpdateItem;
	#endregion

	protected override void onCreate()
	{
		base.onCreate();

		// Every lookup below uses a fixed child path under the popup, so renaming a node in the
		// prefab breaks the matching field.
		_tfBeforeItemSlotPivot = Utils.GetGameObject(obj, "Info/BeforeItemSlotPivot").transform;
		_tfAfterItemSlotPivot = Utils.GetGameObject(obj, "Info/AfterItemSlotPivot").transform;

		_pCurrentItemSlot = ItemSlot.GetObject(_tfBeforeItemSlotPivot, 0.5f);
		_pNextItemSlot = ItemSlot.GetObject(_tfAfterItemSlotPivot, 0.5f);

		_pCurrentItemSlot.SetDepth(20);
		_pNextItemSlot.SetDepth(20);

		_pCurrentItemSlot.SetPossibleShowTooltip(false);
		_pNextItemSlot.SetPossibleShowTooltip(false);

		_lbItemName = Utils.GetGameObject(obj, "Info/lbItemName").GetComponent<UILabel>();
		_lbStatus1Value = Utils.GetGameObject(obj, "Info/lbBeforeStatus01").GetComponent<UILabel>();
		_lbStatus2Value = Utils.GetGameObject(obj, "Info/lbBeforeStatus02").GetComponent<UILabel>();
		_lbStatus3Value = Utils.GetGameObject(obj, "Info/lbBeforeStatus03").GetComponent<UILabel>();
		_lbStatus4Value = Utils.GetGameObject(obj, "Info/lbBeforeStatus04").GetComponent<UILabel>();

		_lbAfterStatusValue01 = Utils.GetGameObject(obj, "Info/lbAfterStatus01").GetComponent<UILabel>();
		_lbAfterStatusValue02 = Utils.GetGameObject(obj, "Info/lbAfterStatus02").GetComponent<UILabel>();
		_lbAfterStatusValue03 = Utils.GetGameObject(obj, "Info/lbAfterStatus03").GetComponent<UILabel>();
		_lbAfterStatusValue04 = Utils.GetGameObject(obj, "Info/lbAfterStatus04").GetComponent<UILabel>();

		_tfMaterialItemSlotPivot = Utils.GetGameObject(obj, "Material/ItemSlotPivot").transform;
		_itemSlotMeterial = ItemSlot.GetObject(_tfMaterialItemSlotPivot, 0.5f);
		_itemSlotMeterial.SetPossibleShowTooltip(false);

		_lbMaterialName = Utils.GetGameObject(obj, "Material/lbMaterialName").GetComponent<UILabel>();
		_lbMaterialCnt = Utils.GetGameObject(obj, "Material/lbMaterialCnt").GetComponent<UILabel>();
		_lbEnchantCost = Utils.GetGameObject(obj, "Info/lbPrice").GetComponent<UILabel>();
		_spGoldIcon = Utils.GetGameObject(_lbEnchantCost.gameObject, "spGold").GetComponent<UISprite>();

		_lbStatus1 = Utils.GetGameObject(obj, "Info/lbTitleStatus01").GetComponent<UILabel>();
		_lbStatus2 = Utils.GetGameObject(obj, "Info/lbTitleStatus02").GetComponent<UILabel>();
		_lbStatus3 = Utils.GetGameObject(obj, "Info/lbTitleStatus03").GetComponent<UILabel>();
		_lbStatus4 = Utils.GetGameObject(obj, "Info/lbTitleStatus04").GetComponent<UILabel>();

		_spBtnDim = Utils.GetGameObject(obj, "btnOk/spDim").GetComponent<UISprite>();

		// OK, the faded background and the material slot all share OnClickButton, which tells them
		// apart by GameObject name.
		GameObject go = Utils.GetGameObject(gameObject, "btnOk");
		UIEventListener.Get(go).onClick = OnClickButton;

		go = Utils.GetGameObject(gameObject, "Base/spFadeBg");
		UIEventListener.Get(go).onClick = OnClickButton;

		GameObject goContents = Utils.GetGameObject(obj, "Effect");
		_goEchantEffect = ResourceMgr.PTR.GetEffect("FX_UI_ItemEnchat", goContents);
		// The effect is created once here and later restarted by PlayEffect instead of being
		// created again on each enchant.
		_fEffectPlayTime = _goEchantEffect.GetComponent<SelfReturnAtTime>().time;

		_goEffect1 = Utils.GetGameObject(obj, "Base/spEffect1");
		_goEffect2 = Utils.GetGameObject(obj, "Base/spEffect2");

		// _goEnchantLv and _goAfterSlotDim are looked up inside slot objects made just above, so
		// the slots must exist first.
		_goEnchantLv = Utils.GetGameObject(_pCurrentItemSlot.gameObject, "lbEnchant");
		_goAfterSlotDim = Utils.GetGameObject(_tfAfterItemSlotPivot.gameObject, "spDim");

		UIEventListener.Get(_itemSlotMeterial.gameObject).onClick = OnClickButton;
	}

	/// <summary>
	/// Destroys the whole popup object, so after closing a new popup must be created to show
	/// another item.
	/// </summary>
	public override void hide()
	{
		SoundSpeaker.Inst.Play ("Sound/UI/sound_popup_open_close");

		GameObject.Destroy (gameObject);
	}

	/// <summary>
	/// Entry point from the opener: keeps the callback for after an enchant and resolves the item
	/// by its server id before the first refresh.
	/// </summary>
	public void setItemSvrId (long svrId, Action cb)
	{
		SoundSpeaker.Inst.Play ("Sound/UI/sound_popup_open_close");

		_cbUpdateItem = cb;

		ItemInfo pEquipInfo = InfoMgr.PTR.GetItemInfoFromServerId (svrId);
		setData( pEquipInfo );
	}

	public void setData (ItemInfo info)
	{
		_pItemInfo = info;

		updateUI ();
	}

	/// <summary>
	/// _pGrowTbl must be fetched first because SetMaterial, SetEnchantCost and SetEnchantBtnActive
	/// read it. SetEquipItemSlot must run before SetAndPrintItemInfo, which reads the
	/// _pNextItemInfo it builds. For an item at enchant 3, the row for enchant 4 is used.
	/// </summary>
	void updateUI ()
	{
		_pGrowTbl = InfoMgr.PTR.GetItemGrowTbl (_pItemInfo.iTableID, _pItemInfo.iEnchant + 1);

		SetMaterial ();
		SetEquipItemSlot ();
		SetAndPrintItemInfo ();
		SetEnchantCost ();
		SetEnchantBtnActive ();
	}

	void SetAndPrintItemInfo ()
	{
		ItemTbl pItemTbl = ItemTblMgr.PTR.Find (_pItemInfo.iTableID);

		string strName;
		StringMgr.PTR.GetItemStr (pItemTbl.iString, out strName);

		string strGradeColor = Const.GetGradeColorCode (pItemTbl.iInfoGrade);
		string strColorBracket = "[" + strGradeColor + "]";

		// Builds NGUI color markup such as "LV.10 [color]Name[-]", where "[-]" closes the grade
		// color so only the name is tinted.
		_lbItemName.text = "LV." + _pItemInfo.iLv + " " + strColorBracket + strName + "[-]";

		StatsType	pBeforeStatusType = new StatsType ();
		// Current stats come from the stored item by server id, while the preview uses
		// _pNextItemInfo with its raised enchant.
		pEquip.CalcEquipStatus (_pItemInfo.iServerId, ref pBeforeStatusType);

		StatsType	pAfterStatusType = new StatsType ();
		
		// Hero items and mercenary items use different stat formulas, picked by the item table's
		// character field.
		if (pItemTbl.iuse_character == (int)Const.eUSE_CHARACTER.HERO)
		{
			pEquip.CalcEquipStatus (_pNextItemInfo, _pNextItemInfo.iLv, _pNextItemInfo.iEnchant, ref pAfterStatusType);
		}
		else
		{
			pEquip.CalcMercEquipStatus(_pNextItemInfo, _pNextItemInfo.iLv, _pNextItemInfo.iEnchant, ref pAfterStatusType);
		}

		// Weapon-like categories list attack, magic attack and the two critical values; armor-like
		// ones list both defences, HP and dodge. Other categories leave the labels as they were.
		switch (pItemTbl.iinfo_category)
		{
		case (int)ItemDivision.eWeapon:
		case (int)ItemDivision.eMercSub:
		case (int)ItemDivision.eMercNote:
			{
				_lbStatus1.text = Localize.Get ("txt_physical_attack");
				_lbStatus2.text = Localize.Get ("txt_magic_attack");
				_lbStatus3.text = Localize.Get ("txt_critical_damage");
				_lbStatus4.text = Localize.Get ("txt_critical_rate");

				_lbStatus1Value.text = string.Format ("{0:0}", pBeforeStatusType.iPatk);
				_lbStatus2Value.text = string.Format ("{0:0}", pBeforeStatusType.iMatk);
				// "{0:0.##}" keeps up to two decimals and drops trailing zeros, so 1.5 shows as
				// "1.5" and 2.0 as "2"; "{0:0}" rounds to a whole number.
				_lbStatus3Value.text = string.Format ("{0:0.##}", pBeforeStatusType.fCriticalDamage);
				_lbStatus4Value.text = string.Format ("{0:0.##}", pBeforeStatusType.fCriticalRatio);

				_lbAfterStatusValue01.text = string.Format ("{0:0}", pAfterStatusType.iPatk);
				_lbAfterStatusValue02.text = string.Format ("{0:0}", pAfterStatusType.iMatk);
				_lbAfterStatusValue03.text = string.Format ("{0:0.##}", pAfterStatusType.fCriticalDamage);
				_lbAfterStatusValue04.text = string.Format ("{0:0.##}", pAfterStatusType.fCriticalRatio);

				CheckCompareStatus (_lbAfterStatusValue01, pAfterStatusType.iPatk, pBeforeStatusType.iPatk);
				CheckCompareStatus (_lbAfterStatusValue02, pAfterStatusType.iMatk, pBeforeStatusType.iMatk);
				CheckCompareStatus (_lbAfterStatusValue03, pAfterStatusType.fCriticalDamage, pBeforeStatusType.fCriticalDamage);
				CheckCompareStatus (_lbAfterStatusValue04, pAfterStatusType.fCriticalRatio, pBeforeStatusType.fCriticalRatio);
			}
			break;

		case (int)ItemDivision.eArmor:
		case (int)ItemDivision.eMercBook:
		case (int)ItemDivision.eMercTablet:
		case (int)ItemDivision.eMercFruit:
			{
				_lbStatus1.text = Localize.Get ("txt_physical_defence");
				_lbStatus2.text = Localize.Get ("txt_magic_defence");
				_lbStatus3.text = Localize.Get ("txt_health_point");
				_lbStatus4.text = Localize.Get ("txt_dodge_rate");

				_lbStatus1Value.text = string.Format ("{0:0}", pBeforeStatusType.iPdef);
				_lbStatus2Value.text = string.Format ("{0:0}", pBeforeStatusType.iMdef);
				_lbStatus3Value.text = string.Format ("{0:0}", pBeforeStatusType.iHp);
				_lbStatus4Value.text = string.Format ("{0:0.##}", pBeforeStatusType.fDodge);

				_lbAfterStatusValue01.text = string.Format ("{0:0}", pAfterStatusType.iPdef);
				_lbAfterStatusValue02.text = string.Format ("{0:0}", pAfterStatusType.iMdef);
				_lbAfterStatusValue03.text = string.Format ("{0:0}", pAfterStatusType.iHp);
				_lbAfterStatusValue04.text = string.Format ("{0:0.##}", pAfterStatusType.fDodge);
				
				CheckCompareStatus (_lbAfterStatusValue01, pAfterStatusType.iPdef, pBeforeStatusType.iPdef);
				CheckCompareStatus (_lbAfterStatusValue02, pAfterStatusType.iMdef, pBeforeStatusType.iMdef);
				CheckCompareStatus (_lbAfterStatusValue03, pAfterStatusType.iHp, pBeforeStatusType.iHp);
				CheckCompareStatus (_lbAfterStatusValue04, pAfterStatusType.fDodge, pBeforeStatusType.fDodge);
			}
			break;
		}

		// At the enchant limit the preview matches the current item, so each "after" value is
		// replaced with a dash after the comparison colors were set.
		if (_pItemInfo.iEnchant >= pItemTbl.iinfo_limit_enchant)
		{
			_lbAfterStatusValue01.text = string.Format ("-");
			_lbAfterStatusValue02.text = string.Format ("-");
			_lbAfterStatusValue03.text = string.Format ("-");
			_lbAfterStatusValue04.text = string.Format ("-");
		}
	}

	/// <summary>
	/// Colors the preview value blue only when it is strictly higher; an equal or lower value stays
	/// grey.
	/// </summary>
	void CheckCompareStatus (UILabel lbAfter, int iAfterStatus, int iBeforeStatus)
	{
		if (iAfterStatus > iBeforeStatus)
		{
			lbAfter.color = new Color32 (70, 134, 200, 255);
		}
		else
		{
			lbAfter.color = new Color32 (210, 210, 210, 255);
		}
	}

	/// <summary>
	/// Float overload for the critical and dodge values, with the same strict greater-than rule.
	/// </summary>
	void CheckCompareStatus (UILabel lbAfter, float fAfterStatus, float fBeforeStatus)
	{
		if (fAfterStatus > fBeforeStatus)
		{
			lbAfter.color = new Color32 (70, 134, 200, 255);
		}
		else
		{
			lbAfter.color = new Color32 (210, 210, 210, 255);
		}
	}

	public void OnClickButton(GameObject btn)
	{
		if (_bIsCanClosePopup == false)
		{
			return;
		}

		switch (btn.name)
		{
		// Closing also advances the tutorial when it is in the inventory group, so the tutorial
		// still moves on if the player leaves without enchanting.
		case "spFadeBg":
			hide ();

			if(TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.Inven)
			{
				TutorialMgr.PTR.TutorialNextStep();
			}
			break;

		case "btnOk":
			{
				SoundSpeaker.Inst.Play ("Sound/UI/sound_basic_button");

				if(TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.Inven)
				{
					TutorialMgr.PTR.TutorialNextStep();
				}

				// The loading overlay stays up until _CbItemEnchantUp hides it, on success or
				// error.
				LobbyUIController.Inst.mLoading.show ();

				NetworkMain.Instance.Item_RequestItemEnchantUp (_pItemInfo.iServerId,
				                                                _CbItemEnchantUp);
			}
			break;

		// This case is reached through the material slot's click listener set in onCreate, whose
		// object carries this name.
		case "ItemSlot":
			// 획득처
			ShowAcquisitionLocationPopup();
			break;
		}
	}

	/// <summary>
	/// Server reply to the enchant request. On any result other than OK it shows the localized
	/// error named after the result code and changes nothing else.
	/// </summary>
	void _CbItemEnchantUp (int result, ByteArray Packet)
	{
		LobbyUIController.Inst.mLoading.hide ();

		Networks.Log ("_CbItemEnchantUp result : " + result);

		if (result != (int)eSE_TYPE.eSE_OK) {
			string msg = Localize.Get(((eSE_TYPE)result).ToString() );
			LobbyUIController.Inst.showMsgWithBtn (msg, null);
			return;
		}

		Message pMessage = new Message (Packet);
		int iGold;
		// The packet is read in a fixed order, gold first and then the item, so reads must keep
		// this order.
		pMessage.Read(out iGold);
		InfoMgr.PTR._kAccountInfo.iGold = iGold;
		InfoMgr.PTR.UpdateTopbar();

		ItemInfo pNewItemInfo;
		Epic.Marshaler.Read(pMessage, out pNewItemInfo);

		// The server's item record replaces the local one, so the equipped hero id is saved first
		// and written back onto the new record.
		long heroID = _pItemInfo.lEquipHeroID;

		_pItemInfo = pNewItemInfo;
		_pItemInfo.lEquipHeroID = heroID;

		// The same object now held in _pItemInfo goes into the shared inventory, so it keeps the
		// restored hero id.
		InfoMgr.PTR.ReplaceItemInfo(pNewItemInfo);

		// The stone count is lowered locally by the amount in the growth row used for this step,
		// before the UI refresh reads it again.
		ItemInfo pStartStone = InfoMgr.PTR.GetItemInfoFromItemId(_pGrowTbl.ienchant_statstone_id);

		pStartStone.iCount -= _pGrowTbl.ienchant_starstone_amount;

		PlayEffect();

		InfoMgr.PTR.NotifyPowerUpdated();
	}

	/// <summary>
	/// Shows the stone needed for the next enchant as "have/need", for example "3/5", colored by
	/// whether the player has enough. At the limit it clears the slot and shows dashes.
	/// </summary>
	void SetMaterial()
	{
		ItemTbl pItemTbl = ItemTblMgr.PTR.Find(_pItemInfo.iTableID);

		if (pItemTbl == null)
		{
			return;
		}

		if (_pItemInfo.iEnchant >= pItemTbl.iinfo_limit_enchant)
		{
			_itemSlotMeterial.ClearAll();
			_itemSlotMeterial.SetDepth (20);
			_lbMaterialName.text = string.Format ("-");
			_lbMaterialCnt.text = string.Format ("-");
			return;
		}

		// The slot is filled from the growth row while the count is read from the player's
		// inventory; a missing inventory entry counts as zero.
		int itemId = _pGrowTbl.ienchant_statstone_id;
		int count = _pGrowTbl.ienchant_starstone_amount;

		_itemSlotMeterial.SetSlotItem (itemId, 0, 0, 0);
		_itemSlotMeterial.SetDepth(20);

		ItemTbl itemTbl = ItemTblMgr.PTR.Find (itemId);
		string strName;
		StringMgr.PTR.GetItemStr (itemTbl.iString, out strName);
		_lbMaterialName.text = strName;

		ItemInfo myItem = InfoMgr.PTR.GetItemInfoFromItemId (_pGrowTbl.ienchant_statstone_id);

		int iHaveCount = 0;

		if (myItem != null)
		{
		    iHaveCount = myItem.iCount;
		}

		_lbMaterialCnt.text = string.Format ("{0:0}/{1:0}", iHaveCount, count);
		TempUtils.SetEnoughColor(_lbMaterialCnt, iHaveCount >= count);
	}

	/// <summary>
	/// The preview slot starts dimmed; it is undimmed only after an enchant effect finishes.
	/// </summary>
	void SetEquipItemSlot ()
	{
		_pCurrentItemSlot.SetSlotItem (_pItemInfo);
		
		ObjectUtils.SetActive(_goAfterSlotDim, true);

		ItemTbl pItemTbl = ItemTblMgr.PTR.Find (_pItemInfo.iTableID);

		_pNextItemInfo = new ItemInfo (_pItemInfo);

		// Below the limit the preview gets enchant plus one; at the limit it stays an unchanged
		// copy of the current item.
		if (_pItemInfo.iEnchant < pItemTbl.iinfo_limit_enchant)
		{
			_pNextItemInfo.iServerId = _pItemInfo.iServerId;
			_pNextItemInfo.iEnchant = _pItemInfo.iEnchant + 1;
			_pNextItemInfo.iLv = _pItemInfo.iLv;
			_pNextItemInfo.iTableID = _pItemInfo.iTableID;
		}

		_pNextItemSlot.SetSlotItem (_pNextItemInfo);
	}

	/// <summary>
	/// Dims the OK button at the enchant limit, or when stones or gold fall short. For example, 3
	/// stones against a need of 5 dims it whatever the gold.
	/// </summary>
	void SetEnchantBtnActive ()
	{
		ItemTbl pItemTbl = ItemTblMgr.PTR.Find (_pItemInfo.iTableID);

		if (_pItemInfo.iEnchant >= pItemTbl.iinfo_limit_enchant)
		{
			ObjectUtils.SetActive (_spBtnDim, true);
			return;
		}

		ItemInfo pStartStone = InfoMgr.PTR.GetItemInfoFromItemId(_pGrowTbl.ienchant_statstone_id);
		int iHaveCount = 0;
		
		if (pStartStone != null)
		{
			iHaveCount = pStartStone.iCount;
		}

		int iHaveGolds = InfoMgr.PTR._kAccountInfo.iGold;

		if (iHaveCount < _pGrowTbl.ienchant_starstone_amount || iHaveGolds < _pGrowTbl.ienchant_need_gold)
		{
			ObjectUtils.SetActive(_spBtnDim, true);
		}
		else
		{
			ObjectUtils.SetActive(_spBtnDim, false);
		}
	}

	/// <summary>
	/// Shows the gold cost in grey when affordable and in red when not; at the limit it shows a
	/// grey dash.
	/// </summary>
	void SetEnchantCost()
	{
		ItemTbl pItemTbl = ItemTblMgr.PTR.Find (_pItemInfo.iTableID);

		int iNeedGolds = 0;
		int iHaveGolds = InfoMgr.PTR._kAccountInfo.iGold;

		if (_pItemInfo.iEnchant < pItemTbl.iinfo_limit_enchant)
		{
			iNeedGolds = _pGrowTbl.ienchant_need_gold;
			_lbEnchantCost.text = string.Format ("{0:0}", iNeedGolds);
			
			if (iNeedGolds <= iHaveGolds)
			{
				_lbEnchantCost.color = new Color32(210, 210, 210, 255);
			}
			else
			{
				_lbEnchantCost.color = new Color32(163, 13, 13, 255);
			}
		}
		else
		{
			_lbEnchantCost.text = string.Format ("-");
			_lbEnchantCost.color = new Color32(210, 210, 210, 255);
		}

		// The gold icon is placed from the label's new text, so this must run after the text is
		// set.
		Vector3 vPos = ObjectUtils.GetTextForwardPositionAnchorRight (_spGoldIcon, _lbEnchantCost);
		_spGoldIcon.transform.localPosition = vPos;
	}

	/// <summary>
	/// Turning the effect off and then on restarts it from the beginning even if it is still
	/// playing.
	/// </summary>
	void PlayEffect ()
	{
		ObjectUtils.SetActive (_goEchantEffect, false);
		ObjectUtils.SetActive (_goEchantEffect, true);

		_bIsCanClosePopup = false;

		// The button is dimmed during the effect and set again by SetEnchantBtnActive once the
		// effect ends.
		ObjectUtils.SetActive(_spBtnDim, true);

		StartCoroutine (UpdateUILoop (_fEffectPlayTime));
	}

	/// <summary>
	/// Runs after the effect time has passed. It refreshes from the updated item, shows the result
	/// popup, sets the button, unlocks clicks and then calls the opener's callback.
	/// </summary>
	IEnumerator UpdateUILoop (float time)
	{
		yield return new WaitForSeconds (time);
		
		ObjectUtils.SetActive(_pNextItemSlot, true);
		ObjectUtils.SetActive(_goAfterSlotDim, false);

		updateUI ();
		
		LobbyUIController.Inst.ShowResultPopupItemEnchant (_pItemInfo, () => {
			if(TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.Inven)
			{
				TutorialMgr.PTR.TutorialNextStep();
			}
		});

		SetEnchantBtnActive ();

		_bIsCanClosePopup = true;

		_cbUpdateItem.Invoke ();

		SoundSpeaker.Inst.Play ("Sound/UI/sound_item_upgrade_ravolution");
	}

	void CheckMaxEnchant ()
	{
		if (_pItemInfo == null)
		{
			return;
		}
		
		ItemTbl itemTbl = ItemTblMgr.PTR.Find (_pItemInfo.iTableID);

		ItemGrowTbl growTbl = ItemGrowTblMgr.PTR.Find (itemTbl.iinfo_limit_enchant);

		if (_pItemInfo.iEnchant >= growTbl.iEnchantLv)
		{
			string strInfo = Localize.Get ("txt_notice_itemenchant_limit");

			LobbyUIController.Inst.showMsgWithBtn (strInfo, null);
		}
	}

	/// <summary>
	/// Opens the item-origin popup for the enchant stone with the owned and needed counts, passing
	/// hide as its first argument. It returns early when the item's enchant equals the enchant
	/// level in the growth row found by the item's enchant limit, or when no next-level row was
	/// loaded.
	/// </summary>
	void ShowAcquisitionLocationPopup()
	{
		ItemTbl itemTbl = ItemTblMgr.PTR.Find (_pItemInfo.iTableID);
		ItemGrowTbl growTbl = ItemGrowTblMgr.PTR.Find (itemTbl.iinfo_limit_enchant);
		
		if (_pItemInfo.iEnchant == growTbl.iEnchantLv)
		{
			return;
		}

		if (_pGrowTbl == null)
		{
			return;
		}

		int itemId = _pGrowTbl.ienchant_statstone_id;
		int ihave = 0;
		int iNeedCount = _pGrowTbl.ienchant_starstone_amount;
		
		ItemInfo info = InfoMgr.PTR.GetItemInfoFromItemId(_pGrowTbl.ienchant_statstone_id);
		
		if (info != null)
		{
			ihave = info.iCount;
		}

		LobbyUIController.Inst.showItemOriginPopup (hide, new ItemLackPopup.I3[] { ItemLackPopup.I3.Make(itemId, ihave, iNeedCount) });
	}
}
