/*
 * Shows one mercenary with the player's stone count against the required amount and lets the
 * player choose how many super mahon items to spend, then sends the exchange request. show sets
 * the row, resets the chosen amount to 0, fills the fixed labels via SetMahonData and refreshes
 * the amount and dim overlays via UpdateUI. Holding add or sub repeats the step in Update after an
 * initial hold delay, and the gap between steps shrinks as the hold goes on. The server reply
 * updates the spent and received item counts in InfoMgr, then runs the caller's callback, shows
 * the reward and hides the popup.
 */
using UnityEngine;

public class MahonTradePopup : SyriLix.JJPopupBase
{
    /// <summary>
    /// Value addCntDelay returns to when a button is released.
    /// </summary>
    const float fMaxSpeed = 0.05f;
    /// <summary>
    /// Step delay assigned once addCntDelay falls to addCntReduction or below.
    /// </summary>
    const float fMinimumSpeed = 0.1f;
    
    // UI
    ItemSlot _pMercSlot;
    UILabel _lbMercName;
    UILabel _lbMahonAmount;
    UISprite _spMahonIcon;
    UILabel _lbSuperMahonAmount;

    [SerializeField]    MercenaryTbl _pTbl;     // Debug field    

    /// <summary>
    /// Player's current super mahon count, refreshed on every SetSuperMahonAmount call; it caps
    /// repeat stepping in Update and drives the dim state.
    /// </summary>
    int _iHavingSuperMahonAmount;
    /// <summary>
    /// Direction of the held button, read by Update on each repeat step.
    /// </summary>
    [SerializeField]    eAddSub _eSelectAddSub;
    /// <summary>
    /// Amount to spend, shown as the first number of the super mahon label and sent with the
    /// exchange request.
    /// </summary>
    int _iUseSuperMahonAmount;
    GameObject _goDimBtnAdd;
    GameObject _goDimBtnSub;
    GameObject _goDimBtnMax;
    GameObject _goDimBtnUse;
    /// <summary>
    /// True between the press and the release of add or sub.
    /// </summary>
    bool _isPressed;
    System.Action _cbUpdate;

    /// <summary>
    /// Seconds a button must be held before repeat stepping starts.
    /// </summary>
    float startMacroDelay = 0.5f;
    float startMacroDelayTime = 0f;

    /// <summary>
    /// Current seconds between repeat steps; it shrinks by addCntReduction after each step.
    /// </summary>
    float addCntDelay = 0.05f;
    float addCntDelayTime = 0f;
    float addCntReduction = 0.01f;

    enum eAddSub
    {
        ADD,
        SUB,
    }

    public override void JJInit()
    {
        base.JJInit();

        Transform pivot = Utils.GetGameObject(obj, "MercSlotPivot").transform;
        _pMercSlot = ItemSlot.GetObject(pivot, 0.6f);
        _pMercSlot.SetDepth(10);
        _pMercSlot.SetActiveBoxColider(false);

        _lbMercName = Utils.GetGameObject(obj, "lbName").GetComponent<UILabel>();
        _lbMahonAmount = Utils.GetGameObject(obj, "MahonAmount/lbAmount").GetComponent<UILabel>();
        _spMahonIcon = Utils.GetGameObject(_lbMahonAmount.gameObject, "spIcon").GetComponent<UISprite>();

        _lbSuperMahonAmount = Utils.GetGameObject(obj, "SuperMahon/lbAmount").GetComponent<UILabel>();

        GameObject btnAdd = Utils.GetGameObject(obj, "Buttons/btnAdd");
        // Add and sub use onPress rather than a click event so both press and release reach
        // OnPressButton, which starts and stops repeat stepping.
        UIEventListener.Get(btnAdd).onPress = OnPressButton;

        GameObject btnSub = Utils.GetGameObject(obj, "Buttons/btnSub");
        UIEventListener.Get(btnSub).onPress = OnPressButton;

        JJButtonEvent("Buttons/btnMax", UIEffectSound.NONE);
        JJButtonEvent("Buttons/btnUse", UIEffectSound.NONE);

        _goDimBtnAdd = Utils.GetGameObject(obj, "Buttons/btnAdd/spDim");
        _goDimBtnSub = Utils.GetGameObject(obj, "Buttons/btnSub/spDim");
        _goDimBtnMax = Utils.GetGameObject(obj, "Buttons/btnMax/spDim");
        _goDimBtnUse = Utils.GetGameObject(obj, "Buttons/btnUse/spDim");
    }

    public void show(MercenaryTbl tbl, System.Action cb)
    {
        base.show();
        // With a null row the popup is already shown and keeps whatever it displayed before.
        if (tbl == null) return;
        _pTbl = tbl;

        if (cb != null)
        {
            // A null callback keeps the one stored by an earlier show.
            _cbUpdate = cb;
        }

        // Reset on every show so an earlier choice does not carry over.
        _iUseSuperMahonAmount = 0;
        SetMahonData();
        UpdateUI();
    }

	// 승급 팝업 UI.
    void UpdateUI()
    {
        SetSuperMahonAmount();
        SetDimButtons();
    }

    void SetMahonData()
    {
        if (_pTbl == null) return;
        // Below grade 5 the slot shows the next stage and the required count is iinfo_need_mahon;
        // at grade 5 or above it shows this row and uses iInfoBuyMahonCnt.
        if (_pTbl.iinfo_grade < 5)
            _pMercSlot.SetSlotMercenary(_pTbl.iinfo_next_id);
        else
            _pMercSlot.SetSlotMercenary(_pTbl.i_id);

        string srName;
        string srDesc;
        StringMgr.PTR.GetMercenaryStr(_pTbl.i_id, out srName, out srDesc);

        _lbMercName.text = srName;

        int iMaxHave = 0;
        if (_pTbl.iinfo_grade < 5)
            iMaxHave = _pTbl.iinfo_need_mahon;
        else
            iMaxHave = _pTbl.iInfoBuyMahonCnt;

        ItemInfo item = InfoMgr.PTR.GetItemInfoFromItemId(_pTbl.iEvoStoneId);
        int iMaxCnt = 0;
        if (item != null) iMaxCnt = item.iCount;
        // E.g. owning 12 of the iEvoStoneId item with 30 required shows "12/30"; an unowned item
        // shows 0 owned.
        _lbMahonAmount.text = string.Format("{0:0}/{1:0}", iMaxCnt, iMaxHave);
        
        // 앵커를 재설정한 후에 마혼수 위치를 텍스트 길이에 맞춰서 재설정.
        Vector3 vPos = ObjectUtils.GetTextForwardPositionAnchorRight(_spMahonIcon, _lbMahonAmount);
        _spMahonIcon.transform.localPosition = vPos;
    }

    void SetSuperMahonAmount(bool isMaxAmount = false)
    {
        ItemInfo pItem = InfoMgr.PTR.GetItemInfoFromItemId(Const.ITEM_TABLE_ID_SUPER_MAHON);
        if (pItem != null)
        {
            _iHavingSuperMahonAmount = pItem.iCount;
            
        }
        else
        {
            _iHavingSuperMahonAmount = 0;
        }

        // Max sets the amount to spend to everything owned.
        if (isMaxAmount) _iUseSuperMahonAmount = _iHavingSuperMahonAmount;

        _lbSuperMahonAmount.text = string.Format("{0:0}/{1:0}", _iUseSuperMahonAmount, _iHavingSuperMahonAmount);
    }

    void Update()
    {
        // Repeat stepping runs only while the amount is above 0 and below the owned count and a
        // button is held.
        if (_iHavingSuperMahonAmount <= _iUseSuperMahonAmount) return;
        if (_iUseSuperMahonAmount <= 0) return;
        if (!_isPressed) return;

        startMacroDelayTime += Time.deltaTime;
        // No repeat steps until the button has been held for startMacroDelay seconds.
        if (startMacroDelayTime < startMacroDelay) return;
        
        addCntDelayTime += Time.deltaTime;

        if (addCntDelayTime < addCntDelay) return;
        // After each step the delay shrinks by addCntReduction, until it is at or below
        // addCntReduction and is then set to fMinimumSpeed.
        addCntDelay -= addCntReduction;
        if(addCntDelay <= addCntReduction) addCntDelay = fMinimumSpeed;
		
		// 승급 팝업에서 마혼석의 빠진 갯수.
        if (_eSelectAddSub == eAddSub.ADD) _iUseSuperMahonAmount++;
        else _iUseSuperMahonAmount--;

        UpdateUI();
        // Only the step timer resets here; the hold timer keeps its value, so steps continue for
        // as long as the button stays held.
        addCntDelayTime = 0f;
    }

    protected override void JJClickEvent(GameObject ButtonObj, UIEffectSound sound)
    {
        base.JJClickEvent(ButtonObj, sound);

        switch (ButtonObj.name)
        {
            case "btnMax":
                SetSuperMahonAmount(true);
                SetDimButtons();
                break;

            case "btnUse":
                RequestAllRoundMahonExchange();
                break;
        }
    }

    void OnPressButton(GameObject btn, bool isPressed)
    {
        _isPressed = isPressed;

        if (isPressed == false)
        {
            // On release the hold timer and step delay reset, so the next hold waits the full
            // initial delay again.
            startMacroDelayTime = 0f;
            addCntDelay = fMaxSpeed;
            return;
        }

        switch (btn.name)
        {
            case "btnAdd":
                {
                    if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.SoulStone) TutorialMgr.PTR.TutorialNextStep();

                    _eSelectAddSub = eAddSub.ADD;
                    // A press changes the amount once right away; Update adds the repeats while
                    // the button is held.
                    _iUseSuperMahonAmount++;
                }
                break;

            case "btnSub":
                _eSelectAddSub = eAddSub.SUB;
                _iUseSuperMahonAmount--;
                break;
        }

        UpdateUI();
    }

    void SetDimButtons()
    {
        // The first block sets the dims for an amount of 0 or below; the second check runs after
        // it and overrides it when the amount reaches the owned count.
        if (_iUseSuperMahonAmount <= 0)
        {
            ObjectUtils.SetActive(_goDimBtnAdd, false);
            ObjectUtils.SetActive(_goDimBtnSub, true);
            ObjectUtils.SetActive(_goDimBtnMax, false);
            ObjectUtils.SetActive(_goDimBtnUse, true);
        }
        else
        {
            ObjectUtils.SetActive(_goDimBtnAdd, false);
            ObjectUtils.SetActive(_goDimBtnSub, false);
            ObjectUtils.SetActive(_goDimBtnMax, false);
            ObjectUtils.SetActive(_goDimBtnUse, false);
        }

        if (_iUseSuperMahonAmount >= _iHavingSuperMahonAmount)
        {
            ObjectUtils.SetActive(_goDimBtnAdd, true);
            ObjectUtils.SetActive(_goDimBtnSub, false);
            ObjectUtils.SetActive(_goDimBtnMax, true);
            ObjectUtils.SetActive(_goDimBtnUse, false);
        }
    }

    void RequestAllRoundMahonExchange()
    {
        // No request is sent without a row or with nothing chosen.
        if (_pTbl == null || _iUseSuperMahonAmount <= 0) return;
        // The loading indicator stays up until the callback hides it.
        LobbyUIController.Inst.mLoading.show();
        NetworkMain.Instance.Exshop_RequestAllRoundMahonExchange(_pTbl.iEvoStoneId, _iUseSuperMahonAmount, CbRequestAllRoundMahonExchange);
    }


    void CbRequestAllRoundMahonExchange(int Result, Nettention.Proud.ByteArray packet)
    {
        Networks.Log("CbRequestAllRoundMahonExchange result : " + Result);
        LobbyUIController.Inst.mLoading.hide();
        if (Result != 0)
        {
            // The nonzero result is cast to eSE_TYPE, and that name is used as the localization
            // key for the error message.
            string pRet_ment = Localize.Get(((eSE_TYPE)Result).ToString());
            LobbyUIController.Inst.showMsgWithBtn(pRet_ment, null);
            return;
        }

        Nettention.Proud.Message message = new Nettention.Proud.Message(packet);

        int iServerId = 0;
        int iHaveCount = 0;
        ItemInfo pInfo;

        // Reply layout: server id and remaining count of the spent item, then the received
        // ItemInfo, so the reads must stay in this order.
        Nettention.Proud.Marshaler.Read(message, out iServerId);
        Nettention.Proud.Marshaler.Read(message, out iHaveCount);

        ItemInfo pTempInfo = InfoMgr.PTR.GetItemInfoFromServerId(iServerId);
        if (pTempInfo != null) pTempInfo.iCount = iHaveCount;
        // The spent item is removed from the inventory when none remain.
        if (iHaveCount <= 0) InfoMgr.PTR.RemoveItemInfoFromServerId(iServerId);

        Epic.Marshaler.Read(message, out pInfo);
        int iCnt = pInfo.iCount;
        ItemInfo pTInfo = InfoMgr.PTR.GetItemInfoFromServerId(pInfo.iServerId);
        if (pTInfo != null)
        {
            // iCnt becomes the gain, e.g. 4 held and 9 reported shows 5; an item not held before
            // counts in full.
            iCnt = pInfo.iCount - pTInfo.iCount;
            pTInfo.iCount = pInfo.iCount;

            InfoMgr.PTR.AddNewItemInfo(pTInfo);
        }
        else
        {
            InfoMgr.PTR.AddItemInfo(pInfo);
            InfoMgr.PTR.AddNewItemInfo(pInfo);
        }

        // The callback runs after InfoMgr is updated, so the caller refreshes with the new counts.
        if (_cbUpdate != null) _cbUpdate();
        LobbyUIController.Inst.DisplayRewardItem(pInfo.iTableID, iCnt);
        hide();
    }
}
