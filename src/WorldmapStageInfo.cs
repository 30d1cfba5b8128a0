/*
 * Drives the world-map stage detail panel. OpenStageInfoPopup fills it in a fixed order from the
 * stage table: title and story, gold and experience rewards, a grid of enemy slots, three mission
 * conditions with stars, stamina cost, and a lock overlay on fast battle for special dungeons. The
 * enemy grid comes from a per-stage CSV: rows are parsed, duplicates are merged by table id
 * keeping the highest level, the rest are sorted by grade and id, and slots are cloned from the
 * gold slot. The ready button opens a team check whose callback sends a start request, reads the
 * reply packet into InfoMgr and loads the stage. Close destroys the enemy slots and empties the
 * merged list.
 */
using UnityEngine;
using System.Collections.Generic;
using Nettention.Proud;

/// <summary>
/// Button and background clicks arrive through onJJSoundClick and are routed by GameObject name, so
/// the prefab's object names are part of the control flow.
/// </summary>
public class WorldmapStageInfo : UIBase.MainPanel
{
    #region SERIALIZED FIELDS
    /// <summary>
    /// Inspector-set colours for mission condition labels, cleared and not cleared.
    /// </summary>
    public Color _cMissionActive;
    public Color _cMissionDeative;
    #endregion SERIALIZED FIELDS

    #region PRIVATE FIELDS
    StageTbl _tblStage;
    int _iStageId;
    int _iThemeIdx;

    UILabel _lbTitle;
    UILabel _lbStory;

    UILabel _lbCondition1;
    UILabel _lbCondition2;
    UILabel _lbCondition3;

    UISprite _spStar1;
    UISprite _spStar2;
    UISprite _spStar3;

    UIGrid _gdMonster;
    /// <summary>
    /// Number of ordinary enemy slots before the grid stops with a final boss-style slot.
    /// </summary>
    private const int MAX_MONSTER_GRID = 6;

    // Reward
    ItemSlot _pGoldSlot;

    UILabel _lbUserExpTitle;
    UILabel _lbHeroExpTitle;
    UILabel _lbMercenaryExpTitle;
    UILabel _lbSupporterExpTitle;

    UILabel _lbUserExp;
    UILabel _lbHeroExp;
    UILabel _lbMercenaryExp;
    UILabel _lbSupporterExp;

    UILabel _lbNeedAmount;
    UISprite _spStaminaIcon;


    ItemInfo _pFastAutoTiket;

    GameObject _goBtnFastAutoDim;

    StageRandomRewardPopup _pStageRandomRewardPopup;

    /// <summary>
    /// Merged enemy list used for the grid. SetMonsterList appends to it and DestroyList empties
    /// it, so it is expected to be empty when the popup opens.
    /// </summary>
    List<MonIdLevel> _lsMonsterType = new List<MonIdLevel>();

    /// <summary>
    /// One enemy entry from the stage CSV: enemy table id and level.
    /// </summary>
    public struct MonIdLevel
    {
        public int tableId;
        public int level;
    }

    #endregion

    /// <summary>
    /// Binds every widget once and wires the click handlers. The panel starts hidden, and
    /// OpenStageInfoPopup shows it.
    /// </summary>
    protected override void onCreate()
    {
        base.onCreate();
        if( gameObject.activeSelf == true )
        {
            gameObject.SetActive( false );
        }

        _lbTitle = Utils.GetGameObject( gameObject, "Objects/lbTitle" ).GetComponent<UILabel>();
        _lbStory = Utils.GetGameObject( gameObject, "Objects/lbStory" ).GetComponent<UILabel>();

        _spStar1 = Utils.GetGameObject( gameObject, "Objects/spMissionGrade1" ).GetComponent<UISprite>();
        _spStar2 = Utils.GetGameObject( gameObject, "Objects/spMissionGrade2" ).GetComponent<UISprite>();
        _spStar3 = Utils.GetGameObject( gameObject, "Objects/spMissionGrade3" ).GetComponent<UISprite>();

        _lbCondition1 = Utils.GetGameObject( gameObject, "Objects/lbCondition1" ).GetComponent<UILabel>();
        _lbCondition2 = Utils.GetGameObject( gameObject, "Objects/lbCondition2" ).GetComponent<UILabel>();
        _lbCondition3 = Utils.GetGameObject( gameObject, "Objects/lbCondition3" ).GetComponent<UILabel>();
        
        _gdMonster = Utils.GetGameObject( gameObject, "GridMonster" ).GetComponent<UIGrid>();

        // Reward 아이템들 obobj에 클릭이벤트 걸기
        Transform pGridItemTr = Utils.GetGameObject(gameObject, "GridItem").transform;

        // Each child of GridItem opens the random reward popup; OnClickRandomReward picks the
        // reward type by the child's name.
        foreach( Transform t in pGridItemTr )
        {
            UIEventListener.Get(t.gameObject).onClick = OnClickRandomReward;
        }

        // Reward
        Transform pGoldSlot = Utils.GetGameObject( obj, "GoldSlotPivot" ).transform;
        // Gold reward slot at scale 0.45 and depth 10; CreateMonsterInfoList also clones it as the
        // template for every enemy slot.
        _pGoldSlot = ItemSlot.GetObject( pGoldSlot, 0.45f );
        _pGoldSlot.SetDepth( 10 );

        _lbUserExpTitle = Utils.GetGameObject( obj, "Exp/UserExp/lbTxt" ).GetComponent<UILabel>();
        _lbHeroExpTitle = Utils.GetGameObject( obj, "Exp/HeroExp/lbTxt" ).GetComponent<UILabel>();
        _lbMercenaryExpTitle = Utils.GetGameObject( obj, "Exp/MercenaryExp/lbTxt" ).GetComponent<UILabel>();
        _lbSupporterExpTitle = Utils.GetGameObject( obj, "Exp/SupporterExp/lbTxt" ).GetComponent<UILabel>();

        _lbUserExp = Utils.GetGameObject( obj, "Exp/UserExp/lbUserExp" ).GetComponent<UILabel>();
        _lbHeroExp = Utils.GetGameObject( obj, "Exp/HeroExp/lbHeroExp" ).GetComponent<UILabel>();
        _lbMercenaryExp = Utils.GetGameObject( obj, "Exp/MercenaryExp/lbMercenaryExp" ).GetComponent<UILabel>();
        _lbSupporterExp = Utils.GetGameObject( obj, "Exp/SupporterExp/lbSupporterExp" ).GetComponent<UILabel>();

        _lbNeedAmount = Utils.GetGameObject(obj, "Buttons/btnReadyBattle/lbNeedAmount").GetComponent<UILabel>();
        // The stamina icon sits under the cost label, and SetNeedStamina moves it to follow the
        // label's text width.
        _spStaminaIcon = Utils.GetGameObject(_lbNeedAmount.gameObject, "spStaminaIcon").GetComponent<UISprite>();

        // Lock sprite on the fast battle button; CheckIsThisStageSpecialDungeon turns it on or off
        // per stage.
        _goBtnFastAutoDim = Utils.GetGameObject(obj, "Buttons/btnFastAutoBattle/spLock");
        // fadeBg 터치&클릭 이벤트
        GameObject fadeBg = Utils.GetGameObject( obj, "Base/spFadeBg" );
        // Registered with UIEffectSound.NONE because onJJSoundClick plays its own button sound.
        UIEventListener.Get( fadeBg, UIEffectSound.NONE ).onJJClick = onJJSoundClick;

        // Buttons 아래에 있는 오브젝트들에 클릭 이벤트
        GameObject buttons = Utils.GetGameObject( obj, "Buttons" );
        // All children of Buttons share one handler; onJJSoundClick handles only btnReadyBattle
        // and btnFastAutoBattle by name.
        foreach( Transform child in buttons.transform )
        {
            UIEventListener.Get( child.gameObject, UIEffectSound.NONE ).onJJClick = onJJSoundClick;
        }

        // Child reward popup, hidden until a GridItem entry is clicked.
        _pStageRandomRewardPopup = Utils.GetGameObject( obj, "StageRandomRewardPopup" ).GetComponent<StageRandomRewardPopup>();
        _pStageRandomRewardPopup.hide();

        ObjectUtils.SetActive( obj, false );
    }

    /// <summary>
    /// Does nothing when already hidden. Otherwise it clears the enemy grid before hiding, so the
    /// next open starts with an empty grid and list.
    /// </summary>
    public void Close()
    {
        if( gameObject.activeSelf == true )
        {
            SoundSpeaker.Inst.Play( "Sound/UI/sound_popup_open_close" );
            DestroyList();
            gameObject.SetActive( false );
        }
    }

    // 맵 노드 인포 오픈
    public void OpenStageInfoPopup( int stageId )
    {
        // The panel is shown before its contents are filled, and the open sound plays on every
        // call, even when the panel was already visible.
        if( gameObject.activeSelf == false )
        {
            gameObject.SetActive( true );
        }
        SoundSpeaker.Inst.Play( "Sound/UI/sound_popup_open_close" );

        // Stage id, theme index and table row are set first because every setter below reads them.
        _iStageId = stageId;
        _iThemeIdx = WorldmapManager.GetStageTheme( _iStageId );
        _tblStage = StageTblMgr.PTR.Find( _iStageId );

        // _tblStage is used without a null check by SetStageInfo, MakeRewardList and
        // SetStageRewardConditions.
        SetStageInfo();
        MakeRewardList();
        SetMonsterList();
        SetStageRewardConditions();

        SetNeedStamina();

        CheckIsThisStageSpecialDungeon();

        // Advances any running tutorial after the panel is fully filled.
        TutorialMgr.PTR.TutorialNextStep();
    }

    // 스테이지 정보
    void SetStageInfo()
    {
        string name = "";
        string story = "";

        // Stage name and story both come from one string id in the stage row.
        StringMgr.PTR.GetStageStr( _tblStage.iString, out name, out story );

        _lbTitle.text = name;
        _lbStory.text = story;
    }

    // SetStageRewardConditions
    #region SetStageRewardConditions
    void SetStageRewardConditions()
    {
        // Each mission has its own string id; one out variable is reused for all three lookups.
        string missionStr;
        StringMgr.PTR.GetMissionStr(_tblStage.iMission1String, out missionStr);
        _lbCondition1.text = missionStr;

        StringMgr.PTR.GetMissionStr(_tblStage.iMission2String, out missionStr);
        _lbCondition2.text = missionStr;

        StringMgr.PTR.GetMissionStr(_tblStage.iMission3String, out missionStr);
        _lbCondition3.text = missionStr;

        // Mission numbers are 1-based. A cleared mission gets the active colour and lit star, an
        // open one the dim colour and dim star.
        bool bClear1 = InfoMgr.PTR.CheckMissionClear( _iStageId, 1 );
        bool bClear2 = InfoMgr.PTR.CheckMissionClear( _iStageId, 2 );
        bool bClear3 = InfoMgr.PTR.CheckMissionClear( _iStageId, 3 );

        if( bClear1 )
        {
            _lbCondition1.color = _cMissionActive;
            _spStar1.spriteName = "i_star_active";
        }
        else
        {
            _lbCondition1.color = _cMissionDeative;
            _spStar1.spriteName = "i_star_dim";
        }

        if( bClear2 )
        {
            _lbCondition2.color = _cMissionActive;
            _spStar2.spriteName = "i_star_active";
        }
        else
        {
            _lbCondition2.color = _cMissionDeative;
            _spStar2.spriteName = "i_star_dim";
        }

        if( bClear3 )
        {
            _lbCondition3.color = _cMissionActive;
            _spStar3.spriteName = "i_star_active";
        }
        else
        {
            _lbCondition3.color = _cMissionDeative;
            _spStar3.spriteName = "i_star_dim";
        }
    }
    #endregion SetStageRewardConditions

    /// <summary>
    /// Fills the gold slot and the four experience lines straight from the stage row, with no check
    /// of the story team's members.
    /// </summary>
    void MakeRewardList()
    {
        // The reward-4 item id is looked up in the item table, and its i_id is what the gold slot
        // shows.
        ItemTbl itemTbl = ItemTblMgr.PTR.Find( _tblStage.ireward_4_item_id );
        int userExp = _tblStage.iRewardAccountExp;
        int depth = transform.GetComponent<UIPanel>().depth;

        _pGoldSlot.SetSlotItem( itemTbl.i_id, _tblStage.ireward_4_item_amount );
        // Tooltip is turned off on the gold slot; clones made from it for enemies copy its state
        // at clone time.
        _pGoldSlot.SetPossibleShowTooltip( false );

        string userStr = Localize.Get("txt_user");
        string heroStr = Localize.Get("txt_hero");
        string mercenaryStr = Localize.Get("txt_mercenary");
        string supporterStr = Localize.Get("txt_supporter");

        // Same NGUI colour-tag titles as the fast battle reward popup.
        _lbUserExpTitle.text        = string.Format( "[A07F80]{0}[-] [8692A0]EXP[-]", userStr );
        _lbHeroExpTitle.text        = string.Format( "[F8CE5E]{0}[-] [8692A0]EXP[-]", heroStr );
        _lbMercenaryExpTitle.text   = string.Format( "[527AA8]{0}[-] [8692A0]EXP[-]", mercenaryStr );
        _lbSupporterExpTitle.text   = string.Format( "[527AA8]{0}[-] [8692A0]EXP[-]", supporterStr );

        // Prints plain integers with a leading plus, for example 50 becomes "+50".
        _lbUserExp.text = string.Format( "+{0:0}", _tblStage.iRewardAccountExp );
        _lbHeroExp.text = string.Format( "+{0:0}", _tblStage.iRewardHeroExp );
        _lbMercenaryExp.text = string.Format( "+{0:0}", _tblStage.iRewardMercExp );
        _lbSupporterExp.text = string.Format( "+{0:0}", _tblStage.iRewardSupportExp );
    }

    /// <summary>
    /// Reads the stage row again by id and shows its stamina cost as "x" followed by the number,
    /// for example "x6".
    /// </summary>
    void SetNeedStamina()
    {
        StageTbl tblStage = StageTblMgr.PTR.Find( _iStageId );
        if( tblStage == null ) return;
        _lbNeedAmount.text = string.Format("x{0:0}", tblStage.ineed_stamina);

        // Run after the text is set, since the icon position depends on the label's rendered
        // width.
        Vector3 pos = ObjectUtils.GetTextForwardPositionAnchorRight(_spStaminaIcon, _lbNeedAmount);
        _spStaminaIcon.transform.localPosition = pos;
    }

    /// <summary>
    /// Destroy only takes effect at the end of the frame, so DetachChildren removes the old slots
    /// from the grid at once and a later reposition in the same frame does not count them.
    /// </summary>
    public void DestroyList()
    {
        foreach ( Transform child in _gdMonster.transform )
        { 
            Destroy( child.gameObject ); 
        }
        _gdMonster.transform.DetachChildren();
        _lsMonsterType.Clear();
    }

    /// <summary>
    /// Parses, merges and builds the enemy grid in that order; the merge step fills _lsMonsterType,
    /// which the build step reads.
    /// </summary>
    void SetMonsterList()
    {
        // Each stage maps to its own CSV name under the StgMons folder.
        string csvName = WorldmapManager.GetCsvStageName( _iStageId );

        List<MonIdLevel> listMon = new List<MonIdLevel>();
        StageMonsterParsing( listMon, csvName );
        StageMonsterListSort( listMon );
        CreateMonsterInfoList();
    }

    /// <summary>
    /// Appends one MonIdLevel per data row of the stage CSV, skipping the motion-only table id.
    /// </summary>
    public void StageMonsterParsing( List<MonIdLevel> listMon, string csv )
    {
        MonIdLevel monLevel;

        string[] csvStr = ResLoadMgr.PTR.LoadText("Csvs/StgMons/", csv);

        // The row count comes from the header rather than the file length, so rows beyond it are
        // ignored.
        int length = GetStgMonsterLength(csv);

        for (int i = 3; i < length + 3; i++)
        {
            string[] line = csvStr[i].Split(',');
            int idx = 0;

            // Columns are stage index, name key, table id and level; only the last two are kept.
            int iStgIdx = Utils.ToInt32(line[idx]); idx++;
            string szStgNameKey = line[idx]; idx++;
            int tableId = Utils.ToInt32(line[idx]); idx++;
            int level = Utils.ToInt32(line[idx]); idx++;

            // Rows whose table id equals Const.TABLEID_50011 are left out of the list.
            bool onlyMotion = CheckTableIdOnlyForMotion(tableId);
            if( onlyMotion == true )
                continue;


            monLevel.tableId = tableId;
            monLevel.level = level;

            listMon.Add( monLevel );
        }
    }

    /// <summary>
    /// True only for Const.TABLEID_50011.
    /// </summary>
    bool CheckTableIdOnlyForMotion( int tableId )
    {
        if( tableId == Const.TABLEID_50011 ) return true;
        else return false;
    }

    /// <summary>
    /// Loads the CSV again and returns the integer in column 7 of line index 2.
    /// </summary>
    public int GetStgMonsterLength( string csv )
    {
        string[] csvStr = ResLoadMgr.PTR.LoadText("Csvs/StgMons/", csv);
        string[] line = csvStr[2].Split(',');
        int idx = 7;
        int length = Utils.ToInt32(line[idx]);
        return length;
    }

    /// <summary>
    /// Each call below removes at least the first entry, so the loop ends. The result lists one
    /// entry per table id, in order of first appearance.
    /// </summary>
    void StageMonsterListSort( List<MonIdLevel> listMon )
    {
        while (listMon.Count != 0)
        {
            MonIdLevel monLevel = StageMonsterTypeSort(listMon);
            _lsMonsterType.Add( monLevel );
        }
    }

    /// <summary>
    /// Takes the first entry's table id, removes every entry with that id and every entry without
    /// an enemy table, and returns the first entry's id with the highest level seen. Example:
    /// [(5,3),(7,1),(5,8)] returns (5,8) and leaves [(7,1)].
    /// </summary>
    MonIdLevel StageMonsterTypeSort( List<MonIdLevel> listMon )
    {
        // Even if this first entry has no enemy table, it is removed below and still returned.
        MonIdLevel monLevel = listMon[0];

        // i-- after RemoveAt keeps the index on the entry that moved into the removed position.
        for( int i = 0; i < listMon.Count; i++ )
        {
            int tableId = listMon[i].tableId;
            EnemyTbl enemyTbl = EnemyTblMgr.PTR.Find(tableId);
            if( enemyTbl != null )
            {
                // Entries with a different id are kept for a later call.
                if ( tableId != monLevel.tableId) continue;
                if (listMon[i].level > monLevel.level)
                {
                    monLevel = listMon[i];
                }
            }
            listMon.RemoveAt(i);
            i--;
        }
        
        return monLevel;
    }

    /// <summary>
    /// Sorts the merged list, then clones the gold slot once for each shown enemy; the last slot
    /// made is always a boss slot.
    /// </summary>
    void CreateMonsterInfoList()
    {
        // Ascending by grade, then by id, so the last entry has the highest grade.
        _lsMonsterType.Sort( SortEnemy );

        for (int i = 0; i < _lsMonsterType.Count; i++)
        {
            // Entries with id 0 or no enemy table get no slot.
            if( _lsMonsterType[i].tableId == 0 ) continue;

            EnemyTbl enemyTbl = EnemyTblMgr.PTR.Find(_lsMonsterType[i].tableId);
            if( enemyTbl == null ) continue;

            // Each enemy slot is a copy of the gold slot, named MonSlot followed by its 1-based
            // position, and parented to the grid.
            ItemSlot go = Instantiate(_pGoldSlot) as ItemSlot;
            go.name = string.Format("MonSlot" + (i+1));
            go.transform.parent = _gdMonster.transform;
            go.transform.localPosition = new Vector3(0, 0, 1000);

            // Ends the grid at the last entry or once six enemy slots exist. Example with 10
            // entries: indexes 0 to 5 are ordinary slots, and index 6 becomes a boss slot showing
            // entry 9.
            if( i >= WorldmapStageInfo.MAX_MONSTER_GRID || i >=_lsMonsterType.Count-1)
            {
                int id = enemyTbl.i_id;
                int maxCnt = _lsMonsterType.Count-1;

                // When the list is cut short at six, the boss slot shows the last, highest-grade
                // entry instead of the current one.
                if( i!= maxCnt)
                {
                    EnemyTbl bossEnemyTbl = EnemyTblMgr.PTR.Find(_lsMonsterType[maxCnt].tableId);
                    // If that last entry has no table, the loop goes on, and the instantiated slot
                    // stays in the grid without data.
                    if( bossEnemyTbl == null ) continue;

                    id = bossEnemyTbl.i_id;
                }

                // The boss slot is given level 0.
                go.SetSlotBoss( id, 0 );
                go.SetSlotScale( 0.45f );
                go.SetDepth( 10 );

                // No slots are made after the boss slot.
                break;
            }

            go.SetSlotEnemy( enemyTbl.i_id, _lsMonsterType[i].level );
            go.SetSlotScale( 0.45f );
            go.SetDepth( 10 );
        }

        // Asks the grid to lay out the new children.
        _gdMonster.repositionNow = true;
    }

    /// <summary>
    /// Comparer for List.Sort: grade first, then enemy id. Any pair with a missing table compares
    /// as equal.
    /// </summary>
    int SortEnemy(MonIdLevel A, MonIdLevel B)
    {
        EnemyTbl enemyTblA = EnemyTblMgr.PTR.Find( A.tableId );
        EnemyTbl enemyTblB = EnemyTblMgr.PTR.Find( B.tableId );

        if( enemyTblA == null || enemyTblB == null ) return 0;

        int gradeA = enemyTblA.iinfo_grade;
        int gradeB = enemyTblB.iinfo_grade;

        int compareValue = gradeA.CompareTo(gradeB);

        if( compareValue == 0 )
        {
            int idA = enemyTblA.i_id;
            int idB = enemyTblB.i_id;

            compareValue = idA.CompareTo(idB);
        }

        return compareValue;
    }

    /// <summary>
    /// Plays the button sound itself, then defers to the base handler before routing by the clicked
    /// object's name.
    /// </summary>
    public override void onJJSoundClick(GameObject go, UIEffectSound UISound)
    {
        SoundSpeaker.Inst.Play( "Sound/UI/sound_basic_button" );

        base.onJJSoundClick(go, UISound);

        switch( go.name )
        {
            case "spFadeBg":
            {
                Close();
            }
            break;

            case "btnReadyBattle":
            {
                // Passes 3 to CheckiAvailableInventoryCount and stops here when it returns false.
                bool availableInvenCount = InfoMgr.PTR.CheckiAvailableInventoryCount(3);
                if(availableInvenCount == false)
                {
                    return;
                }

                TeamInfo storyTeamInfo = InfoMgr.PTR.GetStoryTeamInfo();
                // DungeonEnter runs later as the team check popup's callback, after this panel has
                // been closed below.
                LobbyUIController.Inst.ShowTeamCheckPopup(_iStageId, storyTeamInfo, DungeonEnter);
                Close();
            }
            break;
			// Opens the fast battle popup for this stage and leaves this panel open.
			case "btnFastAutoBattle":
            {
                LobbyUIController.Inst.ShowFastBattlePopup(_iStageId);

			}
			break;
        }
    }

    /// <summary>
    /// Called with a 1-based theme id. Special dungeons are blocked once today's entry count
    /// reaches the stage's daily limit, and normal stages need non-zero stamina. Both kinds show
    /// the loading overlay and send their start request with _cbDungeonEnter as the reply handler.
    /// </summary>
    void DungeonEnter(int themeId)
    {
        if (WorldmapManager.IsHighSpecialDungeon(_iStageId) == true)
        {
            // lsTheme is 0-based, so theme 1 uses lsTheme[0].
            int dungeonCnt = InfoMgr.PTR._pWorldmapInfo.lsTheme[themeId - 1].iSpecialHighDungeonCnt;
            StageTbl tblTemp = StageTblMgr.PTR.Find(_iStageId);

            if (tblTemp == null)
            {
                return;
            }

            int dailyEnterMaxCount = tblTemp.ilimit_daily_count;

            // Example: with a limit of 3, a count of 3 blocks entry and a count of 2 allows it.
            if (dungeonCnt >= dailyEnterMaxCount)
            {
                string strMsg = Localize.Get("msg_daily_enter_count_limited");

                LobbyUIController.Inst.showMsgWithBtn(strMsg, null);
                return;
            }

            LobbyUIController.Inst.mLoading.show();
            NetworkMain.Instance.Stage_RequestSpecialPlayStart( _iStageId, _cbDungeonEnter );
        }
        else if (WorldmapManager.IsLowSpecialDungeon(_iStageId) == true)
        {
            int dungeonCnt = InfoMgr.PTR._pWorldmapInfo.lsTheme[themeId - 1].iSpecialLowDungeonCnt;
            StageTbl tblTemp = StageTblMgr.PTR.Find(_iStageId);

            if( tblTemp == null )
            {
                return;
            }

            int dailyEnterMaxCount = tblTemp.ilimit_daily_count;

            if( dungeonCnt >= dailyEnterMaxCount )
            {
                string strMsg = Localize.Get("msg_daily_enter_count_limited");

                LobbyUIController.Inst.showMsgWithBtn( strMsg, null );
                return;
            }

            LobbyUIController.Inst.mLoading.show();
            NetworkMain.Instance.Stage_RequestSpecialPlayStart(_iStageId, _cbDungeonEnter);
        }
        else
        {
            // Only zero stamina is checked here, not the stage's ineed_stamina.
            if (InfoMgr.PTR._kAccountInfo.iStamina == 0)
            {
                LobbyUIController.Inst.showMsgWithBtnInKey( "msg_not_enough_stamina", null );
                return;
            }
            LobbyUIController.Inst.mLoading.show();
            NetworkMain.Instance.Stage_RequestStagePlayStart(_iStageId, _cbDungeonEnter);
        }
    }

    /// <summary>
    /// Reply to either start request. It hides the loading overlay, stops on any non-OK code, reads
    /// the packet for this dungeon kind, then loads the stage and unregisters all timers.
    /// </summary>
    void _cbDungeonEnter( int result, Nettention.Proud.ByteArray packet )
    {
        Networks.Log("_cbCheckStamina result : " + ((eSE_TYPE)result).ToString());

        LobbyUIController.Inst.mLoading.hide();

        // The error text is looked up by the eSE_TYPE member's name.
        if( result != (int)eSE_TYPE.eSE_OK )
        {
            string strMsg = Networks.Msg.Get(((eSE_TYPE)result).ToString());
            LobbyUIController.Inst.showMsgWithBtn(strMsg, null);
            return;
        }

        // Fields are read in order, so the read sequence below must follow the packet layout for
        // each dungeon kind.
        Nettention.Proud.Message pMsg = new Nettention.Proud.Message(packet);
        if (WorldmapManager.IsHighSpecialDungeon(_iStageId) == true ||
            WorldmapManager.IsLowSpecialDungeon(_iStageId) == true ||
            WorldmapManager.IsDailyDungeon(_iStageId) == true)
        {
            // Special and daily dungeons send one byte first; it is stored only for high and low
            // special dungeons.
            byte iBonusCnt;
            pMsg.Read(out iBonusCnt);

            if (WorldmapManager.IsHighSpecialDungeon(_iStageId) == true)
            {
                // Indexed with _iThemeIdx from when the popup opened, not the themeId given to
                // DungeonEnter.
                InfoMgr.PTR._pWorldmapInfo.lsTheme[_iThemeIdx - 1].iSpecialHighDungeonCnt = (int)iBonusCnt;
            }
            else if (WorldmapManager.IsLowSpecialDungeon(_iStageId) == true)
            {
                InfoMgr.PTR._pWorldmapInfo.lsTheme[_iThemeIdx - 1].iSpecialLowDungeonCnt = (int)iBonusCnt;
            }
        }
        if (WorldmapManager.IsHighSpecialDungeon(_iStageId) == false &&
            WorldmapManager.IsLowSpecialDungeon(_iStageId) == false &&
            WorldmapManager.IsDailyDungeon(_iStageId) == false)
        {
            // Normal stages send a random monster flag. Earlier random monster data is cleared
            // before it is checked.
            byte iIsRandom;
            pMsg.Read(out iIsRandom);
            InfoMgr.PTR.ClearRandomMonInfo();
            // A non-zero flag is followed by an int grade and a byte count.
            if (iIsRandom != (byte)0)
            {
                int mon_grade;
                byte mon_count;
                pMsg.Read(out mon_grade);
                pMsg.Read(out mon_count);
                InfoMgr.PTR.RandomMonSetting(mon_grade, mon_count);
            }
        }

        // Runs only after the reply data has been stored in InfoMgr.
        StartGame();

        Timer.PTR.AllUnregister();
    }

    /// <summary>
    /// Records the last played stage, with 0 meaning this is the first play of the stage, then
    /// shows loading and loads the stage scene.
    /// </summary>
    void StartGame()
    {
        if( InfoMgr.PTR._pWorldmapInfo.CheckStageFirstPlay( _iStageId ) )
        {
            InfoMgr.PTR._pWorldmapInfo.iLastPlayStageId = 0;
        }
        else
        {
            InfoMgr.PTR._pWorldmapInfo.iLastPlayStageId = _iStageId;
        }

        LobbyUIController.Inst.mLoading.show();

        StageSelector.LoadStage(_iStageId);
    }

    /// <summary>
    /// The fast battle lock sprite is shown for high and low special dungeons and hidden for every
    /// other stage.
    /// </summary>
    void CheckIsThisStageSpecialDungeon()
    {
        bool firstCheck = WorldmapManager.IsHighSpecialDungeon(_iStageId);

        bool secondCheck = WorldmapManager.IsLowSpecialDungeon(_iStageId);

        int _iStageThemeId = InfoMgr.PTR.GetLastThemeIndex();


        if (firstCheck || secondCheck)
        {
            ObjectUtils.SetActive(_goBtnFastAutoDim, true);

        }
        else
        {
            ObjectUtils.SetActive(_goBtnFastAutoDim, false);
        }
    }

    /// <summary>
    /// Shows the random reward popup for this stage, choosing index and type by the clicked child's
    /// name; any other name does nothing.
    /// </summary>
    void OnClickRandomReward(GameObject go)
    {
        switch( go.name )
        {
            case "StrengItem":
            {
                _pStageRandomRewardPopup.show(_iStageId , 1, StageRandomRewardPopup.eREWARD_TYPE.STRENG_ITEM);
            }
            break;

            case "EquipItem":
            {
                _pStageRandomRewardPopup.show(_iStageId , 2, StageRandomRewardPopup.eREWARD_TYPE.EQUIP_ITEM);
            }
            break;

            case "ConsumableItem":
            {
                _pStageRandomRewardPopup.show(_iStageId, 3, StageRandomRewardPopup.eREWARD_TYPE.CONSUMABLE_ITEM);
            }
            break;
        }
    }
}
