using System.Collections.Generic;

/// <summary>
/// The world map progress: the themes in order (lsTheme[theme - 1]) with their cleared stages.
/// </summary>
public class WorldMapInfo
{
	public List<ThemeInfo>	lsTheme = new List<ThemeInfo>();
	public int				iLastPlayStageId;
	public bool				IsFirstPlay;
	public bool				IsFastAuto;

	/// <summary>
	/// A stage is played for the first time when no theme holds it as cleared.
	/// </summary>
	public bool CheckStageFirstPlay( int stageId )
	{
		IsFirstPlay = InfoMgr.PTR.GetStageInfoFromTableId( stageId ) == null;
		return IsFirstPlay;
	}

	/// <summary>
	/// Takes the treasure states of the 1-based theme; its stages and dungeon counts stay.
	/// </summary>
	public void UpdateThemeInfo( int theme, ThemeInfo info )
	{
		if( info == null || theme < 1 ) {
			return;
		}
		while( lsTheme.Count < theme ) {
			lsTheme.Add( new ThemeInfo { iThemeId = lsTheme.Count + 1 } );
		}
		ThemeInfo origin = lsTheme[ theme - 1 ];
		origin.iThemeId = info.iThemeId;
		origin.eStageTreasure1 = info.eStageTreasure1;
		origin.eStageTreasure2 = info.eStageTreasure2;
		origin.eStarTreasure1 = info.eStarTreasure1;
		origin.eStarTreasure2 = info.eStarTreasure2;
		origin.eStarTreasure3 = info.eStarTreasure3;
	}

	/// <summary>
	/// Replaces the stage's entry in the 1-based theme, or adds it keeping the stages in id order.
	/// </summary>
	public void UpdateStageInfo( int theme, StageInfo stage )
	{
		if( stage == null || theme < 1 || theme > lsTheme.Count ) {
			return;
		}
		List<StageInfo> stages = lsTheme[ theme - 1 ].lstStage;
		int index = stages.FindIndex( s => s.iStageID == stage.iStageID );
		if( index >= 0 ) {
			stages[ index ] = stage;
			return;
		}
		stages.Add( stage );
		stages.Sort( ( a, b ) => a.iStageID.CompareTo( b.iStageID ) );
	}
}
