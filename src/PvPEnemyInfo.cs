using System.Collections.Generic;

/// <summary>
/// The PvP opponent: who it is, its items and its team. The hero is set first; the transformer's
/// stats are built on it.
/// </summary>
public class PvPEnemyInfo
{
	public System.Guid		EnemyUID;
	public string			srName = string.Empty;
	public int				iAccountLevel;
	public List<ItemInfo>	lsItem = new List<ItemInfo>();
	public HeroInfo			pHero;
	public TransformerInfo	pTransformer;
	public MercenaryInfo	pMercenary1 = new MercenaryInfo();
	public MercenaryInfo	pMercenary2 = new MercenaryInfo();
}
