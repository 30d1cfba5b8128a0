/*
 * Lazily created singleton that loads list item prefabs by name through ObjectUtils.LoadListItem
 * and caches them in a dictionary. A failed load returns null and is not cached, so the next call
 * tries again. The constants are the prefab names that the properties ask for.
 */
using System.Collections.Generic;
using UnityEngine;

public class ListItemMgr
{
    public const string INVEN_ICON = "InventoryItem";
    public const string MON_ITEM_NEW = "MonsterItem";
    public const string MON_ENCHANT_MAT = "MercEhchantMaterials";
    public const string ITEM_COMBINE_SLOT = "ItemCombineSlot";
    public const string MERC_CARD = "MercListItem";

    private static ListItemMgr mInst;

    private Dictionary<string, GameObject> mDicPrefabs = new Dictionary<string, GameObject>();

    public GameObject get(string name)
    {
        // A null or empty name returns null without trying a load.
        if (string.IsNullOrEmpty(name)) return null;
        if (mDicPrefabs.ContainsKey(name)) return mDicPrefabs[name];
        GameObject prefab = ObjectUtils.LoadListItem(name);
        if (prefab != null)
            mDicPrefabs.Add(name, prefab);
        return prefab;
    }

    public static ListItemMgr Inst 
    {
        get 
        {
            if (mInst == null) mInst = new ListItemMgr();
            return mInst;
        }
    }

    public GameObject MercCard
    {
        get { return get(MERC_CARD); }
    }

    public GameObject MonItemNew
    {
        get { return get(MON_ITEM_NEW); }
    }

    public GameObject InvenItem
    {
        get { return get(INVEN_ICON); }
    }
}
