using UnityEngine;

/// <summary>
/// Stage id arithmetic of the world map. Story stages are numbered 1 to 150 in play order, ten to
/// a theme (theme 1 holds 1-10, theme 2 holds 11-20 ...); the tenth stage of a theme is its boss.
/// Each theme has a low special dungeon (2000 + theme) and a high one (3000 + theme). Daily
/// dungeons are the ids InfoMgr.CheckThisStageIsDailyDungeon knows.
/// </summary>
public class WorldmapManager
{
	const int STAGE_PER_THEME = 10;
	public const int THEME_COUNT = 15;
	const int LOW_SPECIAL_BASE = 2000;
	const int HIGH_SPECIAL_BASE = 3000;

	public static readonly Color ColorOn = Color.white;
	public static readonly Color ColorOff = Color.gray;

	static bool IsStoryStage(int stageId)
	{
		return stageId >= 1 && stageId <= STAGE_PER_THEME * THEME_COUNT;
	}

	public static bool IsLowSpecialDungeon(int stageId)
	{
		return stageId > LOW_SPECIAL_BASE && stageId <= LOW_SPECIAL_BASE + THEME_COUNT;
	}

	public static bool IsHighSpecialDungeon(int stageId)
	{
		return stageId > HIGH_SPECIAL_BASE && stageId <= HIGH_SPECIAL_BASE + THEME_COUNT;
	}

	public static bool IsSpecialStageId(int stageId)
	{
		return IsLowSpecialDungeon(stageId) || IsHighSpecialDungeon(stageId);
	}

	public static bool IsDailyDungeon(int stageId)
	{
		return InfoMgr.PTR.CheckThisStageIsDailyDungeon(stageId);
	}

	public static bool GetIsBossStage(int stageId)
	{
		return IsStoryStage(stageId) && stageId % STAGE_PER_THEME == 0;
	}

	/// <summary>
	/// The 1-based theme of a story stage or special dungeon (StageClearPopup counts a special dungeon's
	/// plays in it), and of a daily dungeon the place of its kind (1001-1003 the first, 1011-1013 the
	/// second ...), as the clear popup needs one for each stage it shows; 0 for any other id.
	/// </summary>
	public static int GetThemeSetStageId(int stageId)
	{
		if (IsSpecialStageId(stageId))
			return GetStageTheme(stageId);
		if (!IsStoryStage(stageId) && !IsDailyDungeon(stageId))
			return 0;
		return (stageId % 1000 - 1) / STAGE_PER_THEME + 1;
	}

	/// <summary>
	/// The 0-based index of a story stage within its theme.
	/// </summary>
	public static int GetArrayIdxSetStageID(int stageId)
	{
		return (stageId - 1) % STAGE_PER_THEME;
	}

	/// <summary>
	/// The theme of a story stage or of a special dungeon; 0 for any other id.
	/// </summary>
	public static int GetStageTheme(int stageId)
	{
		if (IsLowSpecialDungeon(stageId))
			return stageId - LOW_SPECIAL_BASE;
		if (IsHighSpecialDungeon(stageId))
			return stageId - HIGH_SPECIAL_BASE;
		return IsStoryStage(stageId) ? GetThemeSetStageId(stageId) : 0;
	}

	/// <summary>
	/// stageIdx is the 1-based position of the stage in the theme.
	/// </summary>
	public static int GetStageIdFromThemeIdxAndStageIdx(int theme, int stageIdx)
	{
		return (theme - 1) * STAGE_PER_THEME + stageIdx;
	}

	public static int GetLowSpecialDungeonIdFromThemeIndex(int theme)
	{
		return LOW_SPECIAL_BASE + theme;
	}

	public static int GetHighSpecialDungeonIdFromThemeIndex(int theme)
	{
		return HIGH_SPECIAL_BASE + theme;
	}

	/// <summary>
	/// The story stage after stageId. 0 asks for the account's next stage: the one after the last
	/// cleared, or the first.
	/// </summary>
	public static int GetNetxtStageTableId(int stageId)
	{
		if (stageId == 0)
			stageId = InfoMgr.PTR.GetLastClearStageId();
		return stageId + 1;
	}

	/// <summary>
	/// "theme-stage", e.g. "2-3" for stage 13.
	/// </summary>
	public static string GetStageStringFromStageId(int stageId)
	{
		return string.Format("{0}-{1}", GetThemeSetStageId(stageId), GetArrayIdxSetStageID(stageId) + 1);
	}

	/// <summary>
	/// The stage's monster csv, named in its table row.
	/// </summary>
	public static string GetCsvStageName(int stageId)
	{
		StageTbl tbl = StageTblMgr.PTR.Find(stageId);
		return tbl == null ? string.Empty : tbl.srMonsterAllocate;
	}

	public static void SetThemeBg(UISprite sprite, int theme)
	{
		sprite.spriteName = string.Format("ui_worldmap_theme_{0:00}", theme);
	}
}
