using System.Collections.Generic;

/// <summary>
/// A world map theme: the state of its treasures and the stages cleared in it.
/// </summary>
public class ThemeInfo
{
	public int				iThemeId;
	public StageUseState	eStageTreasure1;
	public StageUseState	eStageTreasure2;
	public StageUseState	eStarTreasure1;
	public StageUseState	eStarTreasure2;
	public StageUseState	eStarTreasure3;
	public int				iSpecialHighDungeonCnt;
	public int				iSpecialLowDungeonCnt;
	public List<StageInfo>	lstStage = new List<StageInfo>();
}
