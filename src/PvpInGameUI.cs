/*
 * Runs the PvP battle HUD: onCreate adds main, option, result and ready panel components to
 * children under "Camera", then caches hero, transformer and mercenary icon names and nicknames
 * for both teams. Start begins the ready countdown, whose callback sends "SmPvpFight" to the game
 * manager and shows the main panel; that panel reads the cached data back through the two
 * out-parameter getters. Battle events such as HP changes, cooldowns, buffs, damage and dot
 * numbers go to the player or enemy team controller according to the actor's type. Pausing opens
 * the option panel, and a timeout notifies the game manager and shows the timeout result.
 */
#define USE_PROUDNET

using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// PvP인게임 씬 UI관리
/// </summary>
/// 
public class PvpInGameUI : BaseIngameUI
{
    /// <summary>
    /// Player-side display data, filled by SetPlayerTeamInfo during onCreate and returned by
    /// SetPlayerIconAndNameSet; a field stays null if a lookup before it fails.
    /// </summary>
    string _playerSprite;
    string _playerName;
    string _playerTransformSprite;
    List<string> _listPlayerMercSprite = new List<string>();
    /// <summary>
    /// Server IDs are added before the matching table lookup, so if that lookup fails this list
    /// holds one more entry than _listPlayerMercSprite.
    /// </summary>
    List<int> _playerMercServerID = new List<int>();

    /// <summary>
    /// Enemy-side counterparts, filled by SetEnemyTeamInfo from InfoMgr's stored opponent info.
    /// </summary>
    string _enemySprite;
    string _enemyName;
    string _enemyTransformSprite;
    List<string> _listEnemyMercSprite = new List<string>();
    List<int> _enemyMercServerID = new List<int>();

    #region Panel

    protected PvpMainPanel _PvpMainPanel;                       //pvp 인게임 메인 패널 
    protected PvpOptionPanel _PvpOptionPanel;                   //pvp 인게임 옵션 패널 
    protected PvpResultPanel _PvpResultPanel;                   //pvp 인게임 결과 패널 
    protected PvpReadyPanel _PvpReadyPanel;                     //pvp 인게임 카운팅 패널 

    protected Transform _damageParent;
    protected Camera _uiCamera;

    // Option panel에서 항복 버튼을 누르면 true로 세팅
    public bool _bGiveUp = false;             // pvp만 쓰는 전용 변수, 코드 수정시 connect 쪽도 수정해 줘야함.

    #endregion Panel

    #region Gamemng

    /// <summary>
    /// pvp인게임에서 카운팅 시작
    /// </summary>
    public void SmStartCounting()
    {
        // Only this callback shows the main panel and tells the game manager to start the fight,
        // so nothing on the main panel is visible until the ready panel calls it.
        _PvpReadyPanel.show(() =>
        {
            _gMgr.SendMessage("SmPvpFight");
            _PvpMainPanel.Show();
        });
    }


    /// <summary>
    /// pvp전투 시작
    /// </summary>
    public void SmPvpFight()
    {
        // The battle clock starts here rather than in SmStartCounting, so the countdown time is
        // not counted against the match.
        _PvpMainPanel.StartTimer();
    }

    /// <summary>
    /// 시간초과
    /// </summary>
    public void PvpTimeOut()
    {
        // PvpMainPanel.TimeOver calls this once m_iTime reaches -1, after the panel has already
        // cancelled its repeating timer.
        _gMgr.SendMessage("SmPvpTimeout");

        _PvpResultPanel.ShowTimeOut();
    }

    #endregion Gamemng


    #region Sprite

    /// <summary>
    /// 히어로 대미지 스프라이트 재생성
    /// </summary>
    public override void SmUpdateHpUi(Actor actor)
    {
        base.SmUpdateHpUi(actor);

        // The ratio is read after the base update. PvpActorType values without a case here, such
        // as the transformers, update no team widget.
        float ratio = actor.pStats.HpRatio;
        switch (actor._ePvpActorType)
        {
            case PvpActorType.MY_HERO:
                _PvpMainPanel.PlayerTeamCtrl().UpdateHeroHP(ratio);
                break;
            case PvpActorType.MY_MERCENARY1:
                _PvpMainPanel.PlayerTeamCtrl().UpdateMerc1HP(ratio);
                break;
            case PvpActorType.MY_MERCENARY2:
                _PvpMainPanel.PlayerTeamCtrl().UpdateMerc2HP(ratio);
                break;
            case PvpActorType.OTHER_HERO:
                _PvpMainPanel.EnemyTeamCtrl().UpdateHeroHP(ratio);
                break;
            case PvpActorType.OTHER_MERCENARY1:
                _PvpMainPanel.EnemyTeamCtrl().UpdateMerc1HP(ratio);
                break;
            case PvpActorType.OTHER_MERCENARY2:
                _PvpMainPanel.EnemyTeamCtrl().UpdateMerc2HP(ratio);
                break;
        }
    }

    /// <summary>
    /// 쿨타임 업데이트
    /// </summary>
    public void SmUpdateCooltime(I3F2 p)
    {
        // i1 carries the actor type; i2, i3 and f are passed as skill id, mercenary index and
        // ratio, and only mercenaries are handled.
        ActorType actorType = (ActorType)p.i1;
        switch (actorType)
        {
            case ActorType.MERCENARY:
                _PvpMainPanel.UpdateMercSkillCooltime(p.i2, p.i3, p.f);
                break;
        }
    }

    /// <summary>
    /// pvp인게임 결과창
    /// </summary>
    /// <param name="result">결과</param>
    public void SmPvpResult(PvpResult result)
    {
        // Passed as the enum's integer value, so ShowResult depends on the PvpResult values (0 loss, 1 win, 2 time over).
        _PvpResultPanel.ShowResult((int)result);
    }

    /// <summary>
    /// 카메라 연출 시작
    /// </summary>
    public void SmCameraAniState()
    {
        _gMgr.SendMessage("SmPvpCameraAniStart");
    }
    /// <summary>
    /// 트랜스포머 포인트 업데이트
    /// </summary>
    public void SmUpdateTransformPoint(F1B1 data)
    {
        // PvpMainPanel sends the point to the player controller when data.b is true and to the
        // enemy controller otherwise.
        _PvpMainPanel.UpdateTransformPoint(data);
    }

    public void sendMsgTransTimeStart(bool result)
    {
        // The flag selects the team: true runs the player controller's gauge, false the enemy's.
        _PvpMainPanel.CountingTransformerGuage(result);
    }
    #endregion Sprite

    /// <summary>
    /// 옵션 UI 열기
    /// </summary>
    private void SmOpenMenu()
    {
        // When the option panel is already open, return so that pausing and showing the panel do
        // not happen a second time.
        bool IsOpen = ObjectUtils.IsOpen(_PvpOptionPanel);

        if (IsOpen == true)
            return;

        Utils.Pause(true);
        // Calls the override below with true, which runs _OnPause and so opens the option panel.
        OnApplicationPause(true);
    }

    void ChangeTransformerAction(TransformerType type)
    {
        _PvpMainPanel.ChangeTransformer(type);
    }

    /// <summary>
    /// 내 트랜스포머가 쓴 카운트 감소(미사용)
    /// </summary>
    public void CutMyTransformingTimer(float time)
    {
        // True makes PvpMainPanel cut the player controller's transforming timer.
        _PvpMainPanel.CutTransformingTimer(true, time);
    }

    /// <summary>
    /// 상대 트랜스포머가 쓴 카운트 감소(미사용)
    /// </summary>
    public void CutTargetTransformingTimer(float time)
    {
        // False makes PvpMainPanel cut the enemy controller's transforming timer.
        _PvpMainPanel.CutTransformingTimer(false, time);
    }

    /// <summary>
    /// pvp 상대 타입
    /// </summary>
    public void SmSetOtherTarget(PvpActorType type)
    {
        _PvpMainPanel.SmSetOtherTarget(type);
    }

    /// <summary>
    /// 히어로만 때릴시에 콤보 연출 비추기
    /// </summary>
    public override void SmPlayerHitEnemyEvent()
    {
        // Without a combo calculator, both the base hit handling and the combo print are skipped.
        if (ComboCalculation == null)
        {
            return;
        }

        base.SmPlayerHitEnemyEvent();

        ComboCalculation.PrintCombo();
    }

    protected override void SetGuardDamage(I2F1 data)
    {
        // Guard damage is shown only on the player team controller.
        _PvpMainPanel.SetGuardDamage(data);
    }

    protected override void SetShieldTypeHpBar(I2B1 data)
    {
        // Shield-type HP bars are applied only to the player team controller.
        _PvpMainPanel.SetShieldTypeHpBar(data);
    }

    #region Common

    protected override void onCreate()
    {
        base.onCreate();

        // The panel components are added at runtime to existing children, so the prefab must
        // contain all four objects at these "Camera/..." paths.
        _PvpMainPanel = Utils.GetGameObject(this.gameObject, "Camera/PvpMainPanel").AddComponent<PvpMainPanel>();
        _PvpOptionPanel = Utils.GetGameObject(this.gameObject, "Camera/PvpOptionPanel").AddComponent<PvpOptionPanel>();
        _PvpResultPanel = Utils.GetGameObject(this.gameObject, "Camera/PvpResultPanel").AddComponent<PvpResultPanel>();
        _PvpReadyPanel = Utils.GetGameObject(this.gameObject, "Camera/PvpReadyPanel").AddComponent<PvpReadyPanel>();

        tfDamageRoot = Utils.GetGameObject(obj, "Camera/PvpMainPanel").transform;
        // The ready panel is activated here so it is live before Start calls SmStartCounting.
        _PvpReadyPanel.gameObject.SetActive(true);

        _damageParent = Utils.GetGameObject(this.gameObject, "Camera/DamageText").transform;
        _uiCamera = Utils.GetGameObject(this.gameObject, "Camera").GetComponent<Camera>();



        // Team data is cached during onCreate so it exists when the countdown callback shows the
        // main panel, which reads it.
        SetPlayerTeamInfo();
        SetEnemyTeamInfo();

        ObjectUtils.AddComponent<ShowFps>(this);

        // _BaseInGameUI.cs 참고
        MakeComboUI(_PvpMainPanel.gameObject);
    }

    protected override void Start()
    {
        base.Start();
        // Runs the ready countdown after the base Start.
        SmStartCounting();
    }
    #endregion


    public PvpMainPanel GetPvpMainPanel()
    {
        return _PvpMainPanel;
    }

    public PvpOptionPanel GetPvpOptionPanel()
    {
        return _PvpOptionPanel;
    }

    /// <summary>
    /// 내 팀 정보
    /// </summary>
    private void SetPlayerTeamInfo()
    {
        // Each lookup in the chain returns early on null and leaves the later fields unset. For
        // example, a missing transformer info keeps the name and hero icon but leaves
        // _playerTransformSprite null and adds no mercenaries.
        TeamInfo pTeamInfo = InfoMgr.PTR.GetPvpTeamInfo();
        HeroInfo pHeroInfo = InfoMgr.PTR.GetHeroInfo(pTeamInfo.iHero);
        if (pHeroInfo == null)
        {
            return;
        }

        HeroTbl pHeroTable = HeroTblMgr.PTR.Find(pHeroInfo.iTableId);
        if (pHeroTable == null)
        {
            return;
        }

        // The nickname comes from data reloaded from Application.persistentDataPath on every call,
        // not from InfoMgr.
        InitialInfoLoader.Instance.FilePath = Application.persistentDataPath;
        InitialInfoLoader.Instance.LoadData();
        _playerName = InitialInfoLoader.Instance.Nickname;
        _playerSprite = pHeroTable.srIcon;

        TransformerInfo pTransInfo = InfoMgr.PTR.GetTransInfo(pTeamInfo.iTransformer);
        if (pTransInfo == null)
        {
            return;
        }

        TransformerTbl pTransTable = TransformerTblMgr.PTR.Find(pTransInfo.iTableId);
        if (pTransTable == null)
        {
            return;
        }
        _playerTransformSprite = pTransTable.srIcon;

        List<int> mercenarylist = new List<int>();
        // Iterates the team's own mercenary id list. A missing info or table entry ends the whole
        // method but keeps entries already added.
        mercenarylist = pTeamInfo.lsMercenary;
        for (int i = 0; i < mercenarylist.Count; i++)
        {
            MercenaryInfo pMercenaryInfo = InfoMgr.PTR.GetMercenaryInfo(mercenarylist[i]);
            if (pMercenaryInfo == null)
                return;

            _playerMercServerID.Add(pMercenaryInfo.iServerId);

            MercenaryTbl pMercenaryTable = MercenaryTblMgr.PTR.Find(pMercenaryInfo.iTableId);
            if (pMercenaryTable == null)
                return;

            _listPlayerMercSprite.Add(pMercenaryTable.srIcon);
        }
    }

    /// <summary>
    /// 인게임 판넬에 플레이어 이미지 적용 시점
    /// </summary>
    public void SetPlayerIconAndNameSet(out string heroString, out string id, out string transformerString, out List<string> listMerc)
    {
        // listMerc is the cached list object itself and not a copy, so a caller that changes it
        // changes this class's list.
        heroString = _playerSprite;
        id = _playerName;
        transformerString = _playerTransformSprite;
        listMerc = _listPlayerMercSprite;
    }


    /// <summary>
    /// 상대방 팀 정보
    /// </summary>
    void SetEnemyTeamInfo()
    {
        // Opponent data comes from InfoMgr._pPvPEnemyInfo. The hero and transformer are required,
        // and each mercenary is optional.
        HeroInfo pEnemy = InfoMgr.PTR._pPvPEnemyInfo.pHero;
        if (pEnemy == null)
        {
            return;
        }

        HeroTbl pHeroTable = HeroTblMgr.PTR.Find(pEnemy.iTableId);
        if (pHeroTable == null)
        {
            return;
        }

        _enemyName = InfoMgr.PTR._pPvPEnemyInfo.srName;
        _enemySprite = pHeroTable.srIcon;

        TransformerInfo pTransInfo = InfoMgr.PTR._pPvPEnemyInfo.pTransformer;
        if (pTransInfo == null)
        {
            return;
        }

        TransformerTbl pTransTable = TransformerTblMgr.PTR.Find(pTransInfo.iTableId);
        if (pTransTable == null)
        {
            return;
        }

        _enemyTransformSprite = pTransTable.srIcon;

        // The two mercenaries are checked on their own. If only mercenary2 exists, its icon and
        // server id end up at index 0 of both lists.
        MercenaryTbl pMercenaryTable1 = null;
        if (InfoMgr.PTR._pPvPEnemyInfo.pMercenary1 != null)
            pMercenaryTable1 = MercenaryTblMgr.PTR.Find(InfoMgr.PTR._pPvPEnemyInfo.pMercenary1.iTableId);

        MercenaryTbl pMercenaryTable2 = null;
        if (InfoMgr.PTR._pPvPEnemyInfo.pMercenary2 != null)
            pMercenaryTable2 = MercenaryTblMgr.PTR.Find(InfoMgr.PTR._pPvPEnemyInfo.pMercenary2.iTableId);

        // The server id and sprite are added together, so the two enemy lists always stay the same
        // length.
        if (pMercenaryTable1 != null)
        {
            _enemyMercServerID.Add(InfoMgr.PTR._pPvPEnemyInfo.pMercenary1.iServerId);
            _listEnemyMercSprite.Add(pMercenaryTable1.srIcon);
        }

        if (pMercenaryTable2 != null)
        {
            _enemyMercServerID.Add(InfoMgr.PTR._pPvPEnemyInfo.pMercenary2.iServerId);
            _listEnemyMercSprite.Add(pMercenaryTable2.srIcon);
        }
    }

    /// <summary>
    /// 인게임 판넬에 적 아이콘 적용 시점
    /// </summary>
    public void SetEnemyIconAndNameSet(out string heroString, out string id, out string transformerString, out List<string> listMerc)
    {
        // Like the player getter, this hands out the cached list object and not a copy.
        heroString = _enemySprite;
        id = _enemyName;
        transformerString = _enemyTransformSprite;
        listMerc = _listEnemyMercSprite;
    }

    #region Pause
    /// <summary>
    /// Resume
    /// </summary>
    protected override void _OnResume()
    {
    }

    /// <summary>
    /// Pause
    /// </summary>
    protected override void _OnPause()
    {
        // _OnResume is empty, so nothing here closes the option panel on resume.
        _PvpOptionPanel.Show();
    }

    protected override void OnApplicationPause(bool isPause)
    {
        // The base handler runs first. Only a pause (true) opens the options, and a resume only
        // reaches the base.
        base.OnApplicationPause(isPause);

        if (isPause)
            _OnPause();
    }
    #endregion

    /// <summary>
    /// 이름 받기
    /// </summary>
    public string GetPlayerId()
    {
        return _playerName;
    }

    void _CbPvPRecord(int result, System.Object Packet)
    {
        // A result of 0 means success. Any other code is cast to eSE_TYPE, and its name is used as
        // the localization key for a lobby message.
        Networks.Log("_CbPvPRecord result : " + result);

        if (result != 0)
        {
            string msg = Localize.Get(((eSE_TYPE)result).ToString());
            LobbyUIController.Inst.showMsgWithBtn(msg, null);
            return;
        }

        // On success, the packet is cast to PvPRecordInfo and stored as the match record.
        InfoMgr.PTR._kMatchRecord = (PvPRecordInfo)Packet;
    }

    public override void ReceiveBuff(Actor actor, int skillId)
    {
        // Hero and transformer buffs show no icon here. Mercenary buffs always go to a player team
        // controller widget, chosen by MercenaryIndex.
        base.ReceiveBuff(actor, skillId);
        switch (actor._eActorType)
        {
            case ActorType.HERO:
            case ActorType.TRANSFORMER:
                break;
            case ActorType.MERCENARY:
                if (actor._eMercIdx == MercenaryIndex.FIRST)
                {
                    _PvpMainPanel.PlayerTeamCtrl()._Merc1Widget.AddBuffIcon(skillId);
                }
                else if (actor._eMercIdx == MercenaryIndex.SECOND)
                {
                    _PvpMainPanel.PlayerTeamCtrl()._Merc2Widget.AddBuffIcon(skillId);
                }
                break;
        }
    }

    public override void RemoveBuff(Actor actor, int skillId)
    {
        // Mirrors ReceiveBuff, removing the icon from the same player-team widget.
        base.RemoveBuff(actor, skillId);
        switch (actor._eActorType)
        {
            case ActorType.HERO:
            case ActorType.TRANSFORMER:
                break;
            case ActorType.MERCENARY:
                if (actor._eMercIdx == MercenaryIndex.FIRST)
                {
                    _PvpMainPanel.PlayerTeamCtrl()._Merc1Widget.RemoveBuffIcon(skillId);
                }
                else if (actor._eMercIdx == MercenaryIndex.SECOND)
                {
                    _PvpMainPanel.PlayerTeamCtrl()._Merc2Widget.RemoveBuffIcon(skillId);
                }
                break;
        }
    }

    protected override void _OnPrintDmg(Actor actor, int dmg, bool critical, DamageText dText, Actor attaker = null)
    {
        // The base gets null instead of the attacker. Actors on the player's side always use the
        // "player damaged" style.
        base._OnPrintDmg(actor, dmg, critical, dText, null);

        Vector3 drawPos = actor.dmgPos;
        switch (actor._ePvpActorType)
        {
            case PvpActorType.MY_HERO:
            case PvpActorType.MY_TRANSFORMER:
            case PvpActorType.MY_MERCENARY1:
            case PvpActorType.MY_MERCENARY2:
                dText.startPlayerDamaged(drawPos, critical, dmg);
                break;
            case PvpActorType.OTHER_HERO:
            case PvpActorType.OTHER_TRANSFORMER:
            case PvpActorType.OTHER_MERCENARY1:
            case PvpActorType.OTHER_MERCENARY2:
                // Hits on enemies are styled by attacker: the player's hero or transformer uses
                // startPlayerHit, the player's mercenaries use startMercHit, and a null or other
                // attacker falls back to startPlayerHit.
                if ((attaker != null)
                    && ((attaker._ePvpActorType == PvpActorType.MY_HERO || attaker._ePvpActorType == PvpActorType.MY_TRANSFORMER))
                    )
                {
                    dText.startPlayerHit(drawPos, critical, dmg);
                }
                else if ((attaker != null)
                    && ((attaker._ePvpActorType == PvpActorType.MY_MERCENARY1 || attaker._ePvpActorType == PvpActorType.MY_MERCENARY2))
                    )
                {
                    dText.startMercHit(drawPos, critical, dmg);
                }
                else
                {
                    dText.startPlayerHit(drawPos, critical, dmg);
                }

                break;
        }
    }

    protected override void _OnPrintDot(Actor actor, int dmg, DotType type, DamageText dText)
    {
        // Dots on the player's side use startDot, and dots on the enemy side use startDamagedDot.
        base._OnPrintDot(actor, dmg, type, dText);

        Vector3 drawPos = actor.dmgPos;
        switch (actor._ePvpActorType)
        {
            case PvpActorType.MY_HERO:
            case PvpActorType.MY_TRANSFORMER:
            case PvpActorType.MY_MERCENARY1:
            case PvpActorType.MY_MERCENARY2:
                dText.startDot(drawPos, type, dmg);
                break;
            case PvpActorType.OTHER_HERO:
            case PvpActorType.OTHER_TRANSFORMER:
            case PvpActorType.OTHER_MERCENARY1:
            case PvpActorType.OTHER_MERCENARY2:
                dText.startDamagedDot(drawPos, type, dmg);
                break;
        }
    }
}
