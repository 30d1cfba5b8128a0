/// <summary>
/// An owned item: ids, count, level, enchant, the stats the server computed for it, and the
/// server id of the hero or mercenary wearing it (0 when not worn).
/// </summary>
[System.Serializable]
public class ItemInfo
{
	public int		iServerId;
	public int		iTableID;
	public int		iCount;
	public int		iLv;
	public int		iEnchant;
	public int		iIsNew;
	public int		iGrowID;
	public int		iHP;
	public int		iAttack_Physical;
	public int		iAttack_Magic;
	public int		iDefense_Physical;
	public int		iDefense_Magic;
	public float	fDodge;
	public float	fCritical_Rate;
	public float	fCritical_Damage;
	public long		lEquipHeroID;

	public ItemInfo()
	{
	}

	public ItemInfo( ItemInfo info )
	{
		iServerId = info.iServerId;
		iTableID = info.iTableID;
		iCount = info.iCount;
		iLv = info.iLv;
		iEnchant = info.iEnchant;
		iIsNew = info.iIsNew;
		iGrowID = info.iGrowID;
		iHP = info.iHP;
		iAttack_Physical = info.iAttack_Physical;
		iAttack_Magic = info.iAttack_Magic;
		iDefense_Physical = info.iDefense_Physical;
		iDefense_Magic = info.iDefense_Magic;
		fDodge = info.fDodge;
		fCritical_Rate = info.fCritical_Rate;
		fCritical_Damage = info.fCritical_Damage;
		lEquipHeroID = info.lEquipHeroID;
	}
}
