// Stand-in game server, UI area: the world map's progress by theme, stage play start (laid out as the
// world map's WorldmapStageInfo reads it, refused for a stage the map shows locked; the special dungeon
// start is the battle area's), stage treasures (opened by the clears that reach them) and their rewards
// (the StageTreasureReward and PackageItem rows), event notice URLs and the developer views' item grants.
// Invented: a play of a stage whose row allows a random monster (iCanRandomEnemy) always meets one, the
// first RandomEnemy row, in step RANDOM_MONSTER_STEP (GameServer.Battle.cs).
using System.Collections.Generic;
using Nettention.Proud;

namespace StandInServer
{
	public partial class GameServer
	{
		/// <summary>The event notice pages RequestEventInfoURL answers with (the seed's).</summary>
		public readonly List<string> EventUrls = new List<string>();

		partial void InitUI()
		{
			Account.SeedNotices(SeedPath, EventUrls);
			// The item and treasure rows are loaded here, before any connection.
			ItemTblMgr.PTR.Init();
			StageTreasureRewardTblMgr.PTR.Init();

			// The stage's stamina is taken and a new play begins (no play report yet). Packet: byte random
			// monster flag, then, when it is 1, the RandomEnemy row and the step it comes in (StageMgr spawns
			// it there), held on the account until its reward is claimed.
			m_stub.RequestStagePlayStart = (remote, ctx, stageId) =>
			{
				Account acc = Of(remote);
				StageTbl tbl = _Stage(stageId);
				int result = Result(acc);
				if (result == 0 && tbl == null) result = (int)eSE_TYPE.eSE_Stage_TargetStageNotFound;
				else if (result == 0 && _Locked(acc, tbl)) result = (int)eSE_TYPE.eSE_Stage_PlayMarkingFailed;
				else if (result == 0 && acc.Info.iStamina < tbl.ineed_stamina) result = (int)eSE_TYPE.eSE_Stage_LimitStamina;
				Message m = new Message();
				if (result == 0)
				{
					acc.Info.iStamina -= tbl.ineed_stamina;
					acc.LastPlayStatus = null;
					acc.RandomMonster = _RandomMonster(tbl);
					m.Write((byte)(acc.RandomMonster != 0 ? 1 : 0));
					if (acc.RandomMonster != 0)
					{
						m.Write(acc.RandomMonster);
						m.Write((byte)RANDOM_MONSTER_STEP);
					}
				}
				m_proxy.ReplyStagePlayStart(remote, RmiContext.ReliableSend, result, m.data);
				return true;
			};

			// A theme's progress, as the title reads it before the lobby. Packet: the theme's ThemeInfo, then
			// its cleared stages.
			m_stub.RequestStageGetSave = (remote, ctx, themeId) =>
			{
				Account acc = Of(remote);
				int result = Result(acc);
				if (result == 0 && (themeId < 1 || themeId > WorldmapManager.THEME_COUNT)) result = (int)eSE_TYPE.eSE_StageGetSaveFailed_WorngTheme;
				Message m = new Message();
				if (result == 0)
				{
					Epic.Marshaler.Write(m, acc.ThemeOf(themeId));
					Epic.Marshaler.Write(m, new List<StageInfo>(acc.ClearedStages.Values).FindAll(s => s.iTheme == themeId));
				}
				m_proxy.ReplyStageGetSave(remote, RmiContext.ReliableSend, result, m.data);
				return true;
			};

			// An open treasure becomes used and its reward is given: the PackageItem rows of the group that
			// the theme's StageTreasureReward row names for it (as StageRewardPopup shows them). Packet:
			// the theme's ThemeInfo.
			m_stub.RequestStageUseTreasure = (remote, ctx, themeId, kind) =>
			{
				Account acc = Of(remote);
				ThemeInfo theme = null;
				int result = Result(acc);
				if (result == 0 && !acc.ThemeStates.TryGetValue(themeId, out theme)) result = (int)eSE_TYPE.eSE_StageUseTreasureFailed_NotExistInfo;
				else if (result == 0 && (kind < 1 || kind > 5)) result = (int)eSE_TYPE.eSE_StageUseTreasureFailed_RewardKind;
				else if (result == 0 && _Treasure(theme, kind) == StageUseState.Disable) result = (int)eSE_TYPE.eSE_StageUseTreasureFailed_LimitState;
				else if (result == 0 && _Treasure(theme, kind) == StageUseState.Used) result = (int)eSE_TYPE.eSE_StageUseTreasureFailed_AlreadyReward;
				Message m = new Message();
				if (result == 0)
				{
					_Treasure(theme, kind) = StageUseState.Used;
					int group = _TreasureGroup(StageTreasureRewardTblMgr.PTR.Find(themeId), kind);
					foreach (PackageItemTbl row in PackageItemTblMgr.PTR.LISTS.Values)
						if (row.iGroup_Id == group) Give(acc, row.iItem_Id, row.iItem_Amount);
					Epic.Marshaler.Write(m, theme);
				}
				m_proxy.ReplyStageUseTreasure(remote, RmiContext.ReliableSend, result, m.data);
				return true;
			};

			m_stub.RequestEventInfoURL = (remote, ctx) =>
			{
				Account acc = Of(remote);
				m_proxy.ReplyEventInfoURL(remote, RmiContext.ReliableSend, Result(acc), acc != null ? EventUrls : new List<string>());
				return true;
			};

			// The developer views' grant: the item as the account now holds it.
			m_stub.RequestItemNew = (remote, ctx, tableId, amount) =>
			{
				Account acc = Of(remote);
				ItemTbl tbl = ItemTblMgr.PTR.Find(tableId);
				int result = Result(acc);
				ItemInfo item = null;
				if (result == 0 && tbl == null) result = (int)eSE_TYPE.eSE_ItemInfoFailed_NotExist;
				else if (result == 0 && (item = acc.GrantItem(tableId, amount, tbl.byinven_is_overlap != 0)) == null) result = (int)eSE_TYPE.eSE_Item_Inventory_Max;
				m_proxy.ReplyItemNew(remote, RmiContext.ReliableSend, result, item ?? new ItemInfo());
				return true;
			};
		}

		// The random monster a play of the stage meets (0: none).
		static int _RandomMonster(StageTbl st)
		{
			RandomEnemyTblMgr.PTR.Init();
			return st.iCanRandomEnemy == 0 || RandomEnemyTblMgr.PTR.LISTS.Count == 0 ? 0 : RandomEnemyTblMgr.PTR.LISTS.Keys[0];
		}

		// A story stage the world map shows locked (WorldmapStageIcon.SetStageData): not cleared, and not the one
		// after the last cleared (WorldmapManager.GetNetxtStageTableId; special dungeons are not counted).
		static bool _Locked(Account acc, StageTbl st)
		{
			int last = 0;
			foreach (StageInfo s in acc.ClearedStages.Values)
				if (s.iTheme > 0 && !WorldmapManager.IsSpecialStageId(s.iStageID) && s.iStageID > last) last = s.iStageID;
			return st.itheme > 0 && !acc.ClearedStages.ContainsKey(st.i_id) && st.i_id != last + 1;
		}

		/// <summary>A clear opens the theme's treasures it reaches, as StageTreasureReward's columns name them: the
		/// stage treasures at the theme's 4th and 8th cleared stage, the star treasures at 10, 20 and 30 of its stars
		/// (special dungeons not counted). An open or used one stays as it is.</summary>
		internal static void OpenTreasures(Account acc, ThemeInfo t)
		{
			int stages = 0, stars = 0;
			int[] need = { 4, 8, 10, 20, 30 };
			foreach (StageInfo s in acc.ClearedStages.Values)
				if (s.iTheme == t.iThemeId && !WorldmapManager.IsSpecialStageId(s.iStageID))
				{
					stages++;
					stars += s.bMissionCondition1 + s.bMissionCondition2 + s.bMissionCondition3;
				}
			for (int kind = 1; kind <= 5; kind++)
				if (_Treasure(t, kind) == StageUseState.Disable && (kind <= 2 ? stages : stars) >= need[kind - 1]) _Treasure(t, kind) = StageUseState.Open;
		}

		// Kind is StageRewardPopup.eREWARD_TYPE: 1, 2 the stage treasures, 3-5 the star treasures.
		static ref StageUseState _Treasure(ThemeInfo t, int kind)
		{
			switch (kind)
			{
				case 1: return ref t.eStageTreasure1;
				case 2: return ref t.eStageTreasure2;
				case 3: return ref t.eStarTreasure1;
				case 4: return ref t.eStarTreasure2;
				default: return ref t.eStarTreasure3;
			}
		}

		// The package group a theme's treasure of that kind gives (0: none).
		static int _TreasureGroup(StageTreasureRewardTbl t, int kind)
		{
			if (t == null) return 0;
			int[] groups = { t.iStage4Item, t.iStage8Item, t.iStar10Item, t.iStar20Item, t.iStar30Item };
			return groups[kind - 1];
		}
	}
}
