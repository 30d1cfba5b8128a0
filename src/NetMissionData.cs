/// <summary>
/// A mission and its progress counters, with what its Mission_Quest row says about it.
/// </summary>
public class NetMissionData
{
	public int		iRemainTimeOut;
	public int		iTableID;
	public byte		byCurHeroLevel;
	public byte		byCurTransLevel;
	public byte		byCurMercLevel;
	public byte		byCurAccountLevel;
	public int		iCurMonsterKillCnt;
	public byte		byCurStageClearCount;
	public byte		byCurMercenaryEnchantCnt;
	public byte		byCurTransformerEnchantCnt;
	public byte		byCurItemEnchantCnt;
	public byte		byCurPVPCount;
	public byte		byCurPVPWinCount;
	public byte		byCurTransUseCount;
	public byte		byCurHeroLevelUpCnt;
	public byte		byCurTransformerLevelUpCnt;
	public byte		byCurMercenaryLevelUpCnt;
	public int		iCurItemOwnCount;
	public byte		byCleared;
	public int		iTargetCount;

	public MissionStateType	eState = MissionStateType.prograss;

	// Worked out from the Mission_Quest row by CheckCleared.
	public MissionType	missionType;
	public UI_KEY		uiKey;
	public int			stageId;
	public int			rewardTblId;
	public int			rewardCnt;
	public string		srIcon;
	public int			maxCount;
	public int			resultCnt;

	/// <summary>
	/// Reads the mission's row: its goal is the first requirement the row sets, counted by the
	/// matching counter (the server's target count wins when given). Cleared once the reward was
	/// taken, Complete when the goal is reached, Impossible without a row, otherwise in progress.
	/// </summary>
	public void CheckCleared()
	{
		Mission_QuestTbl tbl = Mission_QuestTblMgr.PTR.Find( iTableID );
		if( tbl == null ) {
			eState = byCleared != 0 ? MissionStateType.Cleared : MissionStateType.Impossible;
			return;
		}
		System.Enum.TryParse( tbl.srQuestType, true, out missionType );
		uiKey = (UI_KEY)tbl.iQuestUIFlow;
		stageId = tbl.iStageClearID;
		rewardTblId = tbl.iRewardItem;
		rewardCnt = tbl.iRewardItem != 0 ? tbl.iRewardItemCount : ( tbl.iRewardRuby != 0 ? tbl.iRewardRuby : tbl.iRewardGold );
		// A gold or ruby reward has no item id: its icon is the gold or ruby item's.
		ItemTbl icon = tbl.iRewardItem != 0 ? null : ItemTblMgr.PTR.Find( tbl.iRewardRuby != 0 ? Const.ITEM_TABLE_ID_RUBY : Const.ITEM_TABLE_ID_GOLD );
		srIcon = icon != null && rewardCnt != 0 ? icon.srIcon : null;

		int[,] goals = {
			{ tbl.byStageClearCount, byCurStageClearCount }, { tbl.byMercenaryEnchantCount, byCurMercenaryEnchantCnt },
			{ tbl.byTransformerEnchantCount, byCurTransformerEnchantCnt }, { tbl.byItemEnchantCount, byCurItemEnchantCnt },
			{ tbl.byAccountLv, byCurAccountLevel }, { tbl.byHeroLv, byCurHeroLevel }, { tbl.byHeroLvUpCount, byCurHeroLevelUpCnt },
			{ tbl.byTransformerLv, byCurTransLevel }, { tbl.byTransformerLvUpCount, byCurTransformerLevelUpCnt },
			{ tbl.byMercenaryLv, byCurMercLevel }, { tbl.byMercenaryLvUpCount, byCurMercenaryLevelUpCnt },
			{ tbl.iKillMonsterCount, iCurMonsterKillCnt }, { tbl.iPvpCount, byCurPVPCount }, { tbl.iPvpWinCount, byCurPVPWinCount },
			{ tbl.iTransformerCallCount, byCurTransUseCount }, { tbl.iGetItemCount, iCurItemOwnCount } };
		maxCount = iTargetCount;
		resultCnt = 0;
		for( int i = 0; i < goals.GetLength( 0 ); ++i ) {
			if( goals[ i, 0 ] <= 0 ) continue;
			if( maxCount <= 0 ) maxCount = goals[ i, 0 ];
			resultCnt = System.Math.Min( goals[ i, 1 ], maxCount );
			break;
		}

		if( byCleared != 0 ) eState = MissionStateType.Cleared;
		else if( resultCnt >= maxCount ) eState = MissionStateType.Complete;
		else eState = MissionStateType.prograss;
	}

	/// <summary>
	/// Takes every field of a newer copy of the same mission and works out its state again.
	/// </summary>
	public void CopyMember( NetMissionData data )
	{
		iRemainTimeOut = data.iRemainTimeOut;
		iTableID = data.iTableID;
		byCurHeroLevel = data.byCurHeroLevel;
		byCurTransLevel = data.byCurTransLevel;
		byCurMercLevel = data.byCurMercLevel;
		byCurAccountLevel = data.byCurAccountLevel;
		iCurMonsterKillCnt = data.iCurMonsterKillCnt;
		byCurStageClearCount = data.byCurStageClearCount;
		byCurMercenaryEnchantCnt = data.byCurMercenaryEnchantCnt;
		byCurTransformerEnchantCnt = data.byCurTransformerEnchantCnt;
		byCurItemEnchantCnt = data.byCurItemEnchantCnt;
		byCurPVPCount = data.byCurPVPCount;
		byCurPVPWinCount = data.byCurPVPWinCount;
		byCurTransUseCount = data.byCurTransUseCount;
		byCurHeroLevelUpCnt = data.byCurHeroLevelUpCnt;
		byCurTransformerLevelUpCnt = data.byCurTransformerLevelUpCnt;
		byCurMercenaryLevelUpCnt = data.byCurMercenaryLevelUpCnt;
		iCurItemOwnCount = data.iCurItemOwnCount;
		byCleared = data.byCleared;
		iTargetCount = data.iTargetCount;
		CheckCleared();
	}
}
