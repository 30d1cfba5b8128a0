namespace GameEnum
{
	/// <summary>
	/// What a post holds; the values are NetPostData._ContentsType (2 is a mercenary).
	/// </summary>
	public enum ePostContents
	{
		eItem = 1,
		eGem = 3,
		eGold = 4,
		eStamina = 5,
		eBox = 6,
	}

	/// <summary>
	/// Type tag of one entry in a post's reward reply.
	/// </summary>
	public enum ePostItembox
	{
		eItem = 1,
		eItemOther = 2,
		eMerc = 3,
	}

	/// <summary>
	/// Flag byte written before an optional block of a reply.
	/// </summary>
	public enum eValueFlag
	{
		EXIST = 1,
	}
}
