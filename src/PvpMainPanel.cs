/*
 * Drives the main PvP battle panel. onCreate finds the parent PvpInGameUI, adds a team-info
 * controller to the MyTeam and EnemyTeam children, creates one hidden transformer-change panel
 * picked from the player's transformer prefab name, wires the option button and draws the starting
 * time. Show fills both team widgets from data that PvpInGameUI cached. StartTimer runs
 * BattleTimer every second; it counts m_iTime down unless IsStop is set, and when the count passes
 * zero TimeOver stops the ticks and calls PvpInGameUI.PvpTimeOut. The remaining methods pass HP,
 * transformer, cooldown, guard and shield updates to the player or enemy controller.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class PvpMainPanel : BaseBehaviour
{
#region Variable
    /// <summary>
    /// Freezes BattleTimer ticks. OnPause and ClosePanel set it, and only OffPause clears it.
    /// </summary>
    public bool IsStop = false;

    PvpInGameUI m_PvpInGameUI;

    UILabel m_lbTimeCount;

    /// <summary>
    /// 대전 시간
    /// </summary>
    public int BattleMinute = 1;
    /// <summary>
    /// Remaining seconds, set to BattleMinute * 60 by InitTimeLabel and lowered once per tick;
    /// reaching -1 triggers TimeOver.
    /// </summary>
    int m_iTime;

    GameObject m_playerTeam;
    PvpMainPanelteaminfoController m_playerTeamCtrl;

    GameObject m_enemyTeam;
    PvpMainPanelteaminfoController m_enemyTeamCtrl;

    /// <summary>
    /// onCreate fills at most one of these four fields, the one matching the player's transformer,
    /// and the others stay null.
    /// </summary>
    private ChangeTransformerPanel _ChangeTanPanel;
    private ChangeTransformerPanel _ChangeElizabethPanel;
    private ChangeTransformerPanel _ChangeSonokongPanel;
    private ChangeTransformerPanel _ChangeRihulPanel;
#endregion Variable


#region Function
    protected override void onCreate()
    {
        base.onCreate();

        // This panel must sit under a PvpInGameUI, which supplies the cached icon data and the
        // option panel.
        m_PvpInGameUI = ObjectUtils.FindInParents<PvpInGameUI>(this);

        m_lbTimeCount = Utils.GetGameObject(this.gameObject, "lbTimeCount").GetComponent<UILabel>();

        m_playerTeam = Utils.GetGameObject(this.gameObject, "MyTeam");
        m_playerTeamCtrl = m_playerTeam.AddComponent<PvpMainPanelteaminfoController>();
        m_playerTeamCtrl.Init(PvpTeam.My_Team);

        m_enemyTeam = Utils.GetGameObject(this.gameObject, "EnemyTeam");
        m_enemyTeamCtrl = m_enemyTeam.AddComponent<PvpMainPanelteaminfoController>();
        m_enemyTeamCtrl.Init(PvpTeam.Enemy_Team);

        // pInfo and pTable are used without null checks, so the player's PvP team must have a
        // valid transformer when this panel is created.
        TeamInfo pPvpTeamInfo = InfoMgr.PTR.GetPvpTeamInfo();
        int transInfo = pPvpTeamInfo.iTransformer;

        TransformerInfo pInfo = InfoMgr.PTR.GetTransInfo(transInfo);
        TransformerTbl pTable = TransformerTblMgr.PTR.Find(pInfo.iTableId);
        GameObject tansPanelObject = null;
        Transform trans = null;
        // The first match wins, checked in the order Elizabeth, Sonokong, Tan, Rihul. The
        // lowercase test also matches other letter cases, and the short "tan" substring is only
        // tried after the first two names.
        if (pTable.srPrefab.Contains("Elizabeth") || pTable.srPrefab.ToLower().Contains("elizabeth"))
        {
            tansPanelObject = KSPlugins.KSResource.AssetBundleInstantiate("Prefab/UI/Transformer/ChangeElizabethPanel");
            trans = tansPanelObject.transform;
            if (trans != null)
            {
                _ChangeElizabethPanel = trans.GetComponent<ChangeTransformerPanel>();
                if (_ChangeElizabethPanel != null)
                {
                    ObjectUtils.SetActive(_ChangeElizabethPanel, false);
                }
                // After reparenting under this panel, localScale is reset to one so the change
                // panel appears at UI scale.
                trans.parent = base.transform;
                tansPanelObject.transform.localScale = Vector3.one;
            }
        }
        else if (pTable.srPrefab.Contains("Sonokong") || pTable.srPrefab.ToLower().Contains("sonokong"))
        {
            tansPanelObject = KSPlugins.KSResource.AssetBundleInstantiate("Prefab/UI/Transformer/ChangeSonokongPanel");
            trans = tansPanelObject.transform;
            if (trans != null)
            {
                _ChangeSonokongPanel = trans.GetComponent<ChangeTransformerPanel>();
                if (_ChangeSonokongPanel != null)
                {
                    ObjectUtils.SetActive(_ChangeSonokongPanel, false);
                }
                trans.parent = base.transform;
                tansPanelObject.transform.localScale = Vector3.one;
            }
        }
        else if (pTable.srPrefab.Contains("Tan") || pTable.srPrefab.ToLower().Contains("tan"))
        {
            tansPanelObject = KSPlugins.KSResource.AssetBundleInstantiate("Prefab/UI/Transformer/ChangeTanPanel");
            trans = tansPanelObject.transform;
            if (trans != null)
            {
                _ChangeTanPanel = trans.GetComponent<ChangeTransformerPanel>();
                if (_ChangeTanPanel != null)
                {
                    ObjectUtils.SetActive(_ChangeTanPanel, false);
                }
                trans.parent = base.transform;
                tansPanelObject.transform.localScale = Vector3.one;
            }
        }
        else if (pTable.srPrefab.Contains("Rihul") || pTable.srPrefab.ToLower().Contains("rihul"))
        {
            tansPanelObject = KSPlugins.KSResource.AssetBundleInstantiate("Prefab/UI/Transformer/ChangeRihulPanel");
            trans = tansPanelObject.transform;
            if (trans != null)
            {
                _ChangeRihulPanel = trans.GetComponent<ChangeTransformerPanel>();
                if (_ChangeRihulPanel != null)
                {
                    ObjectUtils.SetActive(_ChangeRihulPanel, false);
                }
                trans.parent = base.transform;
                tansPanelObject.transform.localScale = Vector3.one;
            }
        }

        EpicButton btnOption = Utils.GetGameObject(this.gameObject, "btnOption").GetComponent<EpicButton>();
        // Clicks go through OnClickEvent, which picks the action by the button object's name.
        btnOption.onClick = OnClickEvent;

        // Draws the full duration before the timer starts; for example, BattleMinute 1 gives
        // "01:00".
        InitTimeLabel();
    }

    public PvpMainPanelteaminfoController PlayerTeamCtrl()
    {
        return m_playerTeamCtrl;
    }

    public PvpMainPanelteaminfoController EnemyTeamCtrl()
    {
        return m_enemyTeamCtrl;
    }

    public void Show()
    {
        // Activates and fades in the panel, then fills the team widgets. PvpInGameUI.onCreate must
        // already have cached the data these read.
        if (this.gameObject.activeSelf == false)
            this.gameObject.SetActive(true);

        ActionUI.ActionAlphaOn(this.gameObject, 1f);

        SetPlayerInfo();
        SetEnemyInfo();
    }

    public void ClosePanel()
    {
        // Setting IsStop makes later BattleTimer ticks return at once while the panel fades out.
        IsStop = true;
        ActionUI.SwitchActionAlpha(this.gameObject, true);
    }

    /// <summary>
    /// 내 정보 세팅
    /// </summary>
    private void SetPlayerInfo()
    {
        string heroSprite;
        string id;
        string iTransformer;
        List<string> iMerc = new List<string>();

        // The id out value is not used. The displayed nickname comes from InfoMgr.strNickName
        // instead.
        m_PvpInGameUI.SetPlayerIconAndNameSet(out heroSprite, out id, out iTransformer, out iMerc);

        string strNickName = InfoMgr.PTR.strNickName;
        m_playerTeamCtrl.SetTeamInfo(heroSprite, iTransformer, iMerc, strNickName);

        PvpSquadType squadType = InfoMgr.PTR.ePvpSquadType;
        m_playerTeamCtrl.SetSquadType(squadType);
    }

    /// <summary>
    /// 상대 정보 세팅
    /// </summary>
    private void SetEnemyInfo()
    {
        string heroSprite;
        string id;
        string iTransformer;
        List<string> iMerc = new List<string>();

        m_PvpInGameUI.SetEnemyIconAndNameSet(out heroSprite, out id, out iTransformer, out iMerc);

        // The enemy name is read straight from _pPvPEnemyInfo.srName, the same source as
        // PvpInGameUI's cached _enemyName.
        string strNickName = InfoMgr.PTR._pPvPEnemyInfo.srName;
        m_enemyTeamCtrl.SetTeamInfo(heroSprite, iTransformer, iMerc, strNickName);

        PvpSquadType squadType = InfoMgr.PTR.ePvpEnemySquadType;
        m_enemyTeamCtrl.SetSquadType(squadType);
    }

    /// <summary>
    /// 트랜스포머 체인지
    /// </summary>
    public void ChangeTransformer(TransformerType type)
    {
        // Each case calls show on that transformer's field, and onCreate fills only the field
        // matching the player's prefab name.
        switch (type)
        {
            case TransformerType.ELIZABETH:
                _ChangeElizabethPanel.show();
                break;
            case TransformerType.SONOKONG:
                _ChangeSonokongPanel.show();
                break;
            case TransformerType.TAN:
                _ChangeTanPanel.show();
                break;
            case TransformerType.RIHUL:
                _ChangeRihulPanel.show();
                break;
        }
    }

    private void OnClickEvent(GameObject btn)
    {
        // Only "btnOption" is handled: it opens the option panel, then pauses both the game and
        // the battle timer.
        switch (btn.name)
        {
            case "btnOption":
                m_PvpInGameUI.GetPvpOptionPanel().Show();
                OnPause();
                break;
        }
    }

    /// <summary>
    /// 트랜스포머 쿨타임 변경
    /// </summary>
    public void CountingTransformerGuage(bool IsHero)
    {
        // Runs the player controller's gauge coroutine when true and the enemy's when false,
        // nested in a coroutine on this panel that waits for it to finish.
        StartCoroutine("TransCooltimeCoroutine", IsHero);
    }
    IEnumerator TransCooltimeCoroutine(bool IsHero)
    {
        if (IsHero == true)
        {
            yield return StartCoroutine(m_playerTeamCtrl.ActionCountingTransformerGuage(IsHero));
        }
        else
        {
            yield return StartCoroutine(m_enemyTeamCtrl.ActionCountingTransformerGuage(IsHero));
        }
    }

    /// <summary>
    /// 일시정지
    /// </summary>
    public void OnPause()
    {
        // Pauses the game through Utils and the battle clock through IsStop; OffPause undoes both.
        Utils.Pause(true);
        IsStop = true;
    }

    /// <summary>
    /// 일시정지 해제
    /// </summary>
    public void OffPause()
    {
        Utils.Pause(false);
        IsStop = false;
    }

    /// <summary>
    /// 대전 타이머 시작
    /// </summary>
    public void StartTimer()
    {
        // The first tick runs at once and then one runs every second, so the starting time shows
        // right away.
        InvokeRepeating("BattleTimer", 0f, 1f);
    }

    /// <summary>
    /// 최대 시간 도달시 처리
    /// </summary>
    public void TimeOver()
    {
        // Ticks are cancelled before PvpTimeOut is called, so no further BattleTimer call can
        // reach TimeOver again.
        CancelInvoke("BattleTimer");

        //pvp 종료
        m_PvpInGameUI.PvpTimeOut();
    }

    /// <summary>
    /// 시간 초기화
    /// </summary>
    void InitTimeLabel()
    {
        m_iTime = BattleMinute * 60;

        // For example, 90 seconds gives iM 1 and iS 30, shown as "01:30". The % 60 on minutes
        // wraps at one hour.
        int iM = (m_iTime / 60) % 60;
        int iS = m_iTime % 60;

        string minute = string.Format("{0:00}", iM);
        string second = string.Format("{0:00}", iS);

        m_lbTimeCount.text = minute + ":" + second;
    }

    /// <summary>
    /// 시간 흐르기
    /// </summary>
    void BattleTimer()
    {
        // A stopped tick returns before the decrement, so paused time is not counted.
        if (IsStop == true)
            return;

        int iM = (m_iTime / 60) % 60;
        int iS = m_iTime % 60;

        // With BattleMinute 1, ticks at 0 to 60 seconds show 01:00 down to 00:00. At the 61st
        // second m_iTime is -1 and TimeOver fires without drawing a label.
        if (m_iTime == -1)
        {
            TimeOver();
            return;
        }

        string minute = string.Format("{0:00}", iM);
        string second = string.Format("{0:00}", iS);

        m_lbTimeCount.text = minute + ":" + second;

        m_iTime--;
    }

    #endregion Function


    #region Action

    /// <summary>
    /// 트랜스포머 포인트 변경
    /// </summary>
    public void UpdateTransformPoint(F1B1 data)
    {
        // data.b selects the team: true updates the player controller and false updates the enemy
        // controller.
        if (data.b == true)
        {
            m_playerTeamCtrl.UpdateTransPoint(data.f);
        }
        else
        {
            m_enemyTeamCtrl.UpdateTransPoint(data.f);
        }
    }

    /// <summary>
    /// our_team은 상대방이 사용한거, enemy_team은 내가 사용한거
    /// </summary>
    public void CutTransformingTimer(bool result, float time)
    {
        // The flag picks the controller: true cuts the player controller's timer and false the
        // enemy's.
        if (result == true)
        {
            m_playerTeamCtrl.CutTransformingTimer(time);
        }
        else
        {
            m_enemyTeamCtrl.CutTransformingTimer(time);
        }
    }

    /// <summary>
    /// 용병 쿨타임
    /// </summary>
    public void UpdateMercSkillCooltime(int skillId, int mercIdx, float ratio)
    {
        // Skips indexes beyond the cooldown array and empty slots. Any ratio above zero marks the
        // slot as cooling, and IsMercenaryCoolTime reads that mark.
        if (m_playerTeamCtrl._pCooltime.Length <= mercIdx)
            return;

        if (m_playerTeamCtrl._pCooltime[mercIdx] == null)
            return;

        if (ratio > 0f)
            m_playerTeamCtrl._pCooltime[mercIdx].b = true;
        else
            m_playerTeamCtrl._pCooltime[mercIdx].b = false;

        // The gauge moves only for the mercenary's active skill and shows 1 - ratio; for example,
        // a ratio of 0.25 fills it to 0.75.
        if (mercIdx == 0)
        {
            // GetRealMyMercenary1 and its _pInfo are used without null checks, so the first
            // mercenary must exist whenever index 0 arrives.
            int iTableIndex = PvpMgr.PTR.GetRealMyMercenary1._pInfo.iTableId;
            MercenaryTbl kTable = MercenaryTblMgr.PTR.Find(iTableIndex);

            if (kTable == null)
                return;

            if (kTable.iskill_user_active != skillId)
                return;

            m_playerTeamCtrl._Merc1Widget.SetSkillGuageValue(1.0f - ratio, false);
        }
        else if (mercIdx == 1)
        {
            int iTableIndex = PvpMgr.PTR.GetRealMyMercenary2._pInfo.iTableId;
            MercenaryTbl kTable = MercenaryTblMgr.PTR.Find(iTableIndex);

            if (kTable == null)
                return;

            if (kTable.iskill_user_active != skillId)
                return;

            m_playerTeamCtrl._Merc2Widget.SetSkillGuageValue(1.0f - ratio, false);
        }   
    }

    /// <summary>
    /// bool 쿨타임 체크
    /// </summary>
    public bool IsMercenaryCoolTime(int skillId)
    {
        // Returns the cooling mark of the first slot whose i equals skillId, or false when no slot
        // matches.
        for (int i = 0; i < m_playerTeamCtrl._pCooltime.Length; ++i)
        {
            if (m_playerTeamCtrl._pCooltime[i] == null)
                continue;

            if (skillId != m_playerTeamCtrl._pCooltime[i].i)
                continue;

            return m_playerTeamCtrl._pCooltime[i].b;
        }

        return false;
    }


    /// <summary>
    /// 타겟 타입 체크
    /// </summary>
    public void SmSetOtherTarget(PvpActorType type)
    {
        // Target selection for the opponent is shown only on the enemy team controller.
        m_enemyTeamCtrl.SmSetOtherTarget(type);
    }

    public void SetGuardDamage(I2F1 data)
    {
        m_playerTeamCtrl.SetGuardDamage(data);
    }

    public void SetShieldTypeHpBar(I2B1 data)
    {
        m_playerTeamCtrl.SetShieldTypeHpBar(data);
    }

    #endregion
}
