/*
 * Runs the result screen after an infinity dungeon clear. show makes the panel visible, optionally
 * vibrates, and asks the server to settle the clear. The reply handler reads the packet in a fixed
 * order, writes gold and new items into InfoMgr, queues an account level-up popup when flagged,
 * fills the reward slot, and puts the team's hero and mercenary info into the slots. ShowAnim then
 * reveals the sections on a timer and waits while the level-up popup is open. Only after that does
 * it pass the server's post-clear hero and mercenary info to ExpCalculator. The OK button returns
 * to the lobby.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Nettention.Proud;
using Epic;

public class InfinityClearPanel : BaseBehaviour
{
    //----------------------------------------------
    // # UI #
    //----------------------------------------------
    GameObject _goFirstBase = null;
    GameObject _goBaseBg = null;
    GameObject _goFadeBg = null;
    GameObject _goClearTxt = null;
    GameObject _goButtons = null;

    private GameObject _goUserLvPanel = null;
    private GameObject _goAccountExp = null;
    private UILabel _lbAccountLevel;
    private UILabel _lbAccountExp;

    private GameObject _goCharacterExp = null;
    private CharacterSlot _pHeroIcon;
    /// <summary>
    /// Five display slots: indices 0 and 1 show the two mercenaries, and 2 to 4 show the three team
    /// buffs, each buff placed at its own index plus two.
    /// </summary>
    private CharacterSlot[] _arrMercIcons = new CharacterSlot[5];

    private GameObject _goReward = null;
    UIGrid _gdSlots = null;
    ItemSlot _pRewardItems = null;

    //----------------------------------------------
    // # Data #
    //----------------------------------------------
    TeamInfo _pTeamInfo = null;

    HeroInfo _pHeroInfo = null;
    /// <summary>
    /// Filled by SetInfoData from InfoMgr. A null entry means the id had no matching info, and that
    /// slot is skipped everywhere.
    /// </summary>
    MercenaryInfo[] _arrMercInfos = new MercenaryInfo[2];
    MercenaryInfo[] _arrBuffInfos = new MercenaryInfo[3];

    /// <summary>
    /// Post-clear data from the server reply, compared against the InfoMgr snapshots in
    /// UpdateHeroInfo and UpdateMercenaryInfo.
    /// </summary>
    HeroInfo _pCurrHeroInfo = null;
    List<MercenaryInfo> _lsCurrMercInfo = null;

    /// <summary>
    /// True from the moment the level-up popup is created until its close callback runs. ShowAnim
    /// waits on it before showing character exp.
    /// </summary>
    bool _isUseLvUp = false;

    static Dictionary<string, int> aho;

    protected override void onCreate()
    {
        base.onCreate();

        _goFirstBase = Utils.GetGameObject(obj, "FirstBase");
        _goBaseBg = Utils.GetGameObject(obj, "Base");
        _goFadeBg = Utils.GetGameObject(obj, "Base/SpBase");
        _goClearTxt = Utils.GetGameObject(obj, "Base/spBgClear");

        _goAccountExp = Utils.GetGameObject(obj, "AccountExp");
        _lbAccountLevel = Utils.GetGameObject(_goAccountExp, "lbLevel").GetComponent<UILabel>();
        _lbAccountExp = Utils.GetGameObject(_goAccountExp, "lbExp").GetComponent<UILabel>();

        _goCharacterExp = Utils.GetGameObject(obj, "CharacterExp");
        GameObject goSlot = Utils.GetGameObject(_goCharacterExp, "Slots/Hero");
        _pHeroIcon = new CharacterSlot(goSlot);
        goSlot = Utils.GetGameObject(_goCharacterExp, "Slots/Merc1");
        _arrMercIcons[0] = new CharacterSlot(goSlot);
        goSlot = Utils.GetGameObject(_goCharacterExp, "Slots/Merc2");
        _arrMercIcons[1] = new CharacterSlot(goSlot);
        goSlot = Utils.GetGameObject(_goCharacterExp, "Slots/Merc3");
        _arrMercIcons[2] = new CharacterSlot(goSlot);
        goSlot = Utils.GetGameObject(_goCharacterExp, "Slots/Merc4");
        _arrMercIcons[3] = new CharacterSlot(goSlot);
        goSlot = Utils.GetGameObject(_goCharacterExp, "Slots/Merc5");
        _arrMercIcons[4] = new CharacterSlot(goSlot);

        _goReward = Utils.GetGameObject(obj, "Reward");
        _gdSlots = Utils.GetGameObject(_goReward, "Slots").GetComponent<UIGrid>();
        // A single reward slot; SetReward fills it with the first entry of the server's list.
        _pRewardItems = ItemSlot.GetObject(_gdSlots.transform, 0.4f);
        _pRewardItems.SetOnlyIcon(ItemSlot.eSlotType.EMPTY, 0.6f);

        _goButtons = Utils.GetGameObject(obj, "Buttons");

        // Every child of Buttons is routed to onClickEvent, which acts only on the one named
        // btnOk.
        foreach (Transform child in _goButtons.transform)
        {
            UIEventListener.Get(child.gameObject).onClick = onClickEvent;
        }
    }

    #region Interface
    public void show() 
    {
        if (obj.activeSelf == false) 
        {
            obj.SetActive(true);
        }

        if(OptionMgr.PTR._bActiveVibration) Handheld.Vibrate();

        // Content and the reveal animation come only from the reply handler of this request.
        RequestInfinityClear();
    }
    #endregion

    #region Loacl Functions
    private void SetAccountExp(int level, int exp)
    {
        _lbAccountLevel.text = string.Format("LV.{0}", level);
        _lbAccountExp.text = string.Format("EXP+{0}", exp);
    }

    /// <summary>
    /// Takes the current infinity team's hero, mercenaries and buffs from InfoMgr as they stand at
    /// that point; UpdateHeroInfo and UpdateMercenaryInfo later treat these as the earlier state.
    /// The mercenary list is indexed at 0 and 1 and the buff list at 0 to 2, so those lists need at
    /// least two and three entries.
    /// </summary>
    private void SetInfoData()
    {
        // 팀 정보
        _pTeamInfo = InfoMgr.PTR.GetInfinityTeamInfo();
        // Without a team every snapshot stays null, and the character slots keep their empty
        // icons.
        if (_pTeamInfo == null)
            return;

        // 영웅 정보
        _pHeroInfo = InfoMgr.PTR.GetHeroInfo(_pTeamInfo.iHero);

        // 용병 및 보조 정보
        List<int> lsMercs = InfoMgr.PTR.GetInfinityTeamInfo().lsMercenary;
        MercenaryInfo kMercInfo = InfoMgr.PTR.GetMercenaryInfo(lsMercs[0]);
        if (kMercInfo != null)
            _arrMercInfos[0] = kMercInfo;
        kMercInfo = InfoMgr.PTR.GetMercenaryInfo(lsMercs[1]);
        if (kMercInfo != null)
            _arrMercInfos[1] = kMercInfo;

        // 보조 정보
        List<int> lsBuffs = InfoMgr.PTR.GetInfinityTeamInfo().lsTeamBuff;
        kMercInfo = InfoMgr.PTR.GetMercenaryInfo(lsBuffs[0]);
        if (kMercInfo != null)
            _arrBuffInfos[0] = kMercInfo;
        kMercInfo = InfoMgr.PTR.GetMercenaryInfo(lsBuffs[1]);
        if (kMercInfo != null)
            _arrBuffInfos[1] = kMercInfo;
        kMercInfo = InfoMgr.PTR.GetMercenaryInfo(lsBuffs[2]);
        if (kMercInfo != null)
            _arrBuffInfos[2] = kMercInfo;
    }

    private void SetTeamIconAndExp()
    {
        // Every exp gain shown comes from the reward row for the current infinity level. Without
        // that row the character slots are left unfilled.
        InfinityRewardTbl kInfinityRewardTbl = InfinityRewardTblMgr.PTR.Find((int)InfinityStageMgr._iCurrentLv);
        if (kInfinityRewardTbl == null)
            return;

        // Hero
        if (_pHeroInfo != null)
        {
            _pHeroIcon.pItemSlot.SetSlotHero(_pHeroInfo);
            ObjectUtils.SetActive(_pHeroIcon.lbExpBar, true);
            var kHeroExpTbl = ExpTblMgr.PTR.Find((int)_pHeroInfo.iLv);
            int iHeroMaxExp = kHeroExpTbl.ihero_exp;
            int iHeroCurExp = _pHeroInfo.iExp;
            _pHeroIcon.lbExpBar.text = string.Format("{0:0}/{1:0}", iHeroCurExp, iHeroMaxExp);
            // Fraction of the level filled: 30 of 120 exp gives 0.25.
            _pHeroIcon.slExpBar.value = (float)(iHeroCurExp) / (float)(iHeroMaxExp);
            ObjectUtils.SetActive(_pHeroIcon.slExpBar, true);
            _pHeroIcon.lbExp.text = string.Format("EXP+{0}", kInfinityRewardTbl.iRewardExp1);
            ObjectUtils.SetActive(_pHeroIcon.lbExp, true);
        }

        // Mercenary & Buffer
        for (int i = 0; i < _arrMercInfos.Length; ++i)
        {
            MercenaryInfo kMercInfo = _arrMercInfos[i];
            if (kMercInfo == null)
                continue;

            MercenaryTbl kMercTbl = MercenaryTblMgr.PTR.Find(kMercInfo.iTableId);
            if (kMercTbl == null)
                continue;

            _arrMercIcons[i].pItemSlot.SetSlotMercenary(kMercInfo);
            ObjectUtils.SetActive(_arrMercIcons[i].lbExpBar, true);
            ObjectUtils.SetActive(_arrMercIcons[i].slExpBar, true);
            ObjectUtils.SetActive(_arrMercIcons[i].lbExp, true);

            int iGrade = kMercTbl.iinfo_grade;
            // Max exp is looked up by grade for the next level. A result of zero or less is
            // treated as the level cap and shown as MAX.
            int iLv = kMercInfo.iLv + 1;
            int iMercMaxExp = ExpMercenaryTblMgr.PTR.GetMaxExpValue(iGrade, iLv);
            int iMercCurExp = 0;
            if (iMercMaxExp <= 0)
            {
                _arrMercIcons[i].lbExpBar.text = string.Format("MAX");
                _arrMercIcons[i].slExpBar.value = 0f;
                _arrMercIcons[i].lbExp.text = string.Format("EXP+0");
            }
            else
            {
                iMercCurExp = kMercInfo.iExp;
                _arrMercIcons[i].lbExpBar.text = string.Format("{0:0}/{1:0}", iMercCurExp, iMercMaxExp);
                _arrMercIcons[i].slExpBar.value = 0f;
                _arrMercIcons[i].lbExp.text = string.Format("EXP+{0:0}", kInfinityRewardTbl.iRewardExp1);
            }

            if (!_arrMercIcons[i].slExpBar.gameObject.activeSelf)
                _arrMercIcons[i].slExpBar.gameObject.SetActive(true);

            // Overwrites the value set in either branch above: 0 at the cap, otherwise current exp
            // over max exp.
            _arrMercIcons[i].slExpBar.value = iMercMaxExp > 0 ? (float)(iMercCurExp) / (float)(iMercMaxExp) : 0f;
            
            // The gain text is decided again by the table's level cap. It replaces what the
            // branches above wrote whenever the mercenary is below iMaxLevel.
            if (kMercTbl.iMaxLevel > _arrMercInfos[i].iLv)
            {
                if (!_arrMercIcons[i].lbExp.gameObject.activeSelf)
                    _arrMercIcons[i].lbExp.gameObject.SetActive(true);

                _arrMercIcons[i].lbExp.text = string.Format("EXP+{0}", kInfinityRewardTbl.iRewardExp1);
            }
        }

        // Uses the same display as the mercenary loop but without the second level-cap check. Buff
        // i goes in slot i + 2, so buffs 0 to 2 use slots 2 to 4.
        for (int i = 0; i < _arrBuffInfos.Length; ++i)
        {
            MercenaryInfo kMercInfo = _arrBuffInfos[i];
            if (kMercInfo == null)
                continue;

            MercenaryTbl kMercTbl = MercenaryTblMgr.PTR.Find(kMercInfo.iTableId);
            if (kMercTbl == null)
                continue;

            int iTmpLocation = i + 2;   // + 2는 비워두어 보기 좋으라고 넣어둔것 뿐이다.

            _arrMercIcons[iTmpLocation].pItemSlot.SetSlotMercenary(kMercInfo);
            ObjectUtils.SetActive(_arrMercIcons[iTmpLocation].lbExpBar, true);
            ObjectUtils.SetActive(_arrMercIcons[iTmpLocation].slExpBar, true);
            ObjectUtils.SetActive(_arrMercIcons[iTmpLocation].lbExp, true);

            int iGrade = kMercTbl.iinfo_grade;
            int iLv = kMercInfo.iLv + 1;
            int iMercMaxExp = ExpMercenaryTblMgr.PTR.GetMaxExpValue(iGrade, iLv);
            int iMercCurExp = 0;
            if (iMercMaxExp <= 0)
            {
                _arrMercIcons[iTmpLocation].lbExpBar.text = string.Format("MAX");
                _arrMercIcons[iTmpLocation].slExpBar.value = 0f;
                _arrMercIcons[iTmpLocation].lbExp.text = string.Format("EXP+0");
            }
            else
            {
                iMercCurExp = kMercInfo.iExp;
                _arrMercIcons[iTmpLocation].lbExpBar.text = string.Format("{0:0}/{1:0}", iMercCurExp, iMercMaxExp);
                _arrMercIcons[iTmpLocation].slExpBar.value = (float)iMercCurExp / (float)(iMercMaxExp);
                _arrMercIcons[iTmpLocation].lbExp.text = string.Format("EXP+{0}", kInfinityRewardTbl.iRewardExp1);
            }
        }
    }

    /// <summary>
    /// Sets up the hero bar to move from the InfoMgr snapshot to the server's post-clear info. It
    /// then copies the snapshot's level and exp into InfoMgr's team hero.
    /// </summary>
    private void UpdateHeroInfo(HeroInfo currHeroInfo)
    {
        if (currHeroInfo == null || _pHeroInfo == null)
            return;

        // LEVEL UP이 발생했는데 이전 레벨과 다르면, 이전 레벨 기준으로 능력치 재계산 해야 함.
        // Player가 Level Data가 변경된 후 처음 Repport 받으면 StageMgr는 LEVEL UP이 아니라 판단하여 계산하지 않음.
        if (_pHeroInfo.iLv != currHeroInfo.iLv)
        {
            // Level UP 했으므로 Hero 모든 능력치 재계산(이전 Lv 기준으로 계산할 것. 그래야 이번 LEVEL UP Anim 재생 가능)
            _pHeroInfo.CalculateStats();
        }

        // The slot's slider and labels are passed by ref along with the old and new info. The
        // snapshot's level and exp, as they stand after this call, are then written to InfoMgr.
        ExpCalculator.Inst.CalcHeroExpBar(_pHeroInfo, currHeroInfo, ref _pHeroIcon.slExpBar, ref _pHeroIcon.lbExpBar, ref _pHeroIcon.lbLevel);

        // 너무 여기저기서 InfoMgn Update해서 너무 말리네.
        InfoMgr.PTR.GetTeamHeroInfo().iLv = _pHeroInfo.iLv;
        InfoMgr.PTR.GetTeamHeroInfo().iExp = _pHeroInfo.iExp;
    }

    /// <summary>
    /// Matches each snapshot to the server list by iServerId, and a snapshot with no match keeps
    /// the text from SetTeamIconAndExp. Mercenaries at their table cap only get MAX and the cap
    /// level. A missing table entry returns from the whole method, so later slots, including all
    /// buffs, are not updated.
    /// </summary>
    private void UpdateMercenaryInfo(List<MercenaryInfo> vecCurrMercInfos)
    {
        for (int i = 0; i < _arrMercInfos.Length; ++i)
        {
            if (_arrMercInfos[i] == null)
                continue;

            MercenaryTbl kMercenaryTbl = MercenaryTblMgr.PTR.Find(_arrMercInfos[i].iTableId);
            if (kMercenaryTbl == null)
                return;

            // 용병이 MaxLevel에 도달했는지 체크
            if (kMercenaryTbl.iMaxLevel == _arrMercInfos[i].iLv)
            {
                _arrMercIcons[i].lbExpBar.text = "MAX";
                _arrMercIcons[i].lbLevel.text = string.Format("LV.{0}", kMercenaryTbl.iMaxLevel);
            }
            else
            {
                for (int j = 0; j < vecCurrMercInfos.Count; ++j)
                {
                    if (_arrMercInfos[i].iServerId != vecCurrMercInfos[j].iServerId)
                        continue;

                    // LEVEL UP이 발생했는데 이전 레벨과 다르면, 이전 레벨 기준으로 능력치 재계산 해야 함.
                    // Player가 Level Data가 변경된 후 처음 Repport 받으면 StageMgr는 LEVEL UP이 아니라 판단하여 계산하지 않음.
                    if (_arrMercInfos[i].iLv != vecCurrMercInfos[j].iLv)
                    {
                        // Level UP 했으므로 Hero 모든 능력치 재계산(이전 Lv 기준으로 계산할 것. 그래야 이번 LEVEL UP Anim 재생 가능)
                        _arrMercInfos[i].CalculateStats();
                    }

                    ExpCalculator.Inst.CalcMercExpBar(_arrMercInfos[i], vecCurrMercInfos[j],
                        ref _arrMercIcons[i].slExpBar, ref _arrMercIcons[i].lbExpBar, ref _arrMercIcons[i].lbLevel);
                }
            }
        }

        for (int i = 0; i < _arrBuffInfos.Length; ++i)
        {
            if (_arrBuffInfos[i] == null)
                continue;

            MercenaryTbl kMercenaryTbl = MercenaryTblMgr.PTR.Find(_arrBuffInfos[i].iTableId);
            if (kMercenaryTbl == null)
                return;

            // 용병이 MaxLevel에 도달했는지 체크
            if (kMercenaryTbl.iMaxLevel == _arrBuffInfos[i].iLv)
            {
                int iLocation = i + 2;  // + 2는 비워두어 보기 좋으라고 넣어둔것 뿐이다.
                _arrMercIcons[iLocation].lbExpBar.text = "MAX";
                _arrMercIcons[iLocation].lbLevel.text = string.Format("LV.{0}", kMercenaryTbl.iMaxLevel);
            }
            else
            {
                for (int j = 0; j < vecCurrMercInfos.Count; ++j)
                {
                    if (_arrBuffInfos[i].iServerId != vecCurrMercInfos[j].iServerId)
                        continue;

                    // LEVEL UP이 발생했는데 이전 레벨과 다르면, 이전 레벨 기준으로 능력치 재계산 해야 함.
                    // Player가 Level Data가 변경된 후 처음 Repport 받으면 StageMgr는 LEVEL UP이 아니라 판단하여 계산하지 않음.
                    if (_arrBuffInfos[i].iLv != vecCurrMercInfos[j].iLv)
                    {
                        // Level UP 했으므로 Hero 모든 능력치 재계산(이전 Lv 기준으로 계산할 것. 그래야 이번 LEVEL UP Anim 재생 가능)
                        _arrBuffInfos[i].CalculateStats();
                    }

                    int iLocation = i + 2;
                    ExpCalculator.Inst.CalcMercExpBar(_arrBuffInfos[i], vecCurrMercInfos[j],
                        ref _arrMercIcons[iLocation].slExpBar, ref _arrMercIcons[iLocation].lbExpBar, ref _arrMercIcons[iLocation].lbLevel);
                }
            }
        }
    }
    #endregion

    //----------------------------------------------
    // # Request Server Data #
    //----------------------------------------------
    private void RequestInfinityClear()
    {
        // 서버 통신 해서 처리 해야 함.
        InfinityStageMgr.PTR._mGui.mLoading.show();
        // The loading indicator shown here is hidden by the reply handler on both success and
        // error.
        NetworkMain.Instance.Stage_RequestInfinityPlayClear(InfinityStageMgr._iCurrentLv, RequestInfinityPlayClear);
    }

    private void RequestInfinityPlayClear(int result, ByteArray packet)
    {
        InfinityStageMgr.PTR._mGui.mLoading.hide();
        Networks.Log("RequestInfinityPlayClear result : " + result);
        // On error nothing is filled in and ShowAnim never starts.
        if (result != (int)eSE_TYPE.eSE_OK)
        {
            string msg = Localize.Get(((eSE_TYPE)result).ToString());
            LobbyUIController.Inst.showMsgWithBtn(msg, null);
            return;
        }

        // 서버 데이터 정리.
        Nettention.Proud.Message message = new Nettention.Proud.Message(packet);
        // The packet order is: level, exp, gold, item list, hero info, mercenary list, level-up
        // flag, and then an item id and amount only when the flag is set. Reads must follow that
        // order. The first value is used as the account level for UpdateAccountLevelExp and
        // SetAccountExp.
        int iClearedLevel;
        Nettention.Proud.Marshaler.Read(message, out iClearedLevel);
        int iReceivedExp;
        Nettention.Proud.Marshaler.Read(message, out iReceivedExp);
        int iGold;
        Nettention.Proud.Marshaler.Read(message, out iGold);
        // The value read replaces the account's gold rather than being added to it.
        InfoMgr.PTR._kAccountInfo.iGold = iGold;

        // 보상 정보 Update
        List<ItemInfo> lsItems;
        Epic.Marshaler.Read(message, out lsItems);
        
        for (int i = 0; i < lsItems.Count; ++i)
        {
            // 처리 하지 말아라!(골드, 경험치, 보석)
            bool bIsItem = CheckWhetherOrNotItem(lsItems[i].iTableID);
            if (!bIsItem)
                continue;

            // If an item is already held, its stored count is set to the server's count and the
            // list entry keeps only the difference. For example, holding 3 and receiving 5 leaves
            // 5 stored and 2 in the list.
            ItemInfo kItemInfo = InfoMgr.PTR.GetItemInfoFromServerId(lsItems[i].iServerId);
            // Infinity Dungeon Reward라는 것은 항상 새로운 Item을 주는 경우만 있다.
            if (kItemInfo == null)
            {
                InfoMgr.PTR.AddItemInfo(lsItems[i]);

                // New Icon 표시용
                InfoMgr.PTR.AddNewItemInfo(lsItems[i]);
            }
            else // 이런 경우는 없어야 되는데... 혹시나?!
            {
                int iCount = kItemInfo.iCount;
                kItemInfo.iCount = lsItems[i].iCount;
                lsItems[i].iCount -= iCount;

                // New Icon 표시용
                InfoMgr.PTR.AddNewItemInfo(kItemInfo);
            }
        }

        Epic.Marshaler.Read(message, out _pCurrHeroInfo);
        Epic.Marshaler.Read(message, out _lsCurrMercInfo);

        // 계정 Level UP했는지에 대한 여부 파악
        byte bIsLevelUp;
        Nettention.Proud.Marshaler.Read(message, out bIsLevelUp);
        // Any non-zero byte means a level-up, and only then are the two extra ints present in the
        // packet.
        if (bIsLevelUp != 0)
        {
            // 서버로부터 받은 경험치로 레벨 연산하도록 한다.
            int itemId;
            Nettention.Proud.Marshaler.Read(message, out itemId);
            int amount;
            Nettention.Proud.Marshaler.Read(message, out amount);

            ShowUserLevelUpPopup(itemId, amount, iClearedLevel, iReceivedExp);
        }

        // SetReward reads list[0] directly, so the list needs at least one entry. Gold, exp and
        // ruby entries skipped above still count as entries here.
        SetReward(lsItems);
        SetInfoData();
        // Must run after SetInfoData, because it reads the snapshots that method fills.
        SetTeamIconAndExp();
        SetAccountExp(iClearedLevel, iReceivedExp);

        // Starts the reveal once all data is set. ShowAnim calls the update methods itself after
        // the character section becomes visible.
        StartCoroutine(ShowAnim());
    }

    private void SetReward(List<ItemInfo> list)
    {
        _pRewardItems.SetSlotItem(list[0]);
    }

    //----------------------------------------------
    // # Event Callback #
    //----------------------------------------------
    void onClickEvent(GameObject btn)
    {
        switch (btn.name)
        {
            case "btnOk":
                // During an event tutorial for the account level, or an unfinished relay tutorial,
                // the lobby opens at Home instead of the infinity dungeon.
                if (TutorialMgr.PTR.CheckOpenEventTutorial(InfoMgr.PTR._kAccountInfo.iAccountLv) ||
                    (TutorialMgr.PTR.CheckIsRelayTutorial() && TutorialMgr.PTR.GetTutorialGroup() != TutorialOrder.End))
                {
                    LobbyUIController.moveTo = UIKey.Home;
                    LoadScene.ShowLoadScene("Lobby");
                }
                else
                {
                    LobbyUIController.moveTo = UIKey.INFINITY_DUNGEON;  // Infinity Dungeon가 충분한 데이터는 넘겨주지 못함.
                    LoadScene.ShowLoadScene("Lobby");
                }
                break;
        }
    }

    #region CoRoutine
    /// <summary>
    /// The first base shows for 2 seconds, then the background fades in, followed by the clear text
    /// and account exp, then the level-up panel if one was created. With no level-up, the buttons
    /// appear about 4.9 seconds after the start.
    /// </summary>
    IEnumerator ShowAnim()
    {
        ObjectUtils.SetActive(_goFirstBase, true);
        yield return new WaitForSeconds(2.0f);
        ObjectUtils.SetActive(_goFirstBase, false);

        yield return new WaitForSeconds(0.5f);
        ObjectUtils.SetActive(_goBaseBg, true);
        ActionUI.ActionAlphaOn(_goFadeBg, 0.5f);
        yield return new WaitForSeconds(0.5f);
        ObjectUtils.SetActive(_goClearTxt, true);
        ObjectUtils.SetActive(_goAccountExp, true);
        ActionUI.ActionAlphaOn(_goAccountExp, 0.2f);
        
        yield return new WaitForSeconds(0.4f);
        if (_goUserLvPanel != null)
        {
            ObjectUtils.SetActive(_goUserLvPanel, true);
            SoundSpeaker.Inst.Play("Sound/UI/sound_user_levelup");
        }
            
        // Holds here until the popup's close callback clears the flag. With no popup the flag is
        // false and this falls straight through.
        while (_isUseLvUp)
            yield return null;
        
        
        yield return new WaitForSeconds(0.3f);
        ObjectUtils.SetActive(_goCharacterExp, true);
        ActionUI.ActionAlphaOn(_goCharacterExp, 0.2f);

        // The bars are updated only now, while the character section is visible.
        UpdateHeroInfo(_pCurrHeroInfo);
        UpdateMercenaryInfo(_lsCurrMercInfo);

        yield return new WaitForSeconds(0.8f);
        ObjectUtils.SetActive(_goReward, true);
        ActionUI.ActionAlphaOn(_goReward, 0.2f);
        yield return new WaitForSeconds(0.4f);

        ObjectUtils.SetActive(_goButtons, true);
    }
    #endregion

    #region Other
    
    private void ShowUserLevelUpPopup(int itemId, int amount, int currLevel, int exp)
    {
        // Read before UpdateAccountLevelExp replaces it, so the popup gets both the old and the
        // new level.
        int prevLevel = InfoMgr.PTR._kAccountInfo.iAccountLv;
        InfoMgr.PTR.UpdateAccountLevelExp(currLevel, exp);

        StageIngameUI toStageUI = InfinityStageMgr.PTR._mGui;
        _goUserLvPanel = toStageUI.DisplayUserLevelUpPanel(itemId, amount, prevLevel, currLevel,
            delegate()
            {
                _isUseLvUp = false;
            });

        // Created hidden; ShowAnim activates it when its turn comes. The flag set next holds the
        // animation until the popup closes.
        ObjectUtils.SetActive(_goUserLvPanel, false);
        _isUseLvUp = true;
    }

    /// <summary>
    /// Returns false for the gold, exp and ruby table ids, which the reply handler does not add to
    /// the inventory.
    /// </summary>
    private bool CheckWhetherOrNotItem(int iTableId)
    {
        if (iTableId == (int)eITEM.GOLD ||
            iTableId == (int)eITEM.EXP ||
            iTableId == (int)eITEM.RUBY)
            return false;

        return true;
    }
    #endregion

    //----------------------------------------------
    // # CharacterSlot Class #
    //----------------------------------------------
    public class CharacterSlot
    {
        public ItemSlot pItemSlot = null;
        public UILabel lbLevel = null;
        public UISlider slExpBar = null;
        public UILabel lbExpBar = null;
        public UILabel lbExp = null;

        /// <summary>
        /// Finds a slot's parts by child name and creates its item slot under ItemSlotPivot. The
        /// slot shows a plus icon until SetSlotHero or SetSlotMercenary fills it, and its level
        /// label comes from the item slot.
        /// </summary>
        public CharacterSlot(GameObject go)
        {
            Transform trSlotPivot = Utils.GetGameObject(go, "ItemSlotPivot").transform;
            pItemSlot = ItemSlot.GetObject(trSlotPivot, 0.4f);
            pItemSlot.SetDepth(10);
            pItemSlot.SetOnlyIcon(ItemSlot.eSlotType.PLUS, 0.6f);
            lbLevel = pItemSlot.GetLevelLabel();
            slExpBar = Utils.GetGameObject(go, "slExpBar").GetComponent<UISlider>();
            lbExpBar = Utils.GetGameObject(go, "lbExpBar").GetComponent<UILabel>();
            lbExp = Utils.GetGameObject(go, "lbExp").GetComponent<UILabel>();
        }
    }
}
