/*
 * Shows the player's farm defence deck for the map chosen in FarmLobbyPanel, and lets them fill
 * five mercenary slots and start the defence. The five slot server IDs live in
 * InfoMgr.PTR._pFarmUserInfo. The slot setters write to those fields, and the slots are drawn from
 * them. SetPanelSet reads the same fields, plus the acting flag, to pick a ButtonState, and
 * SetButton turns that state into visible buttons and overlays. Pressing the defence button sends
 * the IDs to the server. The reply replaces the stored farm record, starts the farm timer and
 * switches the panel to its in-progress look.
 */
using Epic;
using Nettention.Proud;
using UnityEngine;

public class FarmUserPanel : UIBase.MainPanel
{
    private UISprite _spMapBg;
    private UISprite _spFarmClassIcon;
    private UILabel _lbMapName;
    /// <summary>
    /// Obtained from FarmLobbyPanel each time the panel becomes top. SetButton toggles its game
    /// object, so it must be set before any SetPanelSet call.
    /// </summary>
    private FarmUserInfoWindow _farmUserInfoWindow;
    private GameObject _btnAtk;
    private GameObject _btnDef;
    private GameObject _goLockButton;
    private GameObject _goDimDeck;

    #region Defsence

    /// <summary>
    /// Index order is Front1, Front2, Middle1, Middle2, Back throughout this class. Each index also
    /// fixes the account level that unlocks its empty slot: 5, 10, 15, 20 and 25.
    /// </summary>
    private ItemSlot[] _arMercSlots = new ItemSlot[5];

    #endregion


    public FarmUserPanel()
    {
       
    }

    protected override void onCreate()
    {
        base.onCreate();

        _spMapBg = Utils.GetGameObject(obj, "Base/spBaseBg").GetComponent<UISprite>();
        _spFarmClassIcon = Utils.GetGameObject(obj, "spClassMark").GetComponent<UISprite>();
        _lbMapName = Utils.GetGameObject(obj, "lbMapName").GetComponent<UILabel>();
        _btnAtk = Utils.GetGameObject(obj, "Buttons/btnAtk");
        _btnDef = Utils.GetGameObject(obj, "Buttons/btnDef");
        _goLockButton = Utils.GetGameObject(obj, "spLockButton");
        _goDimDeck = Utils.GetGameObject(obj, "DimDeck");

        GameObject tempButtonListObject = Utils.GetGameObject(obj, "Buttons");
        // Every direct child of Buttons routes clicks to onJJSoundClick, which dispatches on the
        // child's name.
        foreach (Transform t in tempButtonListObject.transform)
        {
            UIEventListener.Get(t.gameObject).onJJClick = this.onJJSoundClick;
        }

        tempButtonListObject = Utils.GetGameObject(obj, "MercSlotList");
        int idx = 0;
        // Children map to slot indices in transform order, so the first child of MercSlotList
        // becomes slot 0, the next slot 1, and so on.
        foreach (Transform t in tempButtonListObject.transform)
        {
            this._arMercSlots[idx] = ItemSlot.GetObject(t, 0.8f);
            this._arMercSlots[idx].SetDepth(10);
            // onClickMercSlot switches on this name; idx 3 formats as MercSlot3.
            this._arMercSlots[idx].name = string.Format("MercSlot{0:0}", idx);
            UIEventListener.Get(this._arMercSlots[idx].gameObject).onJJClick = onClickMercSlot;

            idx++;
        }
    }

    public override void onAddStack(UIKey topPanel)
    {
        base.onAddStack(topPanel);
    }

    public override void onTopRegistered(UIKey topPanel)
    {
        base.onTopRegistered(topPanel);


        // The callback gives the window a way to hide the attack button whenever the window calls
        // it.
        _farmUserInfoWindow = FarmLobbyPanel.Inst.FarmUserInfoWindow(transform, () =>
        {
            ObjectUtils.SetActive(_btnAtk, false);
        });

        // Order matters here. The window must exist before SetPanelSet, because SetButton touches
        // its game object, and InitWindow runs after the deck has been drawn.
        SetMapBg();
        SetDiffenceDeck();
        _farmUserInfoWindow.InitWindow();
        SetPanelSet();

        //Farm Class정보
        int selectMapIdx = FarmLobbyPanel.Inst.SelectMapIdx;
        FarmMapDataTbl pFarmUserTbl = FarmMapDataTblMgr.PTR.Find(selectMapIdx);
        if (pFarmUserTbl != null)
        {
            _lbMapName.text = StringMgr.PTR.getFarmMapDataString(pFarmUserTbl.i_id);
        }

        // The class icon follows the stored farm level, not the selected map.
        _spFarmClassIcon.spriteName = FarmLobbyPanel.GetFarmClassSpriteName(InfoMgr.PTR._pFarmUserInfo._Level);
    }


    public override void onTopReleased(UIKey topPanel)
    {
        base.onTopReleased(topPanel);

        // Slots are cleared on release and rebuilt by SetDiffenceDeck on the next onTopRegistered.
        for (int i = 0; i < this._arMercSlots.Length; ++i)
        {
            this._arMercSlots[i].ClearAll();
        }

        if (_farmUserInfoWindow != null)
        {
            _farmUserInfoWindow.hide();
        }
    }


    public override bool onBackPressed()
    {
        // Back first closes an open class info popup and reports the press as handled, so the
        // panel itself stays open.
        if (FarmLobbyPanel.Inst.FarmClassInfoPopup != null && FarmLobbyPanel.Inst.FarmClassInfoPopup.IsActive())
        {
            FarmLobbyPanel.Inst.FarmClassInfoPopup.SwitchPanel(false);
            return true;
        }

        return base.onBackPressed();
    }


    #region MyRegion

    /// <summary>
    /// Each slot is drawn in one of three ways. An equipped mercenary is drawn as is. An empty slot
    /// below its unlock level is locked and has its collider turned off, so clicks never reach
    /// onClickMercSlot. An empty unlocked slot shows a plus icon. For example, at account level 12
    /// with no mercenaries, slots 0 and 1 show plus icons and slots 2 to 4 are locked at 15, 20 and
    /// 25.
    /// </summary>
    private void SetDiffenceDeck()
    {
        int accountLV = InfoMgr.PTR._kAccountInfo.iAccountLv;

        int ServerId = InfoMgr.PTR._pFarmUserInfo._MercServerIDFront1;
        // A server ID with no matching MercenaryInfo, such as 0 for an empty slot, falls through
        // to the empty-slot branch.
        MercenaryInfo info = InfoMgr.PTR.GetMercenaryInfo(ServerId);
        if (info != null)
        {
            this._arMercSlots[0].SetSlotMercenary(info);
        }
        else
        {
            if (accountLV < 5)
            {
                this._arMercSlots[0].SetSlotLock(5);
                this._arMercSlots[0].SetActiveBoxColider(false);
            }
            else
            {
                this._arMercSlots[0].SetOnlyIcon(ItemSlot.eSlotType.PLUS, 0.6f);
            }
        }

        ServerId = InfoMgr.PTR._pFarmUserInfo._MercServerIDFront2;
        info = InfoMgr.PTR.GetMercenaryInfo(ServerId);
        if (info != null)
        {
            this._arMercSlots[1].SetSlotMercenary(info);
        }
        else
        {
            if (accountLV < 10)
            {
                this._arMercSlots[1].SetSlotLock(10);
                this._arMercSlots[1].SetActiveBoxColider(false);
            }
            else
            {
                this._arMercSlots[1].SetOnlyIcon(ItemSlot.eSlotType.PLUS, 0.6f);
            }
        }

        ServerId = InfoMgr.PTR._pFarmUserInfo._MercServerIDMiddle1;
        info = InfoMgr.PTR.GetMercenaryInfo(ServerId);
        if (info != null)
        {
            this._arMercSlots[2].SetSlotMercenary(info);
        }
        else
        {
            if (accountLV < 15)
            {
                this._arMercSlots[2].SetSlotLock(15);
                this._arMercSlots[2].SetActiveBoxColider(false);
            }
            else
            {
                this._arMercSlots[2].SetOnlyIcon(ItemSlot.eSlotType.PLUS, 0.6f);
            }
        }

        ServerId = InfoMgr.PTR._pFarmUserInfo._MercServerIDMiddle2;
        info = InfoMgr.PTR.GetMercenaryInfo(ServerId);
        if (info != null)
        {
            this._arMercSlots[3].SetSlotMercenary(info);
        }
        else
        {
            if (accountLV < 20)
            {
                this._arMercSlots[3].SetSlotLock(20);
                this._arMercSlots[3].SetActiveBoxColider(false);
            }
            else
            {
                this._arMercSlots[3].SetOnlyIcon(ItemSlot.eSlotType.PLUS, 0.6f);
            }
        }

        ServerId = InfoMgr.PTR._pFarmUserInfo._MercServerIDBack;
        info = InfoMgr.PTR.GetMercenaryInfo(ServerId);
        if (info != null)
        {
            this._arMercSlots[4].SetSlotMercenary(info);
        }
        else
        {
            if (accountLV < 25)
            {
                this._arMercSlots[4].SetSlotLock(25);
                this._arMercSlots[4].SetActiveBoxColider(false);
            }
            else
            {
                this._arMercSlots[4].SetOnlyIcon(ItemSlot.eSlotType.PLUS, 0.6f);
            }
        }
    }


    private void SetMapBg()
    {
        // Only map indices 1 to 3 have a background; any other index leaves the sprite as it was.
        switch (FarmLobbyPanel.Inst.SelectMapIdx)
        {
            case 1:
                _spMapBg.spriteName = "bg_farm_theme_01";
                break;
            case 2:
                _spMapBg.spriteName = "bg_farm_theme_02";
                break;
            case 3:
                _spMapBg.spriteName = "bg_farm_theme_03";
                break;
        }
    }

    private void onClickMercSlot(GameObject btn, UIEffectSound sound)
    {
        onJJSoundPlay(sound);

        // Slot names come from onCreate. Only the first two slots advance the farm tutorial, and
        // each slot passes its own setter as the popup callback.
        switch (btn.name)
        {
            case "MercSlot0":
                if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.FARM)
                {
                    TutorialMgr.PTR.TutorialNextStep();
                }
                LobbyUIController.Inst.CbMercListPopup(SetMercSlot0, null, MercListPopup.SelectMercPopupType.FARM);
                break;
            case "MercSlot1":
                if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.FARM)
                {
                    TutorialMgr.PTR.TutorialNextStep();
                }
                LobbyUIController.Inst.CbMercListPopup(SetMercSlot1, null, MercListPopup.SelectMercPopupType.FARM);
                break;
            case "MercSlot2":
                LobbyUIController.Inst.CbMercListPopup(SetMercSlot2, null, MercListPopup.SelectMercPopupType.FARM);
                break;
            case "MercSlot3":
                LobbyUIController.Inst.CbMercListPopup(SetMercSlot3, null, MercListPopup.SelectMercPopupType.FARM);
                break;
            case "MercSlot4":
                LobbyUIController.Inst.CbMercListPopup(SetMercSlot4, null, MercListPopup.SelectMercPopupType.FARM);
                break;
            default:
                break;
        }
    }



    /// <summary>
    /// Callback from the mercenary list popup. If the chosen mercenary already sits in any slot,
    /// CheckRemoveMercenary empties that slot and this setter stops, so picking a placed mercenary
    /// removes it rather than moving it. Otherwise the slot is drawn, its ID is stored and the
    /// buttons are refreshed.
    /// </summary>
    private void SetMercSlot0(int serverId)
    {
        if(!CheckRemoveMercenary(serverId)) return;

        MercenaryInfo info = InfoMgr.PTR.GetMercenaryInfo(serverId);
        _arMercSlots[0].SetSlotMercenary(info);
        InfoMgr.PTR._pFarmUserInfo._MercServerIDFront1 = serverId;

        SetPanelSet();
    }

    /// <summary>
    /// Same remove-or-assign flow as SetMercSlot0, writing the Front2 field for slot 1.
    /// </summary>
    private void SetMercSlot1(int serverId)
    {
        if (!CheckRemoveMercenary(serverId)) return;

        MercenaryInfo info = InfoMgr.PTR.GetMercenaryInfo(serverId);
        _arMercSlots[1].SetSlotMercenary(info);
        InfoMgr.PTR._pFarmUserInfo._MercServerIDFront2 = serverId;

        SetPanelSet();
    }

    /// <summary>
    /// Same flow for slot 2, writing the Middle1 field.
    /// </summary>
    private void SetMercSlot2(int serverId)
    {
        if(!CheckRemoveMercenary(serverId)) return;

        MercenaryInfo info = InfoMgr.PTR.GetMercenaryInfo(serverId);
        _arMercSlots[2].SetSlotMercenary(info);
        InfoMgr.PTR._pFarmUserInfo._MercServerIDMiddle1 = serverId;

        SetPanelSet();
    }

    /// <summary>
    /// Same flow for slot 3, writing the Middle2 field.
    /// </summary>
    private void SetMercSlot3(int serverId)
    {
        if(!CheckRemoveMercenary(serverId)) return;

        MercenaryInfo info = InfoMgr.PTR.GetMercenaryInfo(serverId);
        _arMercSlots[3].SetSlotMercenary(info);
        InfoMgr.PTR._pFarmUserInfo._MercServerIDMiddle2 = serverId;

        SetPanelSet();
    }

    /// <summary>
    /// Same flow for slot 4, writing the Back field.
    /// </summary>
    private void SetMercSlot4(int serverId)
    {
        if(!CheckRemoveMercenary(serverId)) return;

        MercenaryInfo info = InfoMgr.PTR.GetMercenaryInfo(serverId);
        _arMercSlots[4].SetSlotMercenary(info);
        InfoMgr.PTR._pFarmUserInfo._MercServerIDBack = serverId;

        SetPanelSet();
    }

    /// <summary>
    /// Scans the slots in index order and clears the first one whose stored ID equals serverId,
    /// setting it to 0 and showing the plus icon. It returns true only when no slot holds the ID. A
    /// mercenary in slot 3 chosen again for slot 0 therefore just empties slot 3.
    /// </summary>
    private bool CheckRemoveMercenary(int serverId)
    {
        if (InfoMgr.PTR._pFarmUserInfo._MercServerIDFront1 == serverId)
        {
            InfoMgr.PTR._pFarmUserInfo._MercServerIDFront1 = 0;
            _arMercSlots[0].SetOnlyIcon(ItemSlot.eSlotType.PLUS, 0.6f);
            return false;
        }
        if (InfoMgr.PTR._pFarmUserInfo._MercServerIDFront2 == serverId)
        {
            InfoMgr.PTR._pFarmUserInfo._MercServerIDFront2 = 0;
            _arMercSlots[1].SetOnlyIcon(ItemSlot.eSlotType.PLUS, 0.6f);
            return false;
        }
        if (InfoMgr.PTR._pFarmUserInfo._MercServerIDMiddle1 == serverId)
        {
            InfoMgr.PTR._pFarmUserInfo._MercServerIDMiddle1 = 0;
            _arMercSlots[2].SetOnlyIcon(ItemSlot.eSlotType.PLUS, 0.6f);
            return false;
        }
        if (InfoMgr.PTR._pFarmUserInfo._MercServerIDMiddle2 == serverId)
        {
            InfoMgr.PTR._pFarmUserInfo._MercServerIDMiddle2 = 0;
            _arMercSlots[3].SetOnlyIcon(ItemSlot.eSlotType.PLUS, 0.6f);
            return false;
        }
        if (InfoMgr.PTR._pFarmUserInfo._MercServerIDBack == serverId)
        {
            InfoMgr.PTR._pFarmUserInfo._MercServerIDBack = 0;
            _arMercSlots[4].SetOnlyIcon(ItemSlot.eSlotType.PLUS, 0.6f);
            return false;
        }

        return true;
    }

    /// <summary>
    /// An active defence outranks deck contents. While acting, the panel shows progress; otherwise
    /// an all-empty deck gives NONE and any equipped slot gives READY.
    /// </summary>
    private void SetPanelSet()
    {
        if (InfoMgr.PTR._pFarmUserInfo._IsActing == (int) NetFarmRecordInfo.eIsActing.ACTING)
        {
            SetButton(ButtonState.PROGRASS);
        }
        else
        {
            if (InfoMgr.PTR._pFarmUserInfo._MercServerIDFront1 == 0 &&
                InfoMgr.PTR._pFarmUserInfo._MercServerIDFront2 == 0 &&
                InfoMgr.PTR._pFarmUserInfo._MercServerIDMiddle1 == 0 &&
                InfoMgr.PTR._pFarmUserInfo._MercServerIDMiddle2 == 0 &&
                InfoMgr.PTR._pFarmUserInfo._MercServerIDBack == 0)
            {
                SetButton(ButtonState.NONE);
            }
            else
            {
                SetButton(ButtonState.READY);
            }
        }
    }

    /// <summary>
    /// NONE shows the lock overlay and the defence button. READY shows the defence button without
    /// the overlay. PROGRASS swaps in the attack button, dims the deck and shows the info window.
    /// COMPLATE shows only the info window.
    /// </summary>
    private void SetButton(ButtonState type)
    {
        switch (type)
        {
            case ButtonState.NONE:
                ObjectUtils.SetActive(_goLockButton, true);
                ObjectUtils.SetActive(_btnDef, true);
                ObjectUtils.SetActive(_btnAtk, false);
                ObjectUtils.SetActive(_goDimDeck, false);
                ObjectUtils.SetActive(_farmUserInfoWindow.gameObject, false);
                break;
            case ButtonState.READY:
                ObjectUtils.SetActive(_goLockButton, false);
                ObjectUtils.SetActive(_btnDef, true);
                ObjectUtils.SetActive(_btnAtk, false);
                ObjectUtils.SetActive(_goDimDeck, false);
                ObjectUtils.SetActive(_farmUserInfoWindow.gameObject, false);
                break;
            case ButtonState.PROGRASS:
                ObjectUtils.SetActive(_btnDef, false);
                ObjectUtils.SetActive(_goLockButton, false);
                ObjectUtils.SetActive(_btnAtk, true);
                ObjectUtils.SetActive(_goDimDeck, true);
                ObjectUtils.SetActive(_farmUserInfoWindow.gameObject, true);
                break;
            case ButtonState.COMPLATE:
                ObjectUtils.SetActive(_btnDef, false);
                ObjectUtils.SetActive(_goLockButton, false);
                ObjectUtils.SetActive(_btnAtk, false);
                ObjectUtils.SetActive(_goDimDeck, false);
                ObjectUtils.SetActive(_farmUserInfoWindow.gameObject, true);
                break;
            default:
                break;
        }
    }

    #endregion


    public override void onJJSoundClick(GameObject go, UIEffectSound UISound)
    {
        base.onJJSoundClick(go, UISound);

        switch (go.name)
        {
            case "btnClassInfo":
                if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.FARM)
                {
                    TutorialMgr.PTR.TutorialNextStep();
                }
                FarmLobbyPanel.Inst.ShowFarmClassInfoPopup();
                break;
            case "btnTeamManage":
                if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.FARM)
                {
                    TutorialMgr.PTR.TutorialNextStep();
                }
                LobbyUIController.Inst.setUI(UIKey.Team, StackOption.HideBackStack);
                break;
            case "btnAtk":
                LobbyUIController.Inst.setUI(UIKey.FarmWorldmap, StackOption.HideBackStack);
                break;
            case "btnDef":
                if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.FARM)
                {
                    TutorialMgr.PTR.TutorialNextStep();
                }

                // An all-empty deck shows a message instead of sending a request.
                if (InfoMgr.PTR._pFarmUserInfo._MercServerIDFront1 == 0 &&
                    InfoMgr.PTR._pFarmUserInfo._MercServerIDFront2 == 0 &&
                    InfoMgr.PTR._pFarmUserInfo._MercServerIDMiddle1 == 0 &&
                    InfoMgr.PTR._pFarmUserInfo._MercServerIDMiddle2 == 0 &&
                    InfoMgr.PTR._pFarmUserInfo._MercServerIDBack == 0)
                {
                    LobbyUIController.Inst.showMsg("용병을 장착해주세요.", true);
                }
                else
                {
                    C2SStartFarmDefence();
                }
                break;
        }
    }

    #region FarmDefence

    /// <summary>
    /// Sends the selected map index and the five slot IDs in index order, with 0 for an empty slot.
    /// The loading screen stays up until cbStartFarmDefence hides it.
    /// </summary>
    private void C2SStartFarmDefence()
    {
        // 로딩 화면
        LobbyUIController.Inst.mLoading.show();

        int selectField = FarmLobbyPanel.Inst.SelectMapIdx;
        int mercServerID0 = InfoMgr.PTR._pFarmUserInfo._MercServerIDFront1;
        int mercServerID1 = InfoMgr.PTR._pFarmUserInfo._MercServerIDFront2;
        int mercServerID2 = InfoMgr.PTR._pFarmUserInfo._MercServerIDMiddle1;
        int mercServerID3 = InfoMgr.PTR._pFarmUserInfo._MercServerIDMiddle2;
        int mercServerID4 = InfoMgr.PTR._pFarmUserInfo._MercServerIDBack;

        NetworkMain.Instance.Farm_RequestFarmStart(selectField, mercServerID0, mercServerID1, mercServerID2,
            mercServerID3, mercServerID4, cbStartFarmDefence);
    }

    private void cbStartFarmDefence(int result, ByteArray packet)
    {
        // Hidden before the result check, so both the failure and the success paths remove it.
        LobbyUIController.Inst.mLoading.hide();

        Networks.Log("_CbItemNew result : " + result);

        if (result != (int) eSE_TYPE.eSE_OK)
        {
            // The result code's enum name serves as the localization key for the error text.
            string e = Localize.Get(((eSE_TYPE) result).ToString());
            LobbyUIController.Inst.showMsgWithBtn(e);
            return;
        }

        // 성공
        Nettention.Proud.Message msg = new Nettention.Proud.Message(packet);

        // 방어덱 셋한게 첨인지 체크
        if (InfoMgr.PTR._pFarmUserInfo._IsActing == (int) NetFarmRecordInfo.eIsActing.NO)
        {
            // The acting flag is read before the record is replaced below, because the server's
            // record overwrites it.
            FarmLobbyPanel.Inst._bFlagIsStartFarmNow = true;
        }

        NetFarmRecordInfo info;
        Epic.Marshaler.Read(msg, out info);
        // The whole stored farm record is replaced by the server's copy, including the five slot
        // IDs and the acting flag.
        InfoMgr.PTR._pFarmUserInfo = info;

        //Select 한 방어덱 지형
        //서버responce가 먼저 올 수 있으므로, 여기서 지형 세팅 (FarmLobbyPanel에서 호출)
        int recordDefMapID = info._MapID;
        // A map ID of 0 leaves the lobby's map table unchanged.
        if (recordDefMapID != 0)
        {
            FarmLobbyPanel.Inst._pFarmUserTbl = FarmMapDataTblMgr.PTR.Find(InfoMgr.PTR._pFarmUserInfo._MapID);
        }

        //타이머 세팅
        Timer.PTR._iFarmTimePrograss = info._CompleteRemainTime;
        // The remaining time seeds the farm timer, and the window's SetTime is registered with the
        // timer under the FARM type.
        Timer.PTR.Register(_farmUserInfoWindow.SetTime, Timer.TimerType.FARM);

        //UI 셋팅
        SetButton(ButtonState.PROGRASS);
        _farmUserInfoWindow.InitWindow();
    }

    #endregion


    /// <summary>
    /// SetPanelSet picks among NONE, READY and PROGRASS, and SetButton maps each state to a set of
    /// visible objects.
    /// </summary>
    public enum ButtonState
    {
        NONE,
        READY,
        PROGRASS,
        COMPLATE,
    }
}
