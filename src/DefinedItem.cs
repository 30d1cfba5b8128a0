/*
 * Holds equipment data: a serializable name-and-prefab pair, and a grade with an index-plus-list
 * pair for each slot.
 */
using System.Collections.Generic;

[System.Serializable]
public struct itemEquipInfo
{
	public string name;

	public string prefab;
}

/// <summary>
/// As a struct, its List fields stay null until assigned.
/// </summary>
public struct itemEquip
{
	public EquipGrade itemGrade;

	public int itemHelmIndex;

	public List<itemEquipInfo> helmItemInfo;

	public int itemArmorIndex;

	public List<itemEquipInfo> armorItemInfo;

	public int itemWeaponRIndex;

	public List<itemEquipInfo> weaponRItemInfo;

	public int itemWeaponLIndex;

	public List<itemEquipInfo> weaponLItemInfo;
}
