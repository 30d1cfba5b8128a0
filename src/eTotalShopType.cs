/// <summary>
/// Enumerates shop categories from NONE at zero up to SUMMON at five.
/// </summary>
public enum eTotalShopType
{
	NONE,
	PACKAGE,
	RUBY,
	GOLD,
	STAMINA,
	SUMMON
}
