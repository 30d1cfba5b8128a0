/// <summary>
/// Today's entry counts: special and daily dungeons, tower, world boss, VIP draws, and the special
/// dungeon counts of themes 1 to 15.
/// </summary>
public class NetDailyInfoData
{
	/// <summary>
	/// Every field here is a byte, so each count holds 0 to 255.
	/// </summary>
	public byte	bySpecialLowEnterClearCnt;
	/// <summary>
	/// The two overall special counts put low before high, while the theme pairs below put high
	/// first.
	/// </summary>
	public byte	bySpecialHighEnterClearCnt;
	public byte	byDailyEnterClearCnt;
	public byte	byInfinityCnt;
	public byte	byWorldUserBoss;
	/// <summary>
	/// The VIP draws are counted apart, with one byte each for hero items, mercenary items and
	/// mercenaries.
	/// </summary>
	public byte	byVIPDrawHeroItemCnt;
	public byte	byVIPDrawMercItemCnt;
	public byte	byVIPDrawMercenaryCnt;
	/// <summary>
	/// Themes 1 to 15 each have one pair of counts, high then low, so theme N's high count is the
	/// pair's first field.
	/// </summary>
	public byte	bySpecialTheme1HighCnt;
	public byte	bySpecialTheme1LowCnt;
	public byte	bySpecialTheme2HighCnt;
	public byte	bySpecialTheme2LowCnt;
	public byte	bySpecialTheme3HighCnt;
	public byte	bySpecialTheme3LowCnt;
	public byte	bySpecialTheme4HighCnt;
	public byte	bySpecialTheme4LowCnt;
	public byte	bySpecialTheme5HighCnt;
	public byte	bySpecialTheme5LowCnt;
	public byte	bySpecialTheme6HighCnt;
	public byte	bySpecialTheme6LowCnt;
	public byte	bySpecialTheme7HighCnt;
	public byte	bySpecialTheme7LowCnt;
	public byte	bySpecialTheme8HighCnt;
	public byte	bySpecialTheme8LowCnt;
	public byte	bySpecialTheme9HighCnt;
	public byte	bySpecialTheme9LowCnt;
	public byte	bySpecialTheme10HighCnt;
	public byte	bySpecialTheme10LowCnt;
	public byte	bySpecialTheme11HighCnt;
	public byte	bySpecialTheme11LowCnt;
	public byte	bySpecialTheme12HighCnt;
	public byte	bySpecialTheme12LowCnt;
	public byte	bySpecialTheme13HighCnt;
	public byte	bySpecialTheme13LowCnt;
	public byte	bySpecialTheme14HighCnt;
	public byte	bySpecialTheme14LowCnt;
	public byte	bySpecialTheme15HighCnt;
	public byte	bySpecialTheme15LowCnt;
	/// <summary>
	/// Today's daily dungeon type is a byte, and its count sits beside it.
	/// </summary>
	public byte	byTodayDailyDungeonType;
	public byte	byTodayDailyDungeonCnt;
}
