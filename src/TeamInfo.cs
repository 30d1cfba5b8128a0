using System.Collections.Generic;

/// <summary>
/// A deck (story, PvP, world boss, farm, infinity): the hero, the transformer, the two mercenaries
/// and the team-buff supporters, all by server id (0 for an empty slot).
/// </summary>
[System.Serializable]
public class TeamInfo
{
	public int			iIndex;
	public int			iHero;
	public int			iTransformer;
	public List<int>	lsMercenary	= new List<int>();
	public List<int>	lsTeamBuff	= new List<int>();

	/// <summary>
	/// The mercenary in slot index (0 or 1), or 0 when the slot does not exist.
	/// </summary>
	public int GetMercIdByIndex( int index )
	{
		if( index < 0 || index >= lsMercenary.Count ) {
			return 0;
		}
		return lsMercenary[ index ];
	}
}
