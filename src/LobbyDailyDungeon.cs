/*
 * Runs the lobby panel for daily dungeons. When the panel comes to the top, it reads today's
 * dungeon type and the saved grade, and UpdateUI turns dungeon plus grade into a stage ID.
 * UpdateUI then redraws the tabs, labels, monster grid, stamina cost and remaining plays. Tab,
 * grade and reward-slot clicks pick their case by GameObject name and call UpdateUI again. Each
 * monster grid is built from a stage CSV once and reused until the grade changes. The ready button
 * checks plays and inventory, shows a team check popup, asks the server to start, and loads the
 * stage on success.
 */
using System.Collections.Generic;
using UnityEngine;
using Nettention.Proud;

public class LobbyDailyDungeon : UIBase.MainPanel
{
	/// <summary>
	/// One monster row from the stage CSV: the enemy table id and the level it appears at.
	/// </summary>
	public struct MonIdLevel
	{
		public int tableId;
		public int level;
	}

	private const int MAX_MONSTER_GRID = 6;

	/// <summary>
	/// Values are cast from the server's byte for today's dungeon, so their order must match those
	/// numbers; only EXP through SIBELON have tabs, at indices 0 to 4.
	/// </summary>
	private enum eDailyDungeon
	{
		NONE = 0,
		SUNDAY,
		EXP,
		GOLD,
		ENCHANT,
		STARSTONE,
		SIBELON,
		SATURDAY,
	}

	/// <summary>
	/// Today's open dungeon as the server reports it; SUNDAY and SATURDAY open every tab.
	/// </summary>
	eDailyDungeon	m_eTodayDungeon;
	eDailyDungeon	m_eSelectedDungeon = eDailyDungeon.EXP;

	/// <summary>
	/// Stored in options as an int, where 0 (NONE) falls back to LOW.
	/// </summary>
	private enum eDungeonGrade
	{
		NONE = 0,
		LOW,
		MIDDLE,
		HIGH,
	}

	eDungeonGrade	m_eSelectedGrade = eDungeonGrade.LOW;
	/// <summary>
	/// Grade before the last grade click, used to detect a real change and clear the cached monster
	/// grids.
	/// </summary>
	eDungeonGrade	m_ePrevGrade = eDungeonGrade.LOW;

	/// <summary>
	/// Indexed by child order under DailyDungeonList: 0 EXP, 1 GOLD, 2 ENCHANT, 3 STARSTONE, 4
	/// SIBELON, as each Set...Dungeon method assumes.
	/// </summary>
	UIToggle[]		m_arTgDailyDungeons = new UIToggle[5];
	GameObject[]	m_arDimDungeons = new GameObject[5];
	UILabel 		m_lbDungeonName;
    UILabel         m_lbDungeonDescription;
	UILabel			m_lbSelectedGrade;
	GameObject		m_goGradeList;
	
	/** 몬스터  */
	UIGrid[]		m_arGdMonsters = new UIGrid[5];

	UILabel m_lbNeedStamina;
	UISprite m_spStaminaIcon;

	UILabel		m_lbPlayCount;

	int			m_iStageID;					//! 스테이지 ID
	/// <summary>
	/// Dim overlay on the ready button, shown whenever the selected dungeon is closed today.
	/// </summary>
	GameObject m_goDimBtn;
	/// <summary>
	/// Plays left for the selected stage, set by SetNeedStaminaAndPlayCount and checked by
	/// OnClickReady; it can be zero or negative.
	/// </summary>
	int m_iRemainPlayCnt;
	/// <summary>
	/// Highest-level entry per monster type, filled through StageMonsterTypeSort and read by
	/// CreateMonsterInfoList.
	/// </summary>
	List<MonIdLevel>	m_lsMonsterType = new List<MonIdLevel>();
    
	protected override void onCreate()
	{
		base.onCreate();

		Transform tfDungeonTabs = Utils.GetGameObject(obj, "DailyDungeonList").transform;
		// Child order sets the index into both tab arrays, so the hierarchy must have at most five
		// children, in EXP to SIBELON order.
		int idx = 0;
		foreach (Transform tr in tfDungeonTabs) 
		{
			// Every tab shares OnClickDungeon, which reads the clicked object's name.
			UIEventListener.Get(tr.gameObject).onClick = OnClickDungeon;
			m_arTgDailyDungeons[idx] = tr.GetComponent<UIToggle>();
			m_arDimDungeons[idx] = Utils.GetGameObject(tr.gameObject, "spDim");
			idx++;
		}

		Transform tfMonsterGrids = Utils.GetGameObject(obj, "DungeonInfo/Monster").transform;
		idx = 0;
		// One grid per dungeon, in the same order as the tabs; at most five children fit.
		foreach (Transform tr in tfMonsterGrids) 
		{
			m_arGdMonsters[idx] = tr.GetComponent<UIGrid>();
			idx++;
		}

		/** 보상  */
		Transform tfRewardSlots = Utils.GetGameObject(obj, "DungeonInfo/Reward").transform;
		// Reward slots sit two levels deep; OnClickRewardSlot tells them apart by name.
		foreach(Transform trRewardSlots in tfRewardSlots)
		{
			foreach(Transform trRewardSlot in trRewardSlots)
			{
				UIEventListener.Get( trRewardSlot.gameObject ).onClick = OnClickRewardSlot;	
			}
		}

		m_lbDungeonName = Utils.GetGameObject(obj, "DungeonInfo/lbName").GetComponent<UILabel>();
        m_lbDungeonDescription = Utils.GetGameObject(obj, "DungeonInfo/lbDescription").GetComponent<UILabel>();

		m_lbSelectedGrade = Utils.GetGameObject(obj, "DungeonInfo/GradeLTab/lbSelectedGrade").GetComponent<UILabel>();
		m_goGradeList = Utils.GetGameObject(obj, "DungeonInfo/GradeLTab/GradeList");

		m_lbNeedStamina = Utils.GetGameObject( obj, "btnReady/lbStaminaCnt" ).GetComponent<UILabel>();
		m_spStaminaIcon = Utils.GetGameObject( obj, "btnReady/lbStaminaCnt/spIcon" ).GetComponent<UISprite>();

		m_lbPlayCount = Utils.GetGameObject( obj, "PlayCount/lbCount" ).GetComponent<UILabel>();

		m_goDimBtn = Utils.GetGameObject( obj, "btnReady/spDim" );
		GameObject btnGrade = Utils.GetGameObject(obj, "DungeonInfo/GradeLTab");
		// The tab header and the three grade entries share OnClickGrade, which switches on the
		// clicked object's name.
		UIEventListener.Get(btnGrade).onClick = OnClickGrade;
		btnGrade = Utils.GetGameObject(m_goGradeList, "Low");
		UIEventListener.Get(btnGrade).onClick = OnClickGrade;
		btnGrade = Utils.GetGameObject(m_goGradeList, "Middle");
		UIEventListener.Get(btnGrade).onClick = OnClickGrade;
		btnGrade = Utils.GetGameObject(m_goGradeList, "High");
		UIEventListener.Get(btnGrade).onClick = OnClickGrade;

		GameObject btnReady = Utils.GetGameObject(obj, "btnReady");
		UIEventListener.Get(btnReady).onClick = OnClickReady;
	}

	public override void onTopRegistered(UIKey topPanel)
    {
        base.onTopRegistered(topPanel);

		// The selection defaults to today's dungeon, but SetAllDungeonOpen runs afterwards and
		// switches it to EXP on SUNDAY or SATURDAY.
		m_eTodayDungeon = (eDailyDungeon)InfoMgr.PTR._pDailyInfo.byTodayDailyDungeonType;
		m_eSelectedDungeon = m_eTodayDungeon;	//!오늘 던전이 기본으로 선택된다.

		SetAllDungeonOpen();

		// Restore the saved grade; an unset value of 0 maps to NONE and is treated as LOW.
		m_eSelectedGrade = (eDungeonGrade)OptionMgr.PTR._iDailyDungeonGrade;
		if( m_eSelectedGrade == eDungeonGrade.NONE )
		{
			m_eSelectedGrade = eDungeonGrade.LOW;
		}
		// Keep the previous grade in step, so the first grade click clears grids only if it really
		// changes the grade.
		m_ePrevGrade = m_eSelectedGrade;

		UpdateUI();
    }

	public override void onTopReleased(UIKey topPanel)
	{
		base.onTopReleased(topPanel);
	}

	public override bool onBackPressed ()
	{
		// Close an open grade dropdown, then let the base panel handle the back press as well.
		if(m_goGradeList.activeSelf)
			ObjectUtils.SetActive(m_goGradeList, false);

		return base.onBackPressed();
	}

	void UpdateUI()
	{	//! 던전 ID , 
		// The stage ID must come first, because the monster list, stamina cost and play count all
		// read m_iStageID.
		m_iStageID = GetStageID();
		SetGradeTab();
		SetSelectrdDungeon();
	}

	void SetAllDungeonOpen()
	{	//! 일요일과 토요일에만 모든 던전들이 오픈된다.
		// This only undims the tabs; on other days each Set...Dungeon call sets the dim for its
		// own tab.
		if(m_eTodayDungeon == eDailyDungeon.SUNDAY || m_eTodayDungeon == eDailyDungeon.SATURDAY)
		{
			m_eSelectedDungeon = eDailyDungeon.EXP;

			for(int idx = 0; idx < m_arDimDungeons.Length; idx ++)
				ObjectUtils.SetActive(m_arDimDungeons[idx], false);
		}
	}
	
	void SetExpDungeon()
	{	//! 경험치 던전 선택 상태 묘사
		// Each Set...Dungeon method runs the same steps for its own tab index. It selects the
		// toggle and dims both the tab and the ready button unless today is that dungeon, SUNDAY
		// or SATURDAY. It then sets the name, the grade description, the monster grid and the
		// stamina and play count.
		m_arTgDailyDungeons[0].value = true;

		if(m_eTodayDungeon == eDailyDungeon.EXP || 
			m_eTodayDungeon == eDailyDungeon.SUNDAY || 
			m_eTodayDungeon == eDailyDungeon.SATURDAY)
		{//!경험치던전 오픈된날
			ObjectUtils.SetActive(m_arDimDungeons[0], false);
			ObjectUtils.SetActive(m_goDimBtn, false);
		}
		else
		{
			ObjectUtils.SetActive(m_arDimDungeons[0], true);
			ObjectUtils.SetActive(m_goDimBtn, true);
		}

		m_lbDungeonName.text = "EXP DUNGEON";

        // A grade outside LOW to HIGH matches no branch and leaves the previous description text.
        if(m_eSelectedGrade == eDungeonGrade.LOW)
            m_lbDungeonDescription.text = Localize.Get("txt_ExpDungeon L");
        else if (m_eSelectedGrade == eDungeonGrade.MIDDLE)
            m_lbDungeonDescription.text = Localize.Get("txt_ExpDungeon M");
        else if (m_eSelectedGrade == eDungeonGrade.HIGH)
            m_lbDungeonDescription.text = Localize.Get("txt_ExpDungeon H");

		// The grid is built only if empty, so returning to a tab reuses the slots made earlier for
		// the same grade.
		SetMonsterList(m_arGdMonsters[0]);
		SetNeedStaminaAndPlayCount();
	}

	void SetGoldDungeon()
	{	//! 골드 던전 선택 상태 묘사
		m_arTgDailyDungeons[1].value = true;
		if(m_eTodayDungeon == eDailyDungeon.GOLD || 
			m_eTodayDungeon == eDailyDungeon.SUNDAY || 
			m_eTodayDungeon == eDailyDungeon.SATURDAY)
		{
			ObjectUtils.SetActive(m_arDimDungeons[1], false);
			ObjectUtils.SetActive(m_goDimBtn, false);
		}
		else
		{
			ObjectUtils.SetActive(m_arDimDungeons[1], true);
			ObjectUtils.SetActive(m_goDimBtn, true);
		}

		m_lbDungeonName.text = "GOLD DUNGEON";

		if(m_eSelectedGrade == eDungeonGrade.LOW)
            m_lbDungeonDescription.text = Localize.Get("txt_GoldDungeon L");
        else if (m_eSelectedGrade == eDungeonGrade.MIDDLE)
            m_lbDungeonDescription.text = Localize.Get("txt_GoldDungeon M");
        else if (m_eSelectedGrade == eDungeonGrade.HIGH)
            m_lbDungeonDescription.text = Localize.Get("txt_GoldDungeon H");

		SetMonsterList(m_arGdMonsters[1]);
		SetNeedStaminaAndPlayCount();
	}

	void SetEnchantDungeon()
	{	//! 인챈트 던전 선택 상태 묘사
		m_arTgDailyDungeons[2].value = true;
		if(m_eTodayDungeon == eDailyDungeon.ENCHANT || 
			m_eTodayDungeon == eDailyDungeon.SUNDAY || 
			m_eTodayDungeon == eDailyDungeon.SATURDAY)
		{
			ObjectUtils.SetActive(m_arDimDungeons[2], false);
			ObjectUtils.SetActive(m_goDimBtn, false);
		}
		else
		{
			ObjectUtils.SetActive(m_arDimDungeons[2], true);
			ObjectUtils.SetActive(m_goDimBtn, true);
		}
		m_lbDungeonName.text = "ENCHANT DUNGEON";

		if(m_eSelectedGrade == eDungeonGrade.LOW)
            m_lbDungeonDescription.text = Localize.Get("txt_EnchantDungeon L");
        else if (m_eSelectedGrade == eDungeonGrade.MIDDLE)
            m_lbDungeonDescription.text = Localize.Get("txt_EnchantDungeon M");
        else if (m_eSelectedGrade == eDungeonGrade.HIGH)
            m_lbDungeonDescription.text = Localize.Get("txt_EnchantDungeon H");

		SetMonsterList(m_arGdMonsters[2]);
		SetNeedStaminaAndPlayCount();
	}

	void SetStarstoneDungeon()
	{	//! 스타스톤 던전 선택 상태 묘사
		m_arTgDailyDungeons[3].value = true;
		if(m_eTodayDungeon == eDailyDungeon.STARSTONE || 
			m_eTodayDungeon == eDailyDungeon.SUNDAY || 
			m_eTodayDungeon == eDailyDungeon.SATURDAY)
		{
			ObjectUtils.SetActive(m_arDimDungeons[3], false);
			ObjectUtils.SetActive(m_goDimBtn, false);
		}
		else
		{
			ObjectUtils.SetActive(m_arDimDungeons[3], true);
			ObjectUtils.SetActive(m_goDimBtn, true);
		}
		m_lbDungeonName.text = "STARSTONE DUNGEON";

		if(m_eSelectedGrade == eDungeonGrade.LOW)
            m_lbDungeonDescription.text = Localize.Get("txt_StarstoneDungeon L");
        else if (m_eSelectedGrade == eDungeonGrade.MIDDLE)
            m_lbDungeonDescription.text = Localize.Get("txt_StarstoneDungeon M");
        else if (m_eSelectedGrade == eDungeonGrade.HIGH)
            m_lbDungeonDescription.text = Localize.Get("txt_StarstoneDungeon H");

		SetMonsterList(m_arGdMonsters[3]);
		SetNeedStaminaAndPlayCount();
	}

	void SetSibelonDungeon()
	{	//! 시벨론 던전 선택 상태 묘사
		m_arTgDailyDungeons[4].value = true;
		if(m_eTodayDungeon == eDailyDungeon.SIBELON || 
			m_eTodayDungeon == eDailyDungeon.SUNDAY || 
			m_eTodayDungeon == eDailyDungeon.SATURDAY)
		{
			ObjectUtils.SetActive(m_arDimDungeons[4], false);
			ObjectUtils.SetActive(m_goDimBtn, false);
		}
		else
		{
			ObjectUtils.SetActive(m_arDimDungeons[4], true);
			ObjectUtils.SetActive(m_goDimBtn, true);
		}
		m_lbDungeonName.text = "SIBELON DUNGEON";

		if(m_eSelectedGrade == eDungeonGrade.LOW)
            m_lbDungeonDescription.text = Localize.Get("txt_SibelonDungeon L");
        else if (m_eSelectedGrade == eDungeonGrade.MIDDLE)
            m_lbDungeonDescription.text = Localize.Get("txt_SibelonDungeon M");
        else if (m_eSelectedGrade == eDungeonGrade.HIGH)
            m_lbDungeonDescription.text = Localize.Get("txt_SibelonDungeon H");

		SetMonsterList(m_arGdMonsters[4]);
		SetNeedStaminaAndPlayCount();
	}

	void SetSelectrdDungeon()
	{
		// NONE, SUNDAY and SATURDAY have no case; if the selection is NONE, nothing here is
		// redrawn.
		switch(m_eSelectedDungeon)
		{
			case eDailyDungeon.EXP: 		SetExpDungeon(); 		break;
			case eDailyDungeon.GOLD: 		SetGoldDungeon(); 		break;
			case eDailyDungeon.ENCHANT: 	SetEnchantDungeon(); 	break;
			case eDailyDungeon.STARSTONE: 	SetStarstoneDungeon(); 	break;
			case eDailyDungeon.SIBELON: 	SetSibelonDungeon(); 	break;
		}
	}

	void SetGradeTab()
	{	//! 그레이드 선택 상태 묘사
		/** 그레이드 선택 리스트 닫아 준다.  */
		if(m_goGradeList.activeSelf)
			ObjectUtils.SetActive(m_goGradeList, false);

		// Each label is the localized grade name followed by a space and a down arrow.
		switch(m_eSelectedGrade)
		{
			case eDungeonGrade.LOW:
				string low = Localize.Get("txt_grade_low");
				m_lbSelectedGrade.text = string.Format("{0} ▼", low);	break;
			case eDungeonGrade.MIDDLE:
				string middle = Localize.Get("txt_grade_middle");
				m_lbSelectedGrade.text = string.Format("{0} ▼", middle);	break;
			case eDungeonGrade.HIGH:
				string high = Localize.Get("txt_grade_high");
				m_lbSelectedGrade.text = string.Format("{0} ▼", high);	break;
		}
	}
    
	void SetMonsterList(UIGrid gdMonster)
	{	//! 등장몬스터 Grid UI 묘사
	    // Existing slots mean this grid was already built for the current grade; OnClickGrade
	    // empties all grids when the grade changes.
	    if( gdMonster.GetChildList().Count > 0 )
	        return;

		// 몬스터 리스트 초기화
		m_lsMonsterType.Clear();

		// The stage's CSV name locates the monster table under Csvs/StgMons/.
		string csv = WorldmapManager.GetCsvStageName(m_iStageID);

		List<MonIdLevel>	lsMonId = new List<MonIdLevel>();

		// Parse the raw rows, collapse them to one entry per monster type in m_lsMonsterType, then
		// draw slots from that list.
		StageMonsterParsing( lsMonId, csv);

		StageMonsterListSort(lsMonId);

		CreateMonsterInfoList(gdMonster);
	}

	//////////////////////////////////////////////////////////////////////////
	//스테이지별 몬스터 파싱(몬스터종류)
	public void StageMonsterParsing(List<MonIdLevel> listMon, string csv)
	{
		// Monster rows start at index 3 and their count comes from row 2, so rows 3 through
		// Count+2 are read; for example, a count of 4 reads rows 3, 4, 5 and 6.
		string[] lstStrTemp = ResLoadMgr.PTR.LoadText( "Csvs/StgMons/", csv );

		// TableID 읽어오기
		int Count = GetStgMonsterLength( csv );

		for (int idx = 3; idx < (Count+3); idx++)
		{
			MonIdLevel monIdLevel = new MonIdLevel();
			
			// Columns used: 0 index, 1 wave type, 2 enemy table id, 3 level; the first two are
			// read but not kept.
			string[] strTemp = lstStrTemp[idx].Split(',');
			
			int i = 0;
			int idxTmp = Utils.ToInt32(strTemp[i]);
			string wavetype = strTemp[++i];
		    int monTableid = Utils.ToInt32(strTemp[++i]);
			int monLevel = Utils.ToInt32(strTemp[++i]);
			
			// Rows whose table id CheckTableIdOnlyForMotion flags are left out of the list.
			bool isMotionMonster = CheckTableIdOnlyForMotion(monTableid);
			if(isMotionMonster) continue;

			monIdLevel.tableId = monTableid;
			monIdLevel.level = monLevel;
			listMon.Add(monIdLevel);			
		}
	}	

	//////////////////////////////////////////////////////////////////////////
	//해당 챕터의 스테이지 별 몬스터리스트 개수
	public int GetStgMonsterLength( string csv )
	{
		// Loads the same text again and reads column 7 of row 2 as the number of monster rows.
		string[] lstStrTemp = ResLoadMgr.PTR.LoadText( "Csvs/StgMons/", csv );
		string[] strTemp = lstStrTemp[2].Split(',');	//! 2번 줄의 몬스터 개수정보
		int Count = Utils.ToInt32(strTemp[7]);
		
		return Count;
	}

	////////////////////////////////////////////////////////////////////////////////////////////
	private bool CheckTableIdOnlyForMotion(int tableId)
	{
		if(tableId == 50011)	return true;	// 연출용 몬스터 제외
		
		return false;
	}

	//몬스터 종류에 모두 분류
	private void StageMonsterListSort(List<MonIdLevel> listMon)
	{		
		// 리스트가 비어있을 때까지 반복 (몬스터 타입이 더 이상 없을때까지)
		while (listMon.Count!=0)
		{
			//해당 몬스터 중 가장 레벨이 높은 몬스터 찾기(몬스터정보와 해당 레벨)
			MonIdLevel pMin = StageMonsterTypeSort(listMon);
			
			//다음에 출력할 몬스터 리스트에 저장
			m_lsMonsterType.Add(pMin);			
		}
		
	}

	//하나의 몬스터의 모든 정보 찾기 ( 레벨이 가장 높은 몬스터 찾기 )
	MonIdLevel StageMonsterTypeSort(List<MonIdLevel> listMon)
	{
		// Takes the first entry's type, then walks the list. It removes every entry of that type
		// and every entry whose enemy lookup fails, keeping the highest level seen; entries of
		// other known types stay for the next call. Index 0 is always removed, so the caller's
		// loop until empty ends. Example: [(A,3),(B,5),(A,7)] returns (A,7) and leaves [(B,5)].
		MonIdLevel pMin = listMon[0];
		
		for (int i=0; i<listMon.Count; i++)
		{
			int curTableId = listMon[i].tableId;

			EnemyTbl pEnenmy = EnemyTblMgr.PTR.Find(curTableId);
			
			if( pEnenmy != null )
			{
				if (curTableId != pMin.tableId)	continue;
				
				if (listMon[i].level > pMin.level)
				{
					pMin = listMon[i];
				}
			}
			
			// Removing shifts later items down, so i steps back to revisit the same index.
			listMon.RemoveAt(i);
			i--;
		}
		
		return pMin;
	}

	void CreateMonsterInfoList(UIGrid gdMonster)
	{	//! 몬스터슬롯 생성 및 묘사
		// Sorting by grade, then id, through SortEnemy decides which entry is last and so ends up
		// in the boss slot.
		m_lsMonsterType.Sort(SortEnemy);

		for(int i=0; i<m_lsMonsterType.Count; i++)
		{
			// Skipped entries still advance i, which counts toward the six regular slots.
			if (m_lsMonsterType[i].tableId == 0) continue;

		    EnemyTbl pEnemy = EnemyTblMgr.PTR.Find(m_lsMonsterType[i].tableId);
		    if (pEnemy == null)
		        continue;

		    ItemSlot monsterInfo = ItemSlot.GetObject(gdMonster.transform, 0.4f);
			monsterInfo.name = string.Format("MonSlot" + (i + 1));
			monsterInfo.transform.parent = gdMonster.transform;
			monsterInfo.transform.localPosition = new Vector3( 0, 0, 1000f );	//! 모두 가운데로 오게 한다

			// Index 6 onward, or the last entry, becomes the boss slot and ends the loop. Example:
			// with ten entries, indices 0 to 5 are regular and index 6 shows entry 9 as the boss;
			// with three entries, 0 and 1 are regular and 2 is the boss.
			if (i >= MAX_MONSTER_GRID || i >= m_lsMonsterType.Count - 1)
			{
				//! 보스몬스터
				int monster_tid = pEnemy.i_id;
				int lastIdx = m_lsMonsterType.Count - 1;
				
				// When the loop is cut off early, the boss shown is the list's last entry, not the
				// current one.
				if (i != lastIdx)
				{
					EnemyTbl pBOSSEnemy = EnemyTblMgr.PTR.Find(m_lsMonsterType[lastIdx].tableId);
					if (pBOSSEnemy==null) continue;
					
					monster_tid = pBOSSEnemy.i_id;
				}
				monsterInfo.SetSlotBoss(monster_tid, 0);
				monsterInfo.SetDepth(10);
				break;
			}
			
			monsterInfo.SetSlotEnemy(pEnemy.i_id, m_lsMonsterType[i].level);
			monsterInfo.SetDepth(10);
		}

		// Ask the grid to lay out the newly added children.
		gdMonster.repositionNow = true;
	}

	int SortEnemy(MonIdLevel A, MonIdLevel B)
	{
		EnemyTbl pEnemyA = EnemyTblMgr.PTR.Find(A.tableId);
		EnemyTbl pEnemyB = EnemyTblMgr.PTR.Find(B.tableId);

	    // If either enemy is missing from the table, the pair counts as equal.
	    if(pEnemyA == null || pEnemyB == null) return 0;

		
		// Ascending by grade, then by enemy id; for example, grades 1 and 2 put the grade 1 enemy
		// first.
		int comparedValue = pEnemyA.iinfo_grade.CompareTo(pEnemyB.iinfo_grade);
		
		// 랭크가 같을 때에는 몬스터 TID 순으로 정리
		if (comparedValue == 0)	// 0은 서로 일치함을 나타냄.
			comparedValue = pEnemyA.i_id.CompareTo(pEnemyB.i_id);
		
		return comparedValue;
	}

	void OnClickDungeon(GameObject go)
	{
        SoundSpeaker.Inst.Play("Sound/UI/sound_basic_button");
		// An unmatched name keeps the current selection, but the UI is still redrawn.
		switch(go.name)
		{
			case "ExpDungeon" : 		
				m_eSelectedDungeon = eDailyDungeon.EXP;			
				break;
			case "GoldDungeon" : 		
				m_eSelectedDungeon = eDailyDungeon.GOLD;		
				break;
			case "EnchantDungeon" : 	
				m_eSelectedDungeon = eDailyDungeon.ENCHANT;		
				break;
			case "StarstoneDungeon" : 	
				m_eSelectedDungeon = eDailyDungeon.STARSTONE;	
				break;
			case "SibelonDungeon" : 	
				m_eSelectedDungeon = eDailyDungeon.SIBELON;		
				break;
		}

		UpdateUI();
	}

	void OnClickGrade(GameObject go)
	{
        SoundSpeaker.Inst.Play("Sound/UI/sound_basic_button");
		switch(go.name)
		{
			case "GradeLTab" : 
				// The header only opens or closes the dropdown; returning here skips saving and
				// redrawing.
				if(!m_goGradeList.activeSelf)
					ObjectUtils.SetActive(m_goGradeList, true);
				else
					ObjectUtils.SetActive(m_goGradeList, false);

				//! 여기서 함수 종료
				return;				

			case "Low" : 	
				m_ePrevGrade = m_eSelectedGrade;
				m_eSelectedGrade = eDungeonGrade.LOW;	
				break;
			case "Middle" : 
				m_ePrevGrade = m_eSelectedGrade;
				m_eSelectedGrade = eDungeonGrade.MIDDLE;	
				break;
			case "High" : 	
				m_ePrevGrade = m_eSelectedGrade;
				m_eSelectedGrade = eDungeonGrade.HIGH;	
				break;
		}

		// The grade is saved on every entry click, even when unchanged.
		OptionMgr.PTR._iDailyDungeonGrade = (int)m_eSelectedGrade;
		OptionMgr.PTR.Save();

		// Clearing all five grids forces SetMonsterList to rebuild them for the new grade's stage.
		if(m_ePrevGrade != m_eSelectedGrade)
		{
			for(int idx = 0; idx < m_arGdMonsters.Length; idx ++)
				Utils.RemoveChild(m_arGdMonsters[idx].transform);

			m_ePrevGrade = m_eSelectedGrade;
		}

		UpdateUI();
	}

	int GetStageID()
	{
		int iRet = 0;
		// Maps dungeon and grade to a stage ID; for example, GOLD with MIDDLE gives 1003. Any
		// other dungeon or grade leaves 0.
		if(m_eSelectedDungeon == eDailyDungeon.EXP)
		{
			if(m_eSelectedGrade == eDungeonGrade.LOW) 				iRet = 1011;
			else if(m_eSelectedGrade == eDungeonGrade.MIDDLE)		iRet = 1013;
			else if(m_eSelectedGrade == eDungeonGrade.HIGH) 		iRet = 1012;
		}
		else if(m_eSelectedDungeon == eDailyDungeon.GOLD)
		{
			if(m_eSelectedGrade == eDungeonGrade.LOW) 				iRet = 1001;
			else if(m_eSelectedGrade == eDungeonGrade.MIDDLE)		iRet = 1003;
			else if(m_eSelectedGrade == eDungeonGrade.HIGH) 		iRet = 1002;
		}
		else if(m_eSelectedDungeon == eDailyDungeon.ENCHANT)
		{
			if(m_eSelectedGrade == eDungeonGrade.LOW) 				iRet = 1023;
			else if(m_eSelectedGrade == eDungeonGrade.MIDDLE)		iRet = 1022;
			else if(m_eSelectedGrade == eDungeonGrade.HIGH) 		iRet = 1021;
		}
		else if(m_eSelectedDungeon == eDailyDungeon.STARSTONE)
		{
			if(m_eSelectedGrade == eDungeonGrade.LOW) 				iRet = 1033;
			else if(m_eSelectedGrade == eDungeonGrade.MIDDLE)		iRet = 1032;
			else if(m_eSelectedGrade == eDungeonGrade.HIGH) 		iRet = 1031;
		}
		else if(m_eSelectedDungeon == eDailyDungeon.SIBELON)
		{
			if(m_eSelectedGrade == eDungeonGrade.LOW) 				iRet = 1043;
			else if(m_eSelectedGrade == eDungeonGrade.MIDDLE)		iRet = 1042;
			else if(m_eSelectedGrade == eDungeonGrade.HIGH) 		iRet = 1041;
		}
		return iRet;
	}
	
	void OnClickReady(GameObject go)
	{
        SoundSpeaker.Inst.Play("Sound/UI/sound_basic_button");

		// Uses the count from the last SetNeedStaminaAndPlayCount run for the selected stage.
		if(m_iRemainPlayCnt <= 0)
		{
		   string message = Localize.Get("msg_daily_enter_count_limited");
		   LobbyUIController.Inst.showMsgWithBtn( message, null );

		   return;	
		}

		// Dungeons other than EXP and GOLD must pass the inventory check with 3 before entry; if
		// it fails, nothing further happens here.
		if(m_eSelectedDungeon != eDailyDungeon.EXP && m_eSelectedDungeon != eDailyDungeon.GOLD)
		{
			if (!InfoMgr.PTR.CheckiAvailableInventoryCount(3))
				return;			
		}

		// Stats are refreshed before the team popup, whose confirm calls StartDailyDungeon with
		// the stage ID.
		InfoMgr.PTR.UpdateTransformerStats();
		TeamInfo teamInfo = InfoMgr.PTR.GetStoryTeamInfo();
		LobbyUIController.Inst.ShowTeamCheckPopup(m_iStageID, teamInfo, StartDailyDungeon);
	}

	void StartDailyDungeon( int stageId )
    {
		StageTbl pStage = StageTblMgr.PTR.Find(stageId);
		
		if( pStage == null )	return;

		// This check uses byDailyEnterClearCnt, not the byTodayDailyDungeonCnt used for the
		// displayed count.
		int permited = pStage.ilimit_daily_count;
		int enterCount = InfoMgr.PTR._pDailyInfo.byDailyEnterClearCnt;

		if (enterCount >= permited)
		{
			LobbyUIController.Inst.showMsgWithBtnInKey("msg_daily_enter_count_limited", null);
			return;
		}

		// The loading indicator stays up until cbRequestDailyPlayStart hides it.
		LobbyUIController.Inst.mLoading.show();
        NetworkMain.Instance.Stage_RequestDailyPlayStart(stageId, cbRequestDailyPlayStart);
	}

    void cbRequestDailyPlayStart(int result, ByteArray Packet)
    {
        Networks.Log("cbRequestDailyPlayStart result : " + ((eSE_TYPE)result).ToString());
        LobbyUIController.Inst.mLoading.hide();

        // A non-zero result is shown using its eSE_TYPE name as the message key, and the stage is
        // not loaded.
        if (result != 0)
        {
            string sMsg = Networks.Msg.Get(((eSE_TYPE)result).ToString());
            LobbyUIController.Inst.showMsgWithBtn(sMsg, null);
            return;
        }

        //! 메시지 가져 오기
        Message pMsg = new Message(Packet);

        // Fields must be read in this order: play count byte, stamina int, then seconds until
        // stamina recovery int.
        byte byDailyPlayCount;
        Marshaler.Read(pMsg, out byDailyPlayCount);
        InfoMgr.PTR._pDailyInfo.byTodayDailyDungeonCnt = byDailyPlayCount;

        int iStamina;
        Marshaler.Read(pMsg, out iStamina);
		InfoMgr.PTR._kAccountInfo.iStamina = iStamina;   

        int iSecondToStaminaRecover;
        Marshaler.Read(pMsg, out iSecondToStaminaRecover);
            Timer.PTR._iStaminaRecoveryTime = iSecondToStaminaRecover;     
        
        InfoMgr.PTR.UpdateTopbar();

		// Loading is shown again while the selected stage, m_iStageID, loads.
		LobbyUIController.Inst.mLoading.show();

        StageSelector.LoadStage(m_iStageID);
    }

	void SetNeedStaminaAndPlayCount()
	{	//! 스테미너 이미지의 x위치를 재 조정한다.
		StageTbl psStage = StageTblMgr.PTR.Find(m_iStageID);

		// Example: a stamina need of 6 renders as "x6".
		m_lbNeedStamina.text = string.Format("x{0:0}", psStage.ineed_stamina);

		// The icon is placed after the text is set, because its position depends on the label's
		// rendered text.
		m_spStaminaIcon.transform.localPosition = ObjectUtils.GetTextForwardPositionAnchorCenter( m_spStaminaIcon, m_lbNeedStamina );

		//! 입장 가능 횟수 문자열 UI 묘사
		int dailyEnterCount = InfoMgr.PTR._pDailyInfo.byTodayDailyDungeonCnt;
		int iMaxDailyEnterCount = psStage.ilimit_daily_count;

		// Example: a limit of 3 with 1 entry today gives 2 remaining, shown as "2/3", and
		// OnClickReady later checks that 2.
		m_iRemainPlayCnt = iMaxDailyEnterCount - dailyEnterCount;

		m_lbPlayCount.text = string.Format("{0:0}/{1:0}", m_iRemainPlayCnt, iMaxDailyEnterCount);
	}
	
	void OnClickRewardSlot(GameObject go)
	{
		// The slot name picks the reward type and a slot index from 1 to 3; every case uses the
		// current stage ID, and any other name does nothing.
		switch(go.name)
		{
			case "ExpSlot" : 		
			LobbyUIController.Inst.ShowStageRandomRewardPopup( m_iStageID, 1, StageRandomRewardPopup.eREWARD_TYPE.EXP_DUNGEON );			
				break;

			case "GoldSlot" : 	
			LobbyUIController.Inst.ShowStageRandomRewardPopup( m_iStageID, 1, StageRandomRewardPopup.eREWARD_TYPE.GOLD_DUNGEON );			
				break;

			case "EnchantSlot1" : 		
			LobbyUIController.Inst.ShowStageRandomRewardPopup( m_iStageID, 1, StageRandomRewardPopup.eREWARD_TYPE.ENCHANT_DUNGEON );			
				break;

			case "EnchantSlot2" : 		
			LobbyUIController.Inst.ShowStageRandomRewardPopup( m_iStageID, 2, StageRandomRewardPopup.eREWARD_TYPE.ENCHANT_DUNGEON );			
				break;

			case "EnchantSlot3" : 		
			LobbyUIController.Inst.ShowStageRandomRewardPopup( m_iStageID, 3, StageRandomRewardPopup.eREWARD_TYPE.ENCHANT_DUNGEON );			
				break;

			case "StarstoneSlot1" : 	
			LobbyUIController.Inst.ShowStageRandomRewardPopup( m_iStageID, 1, StageRandomRewardPopup.eREWARD_TYPE.STARSTONE_DUNGEON );			
				break;

			case "StarstoneSlot2" : 	
			LobbyUIController.Inst.ShowStageRandomRewardPopup( m_iStageID, 2, StageRandomRewardPopup.eREWARD_TYPE.STARSTONE_DUNGEON );			
				break;

			case "StarstoneSlot3" : 	
			LobbyUIController.Inst.ShowStageRandomRewardPopup( m_iStageID, 3, StageRandomRewardPopup.eREWARD_TYPE.STARSTONE_DUNGEON );			
				break;

			case "SibelonSlot1" : 		
			LobbyUIController.Inst.ShowStageRandomRewardPopup( m_iStageID, 1, StageRandomRewardPopup.eREWARD_TYPE.SIBELON_DUNGEON );			
				break;

			case "SibelonSlot2" : 		
			LobbyUIController.Inst.ShowStageRandomRewardPopup( m_iStageID, 2, StageRandomRewardPopup.eREWARD_TYPE.SIBELON_DUNGEON );			
				break;

			case "SibelonSlot3" : 		
			LobbyUIController.Inst.ShowStageRandomRewardPopup( m_iStageID, 3, StageRandomRewardPopup.eREWARD_TYPE.SIBELON_DUNGEON );			
				break;
		}
	}
}
