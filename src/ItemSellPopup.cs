/*
 * Lets the player choose how many of one item to sell and hands the item's server id and chosen
 * count to a callback. show resets the count to zero and redraws. Add and Sub step the count once
 * on press, and while held, Update keeps stepping it after a start delay with a shrinking
 * interval. Every change goes through UpdateUI, which redraws the icon and name, the count and
 * total price, and the dimmed state of the buttons. Max jumps to the owned count; Ok sells and
 * closes.
 */
using UnityEngine;

using SyriLix;

public class ItemSellPopup : JJPopupBase
{
	private float startMacroDelay = 0.5f; 				/// 연발 시작 딜레이 시간
	private const float fMaxSpeed = 0.05f; 				/// 처음 연발 되는 속도.
	private float addCntDelay = 0.05f; 					/// 연발 속도.
	private float addCntReduction = 0.01f; 				/// 연발 감소 딜레이.
	private const float fMinimumSpeed = 0.1f;			/// 연발 속도 최소치.

	[SerializeField]private ItemInfo _pItemInfo = null;
	private ItemTbl _pItemTbl = null;
	private ItemSlot _pItemSlot = null;
	private UILabel _lbItemName = null;
	private UILabel _lbSellAmount = null;
	private UILabel _lbTotalPrice = null;
	private UISprite _spGoldIcon = null;

	[SerializeField]private eAddSub _eSelectAddSub;
	/// <summary>
	/// Kept between 0 and _iHavingAmount by the button handlers; Update only steps it while
	/// strictly inside that range.
	/// </summary>
	private int _iSellAmount = 0;
	/// <summary>
	/// Refreshed from the item's iCount on every redraw rather than stored at show.
	/// </summary>
	private int _iHavingAmount = 0;

	private GameObject _goDimBtnSub = null;
	private GameObject _goDimBtnAdd = null;
	private GameObject _goDimBtnMax = null;
	private GameObject _goDimBtnOk = null;

	private bool _isPressed = false;
	private float startMacroDelayTime = 0;
	private float addCntDelayTime = 0;

	System.Action<int, int> _cb;
	System.Action _cb2;

	private enum eAddSub
	{
		ADD = 0,
		SUB,
	}

	public override void JJInit()
	{
		base.JJInit();

		Transform traPivot = Utils.GetGameObject(obj, "ItemInfo/ItemSlotPivot").transform;
		_pItemSlot = ItemSlot.GetObject(traPivot, 0.6f);
		_pItemSlot.SetDepth(10);

		_lbItemName = Utils.GetGameObject(obj, "ItemInfo/lbName").GetComponent<UILabel>();
		_lbSellAmount = Utils.GetGameObject(obj, "ItemInfo/lbAmount").GetComponent<UILabel>();
		_lbTotalPrice = Utils.GetGameObject(obj, "Price/lbPrice").GetComponent<UILabel>();
		_spGoldIcon = Utils.GetGameObject(_lbTotalPrice.gameObject, "spIcon").GetComponent<UISprite>();
		

		this.JJButtonEvent("Buttons/btnMax", UIEffectSound.NONE);
		this.JJButtonEvent("Buttons/btnOk", UIEffectSound.NONE);

		GameObject goTemp = Utils.GetGameObject(obj, "Buttons/btnSub");
		UIEventListener.Get(goTemp).onPress = OnPressButton;
		goTemp = Utils.GetGameObject(obj, "Buttons/btnAdd");
		UIEventListener.Get(goTemp).onPress = OnPressButton;

		_goDimBtnSub = Utils.GetGameObject(obj, "Buttons/btnSub/spDim");
		_goDimBtnAdd = Utils.GetGameObject(obj, "Buttons/btnAdd/spDim");
		_goDimBtnMax = Utils.GetGameObject(obj, "Buttons/btnMax/spDim");
		_goDimBtnOk = Utils.GetGameObject(obj, "Buttons/btnOk/spDim");
	}

	public void show(ItemInfo info, System.Action<int, int> cb, System.Action cb2 = null)
	{
		// The popup is shown even when info is null or its table row is missing; in those cases
		// nothing is redrawn.
		base.show();
		if(info == null)
		{
			return;
		}

		_pItemInfo = info;
		// Each show starts the count at zero, so Sub and Ok begin dimmed.
		_iSellAmount = 0;
		_cb = cb;
		_cb2 = cb2;

		_pItemTbl = ItemTblMgr.PTR.Find(info.iTableID);
		if(_pItemTbl == null)
		{
			return;
		}

		// 초기화 하기.
		UpdateUI();
	}

	private void UpdateUI()
	{
		SetItemInfo();
		SetSellAmountPrice();
		SetDimButtons();
	}

	// 아이템 정보
	private void SetItemInfo()
	{
		if(_pItemTbl == null)
		{
			return;
		}

		_pItemSlot.SetOnlyIcon(_pItemTbl.srIcon, 1.0f, 0);

		string srItemName = null;
		StringMgr.PTR.GetItemStr(_pItemTbl.iString, out srItemName);
		_lbItemName.text = srItemName;
	}

	// 판매 수량.
	private void SetSellAmountPrice(bool isMax = false)
	{
		if(_pItemInfo == null || _pItemTbl == null)
		{
			return;
		}
		_iHavingAmount = _pItemInfo.iCount;

		// Max sets the count to everything owned; UpdateUI then redraws with the same value.
		if(isMax)
		{
			_iSellAmount = _iHavingAmount;
		}
		_lbSellAmount.text = string.Format("{0:0}/{1:0}", _iSellAmount, _iHavingAmount);

		// 총 가격.
		int iTotal = _pItemTbl.iinfo_sell_price * _iSellAmount;
		_lbTotalPrice.text = string.Format("{0:0}", iTotal);
		// The gold icon is moved after the text changes so it stays next to the right-anchored
		// price.
		Vector3 vPos = ObjectUtils.GetTextForwardPositionAnchorRight(_spGoldIcon, _lbTotalPrice);
		_spGoldIcon.transform.localPosition = vPos;
	}

	private void Update()
	{
		// Auto-repeat stops once the count reaches 0 or the owned amount, so holding Sub ends at 0
		// and holding Add at the maximum.
		if(_iHavingAmount <= _iSellAmount || _iSellAmount <= 0)
		{
			return;
		}

		if(_isPressed == false)
		{
			return;
		}

		// 최초 키 입력시.
		startMacroDelayTime += Time.deltaTime;
		// The press itself already stepped once; repeats begin only after startMacroDelay seconds
		// of holding.
		if(startMacroDelayTime < startMacroDelay)
		{
			return;
		}

		addCntDelayTime += Time.deltaTime;
		if(addCntDelayTime < addCntDelay)
		{
			return;
		}

		// Each repeat shortens the interval by addCntReduction, e.g. 0.05 then 0.04; once it falls
		// to addCntReduction or below it is set to fMinimumSpeed.
		addCntDelay = addCntDelay - addCntReduction;
		if(addCntDelay <= addCntReduction)
		{
			addCntDelay = fMinimumSpeed;
		}

		if(_eSelectAddSub == eAddSub.ADD)
		{
			_iSellAmount++;
			SoundSpeaker.Inst.Play("Sound/UI/sound_basic_button");
		}
		else
		{
			_iSellAmount--;
			SoundSpeaker.Inst.Play("Sound/UI/sound_basic_button");
		}
		UpdateUI();

		addCntDelayTime = 0;
	}

	protected override void JJClickEvent(GameObject ButtonObj, UIEffectSound sound)
	{
		SoundSpeaker.Inst.Play("Sound/UI/sound_basic_button");

		switch(ButtonObj.name)
		{
			case "btnMax":
			SetSellAmountPrice(true);
			UpdateUI();
			break;

			case "btnOk":
			SellItem();
			hide();
			break;
		}
	}

	private void OnPressButton(GameObject go, bool isPressed)
	{
		_isPressed = isPressed;

		// Release resets the start delay and the interval, so the next hold begins slowly again.
		if(isPressed == false)
		{
			startMacroDelayTime = 0f;
			addCntDelay = fMaxSpeed;
			return;
		}

		switch(go.name)
		{
			case "btnAdd":
			_eSelectAddSub = eAddSub.ADD;
			// A press steps once immediately and clamps to the owned range.
			++_iSellAmount;
			if(_iSellAmount > _iHavingAmount)
			{
				_iSellAmount = _iHavingAmount;
			}
			break;
			case "btnSub":
			_eSelectAddSub = eAddSub.SUB;
			--_iSellAmount;
			if(_iSellAmount < 0)
			{
				_iSellAmount = 0;
			}
			break;
		}

		UpdateUI();
	}

	private void SetDimButtons()
	{
		if(_iSellAmount <= 0)
		{
			ObjectUtils.SetActive(_goDimBtnAdd, false);
			ObjectUtils.SetActive(_goDimBtnSub, true);
			ObjectUtils.SetActive(_goDimBtnMax, false);
			ObjectUtils.SetActive(_goDimBtnOk, true);
		}
		else
		{
			ObjectUtils.SetActive(_goDimBtnAdd, false);
			ObjectUtils.SetActive(_goDimBtnSub, false);
			ObjectUtils.SetActive(_goDimBtnMax, false);
			ObjectUtils.SetActive(_goDimBtnOk, false);
		}

		// This check runs after the zero check, so when both hold, as with 0 of 0, Add and Max end
		// dimmed and Sub and Ok undimmed.
		if(_iSellAmount >= _iHavingAmount)
		{
			ObjectUtils.SetActive(_goDimBtnAdd, true);
			ObjectUtils.SetActive(_goDimBtnSub, false);
			ObjectUtils.SetActive(_goDimBtnMax, true);
			ObjectUtils.SetActive(_goDimBtnOk, false);
		}
	}

	private void SellItem ()
	{
		if(_pItemInfo == null)
		{
			return;
		}

		// Both callbacks are optional; the first receives the server id and the count, which may
		// be 0.
		if (_cb != null)
		{
			_cb(_pItemInfo.iServerId, _iSellAmount);
		}
		if(_cb2 != null)
		{
			_cb2();
		}
	}
}
