/// <summary>
/// The four equipment slots of a hero or mercenary (item server ids, 0 when empty, with the
/// table ids once resolved) and the potion slot, and the stats the worn items give.
/// </summary>
[System.Serializable]
public class EquipInfo
{
	public int	iHelm;
	public int	iArmor;
	public int	iWeaponL;
	public int	iWeaponR;
	public int	iHelmTblId;
	public int	iArmorTblId;
	public int	iWeaponlTblId;
	public int	iWeaponrTblId;
	public int	iPotion;

	/// <summary>
	/// Adds the item's stats as the server computed them.
	/// </summary>
	public void EquipStats( ItemInfo item, ref StatsType st )
	{
		if( item == null || st == null ) {
			return;
		}
		st.iHp += item.iHP;
		st.iPatk += item.iAttack_Physical;
		st.iMatk += item.iAttack_Magic;
		st.iPdef += item.iDefense_Physical;
		st.iMdef += item.iDefense_Magic;
		st.fDodge += item.fDodge;
		st.fCriticalRatio += item.fCritical_Rate;
		st.fCriticalDamage += item.fCritical_Damage;
	}

	/// <summary>
	/// Adds the owned item's stats; a level above 0 computes them at that level instead.
	/// </summary>
	public void EquipStats( int serverId, ref StatsType st, int lv, int enchant )
	{
		ItemInfo item = InfoMgr.PTR.GetItemInfoFromServerId( serverId );
		if( item == null ) {
			return;
		}
		if( lv > 0 ) {
			CalcEquipStatus( item, lv, enchant, ref st );
		}
		else {
			EquipStats( item, ref st );
		}
	}

	public void CalcEquipStatus( int serverId, ref StatsType st )
	{
		EquipStats( serverId, ref st, 0, 0 );
	}

	/// <summary>
	/// The item's stats at item level lv and evolve (enchant) level, from its table row
	/// (ItemTbl.GetItemStat).
	/// </summary>
	public void CalcEquipStatus( ItemInfo item, int lv, int enchant, ref StatsType st )
	{
		st.Add( ItemTblMgr.PTR.Find( item.iTableID ).GetItemStat( enchant, lv ) );
	}

	public void CalcMercEquipStatus( ItemInfo item, int lv, int enchant, ref StatsType st )
	{
		CalcEquipStatus( item, lv, enchant, ref st );
	}

	/// <summary>
	/// The stats of all worn items, into st (cleared first). A weapon held in both hands counts once.
	/// </summary>
	public void CalculateHeroEquip( ref StatsType st )
	{
		st.Clear();
		EquipStats( iHelm, ref st, 0, 0 );
		EquipStats( iArmor, ref st, 0, 0 );
		EquipStats( iWeaponL, ref st, 0, 0 );
		if( iWeaponR != iWeaponL ) EquipStats( iWeaponR, ref st, 0, 0 );
	}

	public void CalculateMercEquip( ref StatsType st )
	{
		CalculateHeroEquip( ref st );
	}
}
