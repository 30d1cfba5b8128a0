/// <summary>
/// Fixed ids and counts that the table data rests on.
/// </summary>
public class CSV
{
	/// <summary>
	/// Kinds of stone a transformer enchant takes, one per item column of the grow table.
	/// </summary>
	public enum En_NeedItem
	{
		KIND = 7,
	}

	/// <summary>
	/// Item table ids of the transformer stones: the seven enchant stones, then the evolution marble.
	/// </summary>
	public enum St_PrimaryStoneTID
	{
		RED = 41,
		BLUE,
		GREEN,
		YELLOW,
		VIOLET,
		SOUL,
		CHAOS,
		MARBLE_01,
	}
}
