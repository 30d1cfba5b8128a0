/*
 * Hero screen that shows the team hero's name, level and 3D model, lets the player pick between
 * two hero cards, change the team-1 hero and buy a locked hero. onCreate caches the UI and
 * registers the two models under table ids 1 and 2 in _dicHeros. onTopRegistered and the card
 * clicks call _UpdateHero, which refreshes the name label, card locks and unlock texts before
 * passing the HeroInfo to the base class. btnSelect sends a team change answered by _CbChangeHero,
 * and the unlock popup's Ok sends a purchase answered by _CbHeroNew, which then fetches skills.
 * Dragging rotates whichever model _tfPivot points to.
 */
using System.Collections.Generic;
using UnityEngine;

public class HeroSelect : HeroPrint
{
    protected UILabel _lbNameLevel;

    /// <summary>
    /// Set in onTopRegistered and _CbChangeHero, and compared with _iNewHeroId before a change
    /// request is sent.
    /// </summary>
    protected int _iCurrentHeroId = 0;							// 이전 Hero아이디
    /// <summary>
    /// Server id of the hero last shown by _UpdateHero; btnSelect sends it as the new team hero.
    /// </summary>
    protected int _iNewHeroId;									// 바뀔 Hero아이디

    #region CharacterFeature; UI 부분에 연결

    private UIToggle _tgNoo;
    private UIToggle _tgCoon;
    private UIToggle _tgXiana;

    private GameObject _goLockNoo;
    private GameObject _goLockCoon;
    private UILabel _lbUnlockNoticeNoo;
    private UILabel _lbUnlockNoticeCoon;
    private UILabel _lbUnlockCostNoo;
    private UILabel _lbUnlockCostCoon;

    private GameObject _goUnlockDimBtnNoo;
    private GameObject _goUnlockDimBtnCoon;

    /// <summary>
    /// Model turned by onDragEvent; onCreate and the card clicks point it at the Noo or Coon model.
    /// </summary>
    private Transform _tfPivot;
    private Transform _tf3DModelNoo;
    private Transform _tf3DModelCoon;

    private UISprite _spDimBtnChange;
    private GameObject _goHeroUnlockPopup;
    private UILabel _lbHeroUnlockCost;

    /// <summary>
    /// Hero index chosen in ShowHeroUnlockPopup and sent by the popup's Ok; Cancel sets it back to
    /// 0.
    /// </summary>
    private int _iSelectedHeroIndex;

    #endregion     

    protected override void onCreate()
    {
        base.onCreate();

        _lbNameLevel = Utils.GetGameObject(gameObject, "lbNameLevel").GetComponent<UILabel>();

        _tfCamera = Utils.GetGameObject(gameObject, "Camera").GetComponent<Transform>();
        if (_tfCamera)
        {
            _tfCamera.gameObject.SetActive(false);

            // Register 3d model of Noo
            Transform tf = _tfCamera.FindChild("Noo");
            if (tf)
            {
                // Keys 1 and 2 are the hero table ids used by the card clicks and _HeroInfo.
                _dicHeros.Add(1, new T2(tf, null));
                tf.gameObject.SetActive(false);

                _tf3DModelNoo = tf;
            }

            // Register 3d model of Coon
            tf = _tfCamera.FindChild("Coon");
            if (tf)
            {
                _dicHeros.Add(2, new T2(tf, null));
                tf.gameObject.SetActive(false);

                _tf3DModelCoon = tf;
            }
        }

        // 캐릭터 피쳐 부분 찾아 놓기
        _tgNoo = Utils.GetGameObject(obj, "ScrollView/Grid/NooCard").GetComponent<UIToggle>();
        _tgCoon = Utils.GetGameObject(obj, "ScrollView/Grid/CoonCard").GetComponent<UIToggle>();
        _tgXiana = Utils.GetGameObject(obj, "ScrollView/Grid/UnkownCard").GetComponent<UIToggle>();

        _goLockNoo = Utils.GetGameObject(this.gameObject, "ScrollView/Grid/NooCard/Lock");
        _goLockCoon = Utils.GetGameObject(this.gameObject, "ScrollView/Grid/CoonCard/Lock");
        _lbUnlockNoticeNoo = Utils.GetGameObject(_goLockNoo, "lbNotice").GetComponent<UILabel>();
        _lbUnlockNoticeCoon = Utils.GetGameObject(_goLockCoon, "lbNotice").GetComponent<UILabel>();
        _lbUnlockCostNoo = Utils.GetGameObject(_goLockNoo, "btnBuy/lbCost").GetComponent<UILabel>();
        _lbUnlockCostCoon = Utils.GetGameObject(_goLockCoon, "btnBuy/lbCost").GetComponent<UILabel>();

        // Both lock panels hold a child named "btnBuy". Renaming them below lets the shared
        // OnClickBuyCharacter tell Noo's button from Coon's.
        GameObject _goBuyBtn = Utils.GetGameObject(_goLockNoo, "btnBuy");
        GameObject _goBuyBtn_1 = Utils.GetGameObject(_goLockCoon, "btnBuy");

        UIEventListener.Get(_goBuyBtn.gameObject).onClick = OnClickBuyCharacter;
        UIEventListener.Get(_goBuyBtn_1.gameObject).onClick = OnClickBuyCharacter;

        _goBuyBtn.name = "btnBuyNoo";
        _goBuyBtn_1.name = "btnBuyCoon";

        _goUnlockDimBtnNoo = Utils.GetGameObject(_goBuyBtn, "spDim");
        _goUnlockDimBtnCoon = Utils.GetGameObject(_goBuyBtn_1, "spDim");

        // 이전에 선택해둔 캐릭터 적용
        if (InfoMgr.PTR.PlayHero().iTableId == 1)
        {
            // Starts the drag pivot on the model of the hero being played. For a table id other
            // than 1 or 2 it stays unset until a card is tapped.
            _tfPivot = _tf3DModelNoo;
        }
        else if (InfoMgr.PTR.PlayHero().iTableId == 2)
        {
            _tfPivot = _tf3DModelCoon;
        }

        // Tabs 등록
        GameObject goButtons = Utils.GetGameObject(this.gameObject, "Tabs");
        // Every child of Tabs goes to onClickTabs, which switches on the child's name.
        foreach (Transform tfChild in goButtons.transform)
        {
            UIEventListener.Get(tfChild.gameObject).onClick = onClickTabs;
        }

        GameObject goAct;

        goAct = Utils.GetGameObject(this.gameObject, "btnSelect");
        UIEventListener.Get(goAct).onClick = this.onClickEvent;

        // card click event
        Transform tfGrid = Utils.GetGameObject(this.gameObject, "ScrollView/Grid").GetComponent<Transform>();
        // Every card, and btnSelect above, goes to onClickEvent, which switches on the object
        // name.
        foreach (Transform tfChild in tfGrid)
        {
            UIEventListener.Get(tfChild.gameObject).onClick = this.onClickEvent;
        }

        goAct = Utils.GetGameObject(this.gameObject, "ClipingCollider");
        // Drags on the clipping collider turn the current model; see onDragEvent.
        UIEventListener.Get(goAct).onDrag = this.onDragEvent;

        _spDimBtnChange = Utils.GetGameObject(obj, "btnSelect/spDim").GetComponent<UISprite>();

        _goHeroUnlockPopup = Utils.GetGameObject(obj, "HeroUnlockPopup");
        _lbHeroUnlockCost = Utils.GetGameObject(_goHeroUnlockPopup, "lbPrice").GetComponent<UILabel>();
        goAct = Utils.GetGameObject(_goHeroUnlockPopup, "Buttons/btnCancel");
        // The popup's Cancel and Ok share OnClickBuyCharacter with the two buy buttons; the names
        // btnCancel and btnOk select the popup branches.
        UIEventListener.Get(goAct).onClick = OnClickBuyCharacter;
        goAct = Utils.GetGameObject(_goHeroUnlockPopup, "Buttons/btnOk");
        UIEventListener.Get(goAct).onClick = OnClickBuyCharacter;
    }

    public override void onTopRegistered(UIKey topPanel)
    {
        base.onTopRegistered(topPanel);

        // The select button opens dimmed because the screen starts on the current team hero. A
        // card click undims it only for the other hero.
        ObjectUtils.SetActive(_spDimBtnChange.gameObject, true);

        _UpdateHero();

        // When the tutorial is in its hero group, opening this screen advances it one step;
        // onBackPressed does the same on leaving.
        if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.Hero)
        {
            TutorialMgr.PTR.TutorialNextStep();
        }

        // Team 1's hero is taken as the current one. If no HeroInfo is found, the earlier
        // _iCurrentHeroId is kept.
        int heroServerId = InfoMgr.PTR.GetTeamInfo(1).iHero;
        HeroInfo info = InfoMgr.PTR.GetHeroInfo(heroServerId);

        if (Utils.NullCheck (info))
        {
            return;
        }

        _iCurrentHeroId = info.iTableId;
    }

    public override bool onBackPressed()
    {
        if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.Hero)
        {
            TutorialMgr.PTR.TutorialNextStep();
        }

        return base.onBackPressed();
    }

    public override void onClickEvent(GameObject go)
    {
        switch (go.name)
        {
            case "NooCard":
                _UpdateHero(1);

                this._tfPivot = this._tf3DModelNoo;
                // Each card tap turns the chosen model to 180 degrees about the vertical axis,
                // which discards any drag rotation.
                this._tfPivot.localRotation = Quaternion.Euler(0.0f, 180.0f, 0.0f);

                // The dim stays on when the tapped hero is already the team hero, so only a
                // different hero can be selected.
                if (InfoMgr.PTR.GetTeamHeroInfo().iTableId == 1)
                {
                    ObjectUtils.SetActive(_spDimBtnChange.gameObject, true);
                }
                else
                {
                    ObjectUtils.SetActive(_spDimBtnChange.gameObject, false);
                }
                break;
            case "CoonCard":
                _UpdateHero(2);

                this._tfPivot = this._tf3DModelCoon;
                this._tfPivot.localRotation = Quaternion.Euler(0.0f, 180.0f, 0.0f);

                if (InfoMgr.PTR.GetTeamHeroInfo().iTableId == 2)
                {
                    ObjectUtils.SetActive(_spDimBtnChange.gameObject, true);
                }
                else
                {
                    ObjectUtils.SetActive(_spDimBtnChange.gameObject, false);
                }
                break;
            case "btnSelect":
                // No request is sent when the two ids are equal; the reply goes to _CbChangeHero.
                if (_iCurrentHeroId != _iNewHeroId)
                {
                    NetworkMain.Instance.BaseInfo_RequestTeamHeroChange(1, _iNewHeroId, _CbChangeHero);
                }
                break;
        }
    }

    void onClickTabs(GameObject btn)
    {
        switch (btn.name)
        {
            // tabHero does nothing, so tapping it leaves this screen in place. The other tabs
            // replace it using StackOption.HideBackStack.
            case "tabHero":
                break;
            case "tabMercenary":
                LobbyUIController.Inst.setUI(UIKey.Merc, StackOption.HideBackStack);
                break;
            case "tabTransformer":
                LobbyUIController.Inst.setUI(UIKey.TRANSFORMERMANAGE, StackOption.HideBackStack);
                break;
			case "tabTeam":
                LobbyUIController.Inst.setUI(UIKey.Team, StackOption.HideBackStack);
                break;
        }
    }

    // UI 갱신 부분
    protected void _UpdateHero()
    {
        // Refreshes from the team hero. With no team hero it returns before touching any label, so
        // nothing on screen changes.
        HeroInfo info = InfoMgr.PTR.GetTeamHeroInfo();
        if (info == null)
        {
            return;
        }

        // 이름과 레벨 정보 갱신
        _NameLv(info.iTableId, info.iLv);

        _iNewHeroId = info.iServerId;

        // 캐릭터 피쳐 부분 갱신
        SetStateCard(info);
        SetUnlockConditionAndCost();
        CheckAccountLevel();

        base._UpdateHero(info);
    }

    // UI 갱신 부분
    protected void _UpdateHero( int type)
    {
        // Unlike the parameterless overload, a null HeroInfo for an unowned hero does not stop the
        // call. The name label keeps its old text, SetStateCard does nothing, and the null still
        // reaches base._UpdateHero.
        HeroInfo info = _HeroInfo(type);
        if (info != null)
        {
            // 이름과 레벨 정보 갱신
            _NameLv(info.iTableId, info.iLv);

            _iNewHeroId = info.iServerId;
        }

        // 캐릭터 피쳐 부분 갱신
        SetStateCard(info);
        SetUnlockConditionAndCost();
        CheckAccountLevel();

        base._UpdateHero(info);
    }

    // UI 갱신 부분, TableId 갱신
    protected HeroInfo _HeroInfo(int type)
    {
        // Only types 1 and 2 are accepted, each mapping to the same table id; any other value
        // returns null at once. Otherwise it returns the first owned HeroInfo with that table id,
        // or null when none matches.
        int iTableId = 0;

        if (type == 1)
        {
            iTableId = 1;
        }

        else if (type == 2)
        {
            iTableId = 2;
        }

        else
        {
            return null;
        }

        foreach (HeroInfo info in InfoMgr.PTR.HeroInfos)
        {
            if (iTableId == info.iTableId)
            {
                return info;
            }
        }

        return null;
    }

    // UI 갱신 부분, Name and Level 갱신
    protected void _NameLv(int tblid, int lv)
    {
        string name, desc;
        // Fetches the hero's localized name from StringMgr; desc is not used.
        StringMgr.PTR.GetHeroStr(tblid, out name, out desc);

        if ( _lbNameLevel )
        {
            // The level fills {0} and the name is appended, so level 7 gives "LV.7 " followed by
            // the name.
            _lbNameLevel.text = string.Format("LV.{0} " + name, lv);
        }        
    }

    // 캐릭터 획득 상태별로 정보 갱신하기
    private void SetStateCard(HeroInfo info)
    {
        // For each owned hero with table id 1 or 2 it hides that card's lock panel, and turns on
        // the card's toggle when it is the hero passed in. Locks are only ever hidden here, never
        // shown.
        if (info == null) return;

        foreach (HeroInfo tmp_info in InfoMgr.PTR.HeroInfos)
        {
            switch (tmp_info.iTableId)
            {
                case 1:
                    _goLockNoo.SetActive(false);
                    if(info.iTableId == 1)
                    {
                        _tgNoo.value = true;
                    }
                    break;
                case 2:
                    _goLockCoon.SetActive(false);
                    if(info.iTableId == 2)
                    {
                        _tgCoon.value = true;                        
                    }
                    break;
            }           
        }
    }

    private void _CbChangeHero(int result, object objTeam)
    {
        Networks.Log("_CbChangeHero result : " + result);
        LobbyUIController.Inst.mLoading.hide();

        // 실패했을 경우
        if (result != (int)eSE_TYPE.eSE_OK)
        {
            // ResultCodeMsg 얻기
           string message = Networks.Msg.Get( ((eSE_TYPE)result).ToString());
            
            // 메시지 출력
            LobbyUIController.Inst.showMsgWithBtn(message);

            return;
        }

        // On success the reply is a TeamInfo stored through UpdateTeam. The new hero then becomes
        // current and the screen goes back one step.
        TeamInfo info = (TeamInfo)objTeam;

		// 1팀에 바뀐 hero적용
        InfoMgr.PTR.UpdateTeam(info);

        // UI 갱신
        _iCurrentHeroId = _iNewHeroId;

        // 팀 화면으로 돌아가기
        LobbyUIController.Inst.onBackPressed();
    }

    #region drag event

    private void onDragEvent(GameObject go, Vector2 vec)
    {
        // Horizontal drag turns the model about the vertical axis by that many degrees in the
        // opposite sense, while vertical drag is ignored. A delta of 30 multiplies in a -30 degree
        // turn.
        Quaternion _rotate = _tfPivot.localRotation;
        _rotate *= Quaternion.AngleAxis(-vec.x * 1f, Vector3.up);
        _tfPivot.localRotation = _rotate;
    }
    #endregion

    #region Check AccountLevel
    private void CheckAccountLevel()
    {
        int accountLv = InfoMgr.PTR._kAccountInfo.iAccountLv;
        // Level 10 is the unlock level both here and in SetUnlockConditionAndCost. An account at
        // level 9 keeps both buy buttons dimmed; level 10 or above clears them.
        int unlockLv = 10;

        if (unlockLv <= accountLv)
        {
            ObjectUtils.SetActive(_goUnlockDimBtnNoo, false);
            ObjectUtils.SetActive(_goUnlockDimBtnCoon, false);
        }
        else
        {
            ObjectUtils.SetActive(_goUnlockDimBtnNoo, true);
            ObjectUtils.SetActive(_goUnlockDimBtnCoon, true);
        }
    }

    private void SetUnlockConditionAndCost()
    {
        // Level 10 and price 100 are written into both lock panels; the localized notice is a
        // format string that receives the level as {0}.
        int unlockLv = 10;
        int unlockPrice = 100;

        string noticeContents = Localize.Get("txt_character_buy_condition");

        _lbUnlockNoticeNoo.text = string.Format(noticeContents, unlockLv);
        _lbUnlockNoticeCoon.text = string.Format(noticeContents, unlockLv);

        _lbUnlockCostNoo.text = string.Format("{0}",unlockPrice);
        _lbUnlockCostCoon.text = string.Format("{0}", unlockPrice);
    }

    #endregion

    private void OnClickBuyCharacter(GameObject go)
    {
        // Buy buttons open the popup for hero 1 or 2. Cancel closes it and clears the choice, and
        // Ok sends the purchase for the stored index.
        switch (go.name)
        {
            // Unlock Button
            case "btnBuyNoo":
                ShowHeroUnlockPopup(1);
                break;
            case "btnBuyCoon":
                ShowHeroUnlockPopup(2);
                break;

            // Popup Button
            case "btnCancel":
                ObjectUtils.SetActive(_goHeroUnlockPopup, false);
                _iSelectedHeroIndex = 0;
                break;
            case "btnOk":
                RequestUnlockHero(_iSelectedHeroIndex);
                break;
        }
    }

    private void ShowHeroUnlockPopup(int index)
    {
        if (_goHeroUnlockPopup == null)
        {
            return;
        }

        // Cash is checked against a price of 100 before the popup opens. With 99 cash the
        // not-enough message shows and no index is stored.
        int curCash = InfoMgr.PTR._kAccountInfo.iCash;
        int price = 100;

        // Check Cash
        if (curCash < price)
        {
            string message = Localize.Get("msg_not_enough_ruby");
            LobbyUIController.Inst.showMsgWithBtn(message);
            return;
        }

        _iSelectedHeroIndex = index;
        ObjectUtils.SetActive(_goHeroUnlockPopup, true);
        _lbHeroUnlockCost.text = "100";
    }

    private void RequestUnlockHero( int index)
    {
        // The loading indicator shown here is hidden first thing in _CbHeroNew.
        LobbyUIController.Inst.mLoading.show();
        NetworkMain.Instance.Character_RequestHeroNew(index, _CbHeroNew);
    }

    private void _CbHeroNew(int result, int RemainCash, object Packet)
    {
        Networks.Log("_CbLogin result : " + ((eSE_TYPE)result).ToString());
        LobbyUIController.Inst.mLoading.hide();

        // 실패했을 경우
        if (result != (int)eSE_TYPE.eSE_OK)
        {
            // ResultCodeMsg 얻기
            string message = Localize.Get(((eSE_TYPE)result).ToString());

            // 메시지 출력
            LobbyUIController.Inst.showMsgWithBtn(message);
            return;
        }
        
        // On success the reply gives the remaining cash and a full hero list, which replaces
        // InfoMgr's list before the screen refreshes, so the bought hero's card loses its lock.
        InfoMgr.PTR._kAccountInfo.iCash = RemainCash;
        InfoMgr.PTR.UpdateTopbar();

        InfoMgr.PTR._lsHeroInfos = (List<HeroInfo>)Packet;
        ObjectUtils.SetActive(_goHeroUnlockPopup, false);
        _UpdateHero();
        HeroInfo info = InfoMgr.PTR.GetHeroInfo(_iSelectedHeroIndex);
        if(info == null)
        {
            return;
        }

        string amountMsg = Localize.Get("txt_reward_mercenary_amount");
        // The reward text is formatted with an amount of 1 and shown with the new hero.
        amountMsg = string.Format(amountMsg, 1);

        LobbyUIController.Inst.DisplayRewardHero(info, amountMsg, null);

        // Skill data is fetched again after the purchase; cbCreateSkillData stores it and only
        // then shows the billing_ok message.
        NetworkMain.Instance.SkillGetlist(cbCreateSkillData);
    }

    // 스킬 정보 받기 완료
    void cbCreateSkillData(int result, object packet)
    {
        Networks.Log("CreateSkillData result : " + result);
        // 실패했을 경우
        if (result != (int)eSE_TYPE.eSE_OK)
        {
            // ResultCodeMsg 얻기
            string message = Localize.Get(((eSE_TYPE)result).ToString());

            // 메시지 출력
            LobbyUIController.Inst.showMsgWithBtn(message);

            return;
        }
        // On success the packet is a List<NetSkillData> that replaces InfoMgr's skill data as a
        // whole.
        List<NetSkillData> sd = (List<NetSkillData>)packet;
        // 정보 넘겨주기
        InfoMgr.PTR._lsSkillData = sd;
        
        string result_msg = Localize.Get("billing_ok");
        LobbyUIController.Inst.showMsgWithBtn(result_msg);
    }
}
