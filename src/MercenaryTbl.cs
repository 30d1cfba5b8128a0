/*
 * Holds the per-mercenary definition table: base stats, class data, grade and upgrade links, asset
 * names, skill ids, AI ids and prices. MercenaryTbl decodes one row from either a binary stream or
 * one comma-separated line, in the same field order for both. MercenaryTblMgr is a lazily created
 * single instance whose Init reads a uint32 row count from the Mercenary asset, decodes that many
 * rows in sequence from one shared reader and stores them in a SortedList keyed by i_id. Find and
 * LISTS serve those rows only after Init, and Clear resets the list and the loaded flag together.
 */
using System;
using System.IO;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Globalization;
using UnityEngine;
using KSPlugins;

/// <summary>
/// The bytes in the stream are placed by the order of the Read calls, not by this layout attribute.
/// A new field must therefore be added at the same position in both Read overloads and in the data.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1)]
public class MercenaryTbl
{
    public int i_id;
	public string srCheetName;
	public int istatus_hp;
	public int istatus_patk;
	public int istatus_matk;
	public int istatus_pdef;
	public int istatus_mdef;
	public float fstatus_cri_probability;
	public float fstatus_cri_damage;
	public float fstatus_dodge;
	public int istatus_power;
	public int istatus_dexterity;
	public int istatus_intelligence;
	public int istatus_stamina;
	public int iclass_main;
	public float fbody_size;
	public int iclass_speed;
	public int iclass_sight;
	public int iclass_range;
	public int iinfo_grade;
	public int iinfo_base_id;
	public int iskillupgrade_base_id;
	public int iskill_user_active_max_upgrade;
	public int iskill_auto_active_max_upgrade;
	public int iinfo_get_way;
	public int iinfo_next_id;
	public int iInfoBuyMahonCnt;
	public int iGradeUpNeedGold;
	public int iinfo_need_mahon;
	public int iMaxLevel;
	public int iMaxEnchant;
	public int iinfo_grow_table_id;
	public int iinfo_race;
	public string srIcon;
	public string srPrefab;
	public int iTemAbility1;
	public int iTemAbility2;
	public int iTemAbility3;
	public int iEvoStoneId;
	public int iskill_normak_attack;
	public int iskill_user_active;
	public int iskill_auto_active;
	public int iskill_passive1;
	public int iskill_passive2;
	public int iskill_teambuff;
	public int iai_pve;
	public int iai_pvp;
	public int iSell_price;
	public int iPrice_cur;

    public MercenaryTbl()
    {
    }

    /// <summary>
    /// Reads 49 fields: 42 ints and 4 floats at 4 bytes each, plus 3 length-prefixed strings. A row
    /// with all text empty therefore takes 42*4 + 4*4 + 3*4 = 196 bytes.
    /// </summary>
    public void Read(ref BinaryReader br)
    {
        if (br == null)
            return;
        i_id = br.ReadInt32();
        // The prefix counts bytes, not characters: Encoding.Unicode uses 2 bytes per character, so
        // a 5-character name has a prefix of 10.
        uint srCheetNameLength = br.ReadUInt32();
        byte[] srCheetNameBytes = new byte[srCheetNameLength];
        for (uint loop = 0; loop < srCheetNameLength; loop++)
        {
            srCheetNameBytes[loop] = br.ReadByte();
        }
        srCheetName = System.Text.Encoding.Unicode.GetString(srCheetNameBytes);
        srCheetNameBytes = null;
        istatus_hp = br.ReadInt32();
        istatus_patk = br.ReadInt32();
        istatus_matk = br.ReadInt32();
        istatus_pdef = br.ReadInt32();
        istatus_mdef = br.ReadInt32();
        // The three floats here and fbody_size further down sit between int fields, so the row is
        // not grouped by type and each read must stay at its exact slot.
        fstatus_cri_probability = br.ReadSingle();
        fstatus_cri_damage = br.ReadSingle();
        fstatus_dodge = br.ReadSingle();
        istatus_power = br.ReadInt32();
        istatus_dexterity = br.ReadInt32();
        istatus_intelligence = br.ReadInt32();
        istatus_stamina = br.ReadInt32();
        iclass_main = br.ReadInt32();
        fbody_size = br.ReadSingle();
        iclass_speed = br.ReadInt32();
        iclass_sight = br.ReadInt32();
        iclass_range = br.ReadInt32();
        iinfo_grade = br.ReadInt32();
        iinfo_base_id = br.ReadInt32();
        iskillupgrade_base_id = br.ReadInt32();
        iskill_user_active_max_upgrade = br.ReadInt32();
        iskill_auto_active_max_upgrade = br.ReadInt32();
        iinfo_get_way = br.ReadInt32();
        iinfo_next_id = br.ReadInt32();
        iInfoBuyMahonCnt = br.ReadInt32();
        iGradeUpNeedGold = br.ReadInt32();
        iinfo_need_mahon = br.ReadInt32();
        iMaxLevel = br.ReadInt32();
        iMaxEnchant = br.ReadInt32();
        iinfo_grow_table_id = br.ReadInt32();
        iinfo_race = br.ReadInt32();
        // srIcon and srPrefab are two consecutive strings, each with its own count read directly
        // before its bytes.
        uint srIconLength = br.ReadUInt32();
        byte[] srIconBytes = new byte[srIconLength];
        for (uint loop = 0; loop < srIconLength; loop++)
        {
            srIconBytes[loop] = br.ReadByte();
        }
        srIcon = System.Text.Encoding.Unicode.GetString(srIconBytes);
        srIconBytes = null;
        uint srPrefabLength = br.ReadUInt32();
        byte[] srPrefabBytes = new byte[srPrefabLength];
        for (uint loop = 0; loop < srPrefabLength; loop++)
        {
            srPrefabBytes[loop] = br.ReadByte();
        }
        srPrefab = System.Text.Encoding.Unicode.GetString(srPrefabBytes);
        srPrefabBytes = null;
        iTemAbility1 = br.ReadInt32();
        iTemAbility2 = br.ReadInt32();
        iTemAbility3 = br.ReadInt32();
        iEvoStoneId = br.ReadInt32();
        iskill_normak_attack = br.ReadInt32();
        iskill_user_active = br.ReadInt32();
        iskill_auto_active = br.ReadInt32();
        iskill_passive1 = br.ReadInt32();
        iskill_passive2 = br.ReadInt32();
        iskill_teambuff = br.ReadInt32();
        iai_pve = br.ReadInt32();
        iai_pvp = br.ReadInt32();
        iSell_price = br.ReadInt32();
        iPrice_cur = br.ReadInt32();
    }
    public void Read(string str)
    {
        if (string.IsNullOrEmpty(str))
            return;
        // The line needs at least 49 columns, indices 0 to 48; fewer throws
        // IndexOutOfRangeException, and extra columns are ignored.
        string[] buff = str.Split(',');
        int intbuff = -1;
        // int.Parse throws FormatException on an empty or non-numeric column, so every numeric
        // column needs a value such as 0.
        i_id = int.Parse(buff[++intbuff]);
        srCheetName = buff[++intbuff];
        istatus_hp = int.Parse(buff[++intbuff]);
        istatus_patk = int.Parse(buff[++intbuff]);
        istatus_matk = int.Parse(buff[++intbuff]);
        istatus_pdef = int.Parse(buff[++intbuff]);
        istatus_mdef = int.Parse(buff[++intbuff]);
        fstatus_cri_probability = float.Parse(buff[++intbuff], CultureInfo.InvariantCulture);
        fstatus_cri_damage = float.Parse(buff[++intbuff], CultureInfo.InvariantCulture);
        fstatus_dodge = float.Parse(buff[++intbuff], CultureInfo.InvariantCulture);
        istatus_power = int.Parse(buff[++intbuff]);
        istatus_dexterity = int.Parse(buff[++intbuff]);
        istatus_intelligence = int.Parse(buff[++intbuff]);
        istatus_stamina = int.Parse(buff[++intbuff]);
        iclass_main = int.Parse(buff[++intbuff]);
        fbody_size = float.Parse(buff[++intbuff], CultureInfo.InvariantCulture);
        iclass_speed = int.Parse(buff[++intbuff]);
        iclass_sight = int.Parse(buff[++intbuff]);
        iclass_range = int.Parse(buff[++intbuff]);
        iinfo_grade = int.Parse(buff[++intbuff]);
        iinfo_base_id = int.Parse(buff[++intbuff]);
        iskillupgrade_base_id = int.Parse(buff[++intbuff]);
        iskill_user_active_max_upgrade = int.Parse(buff[++intbuff]);
        iskill_auto_active_max_upgrade = int.Parse(buff[++intbuff]);
        iinfo_get_way = int.Parse(buff[++intbuff]);
        iinfo_next_id = int.Parse(buff[++intbuff]);
        iInfoBuyMahonCnt = int.Parse(buff[++intbuff]);
        iGradeUpNeedGold = int.Parse(buff[++intbuff]);
        iinfo_need_mahon = int.Parse(buff[++intbuff]);
        iMaxLevel = int.Parse(buff[++intbuff]);
        iMaxEnchant = int.Parse(buff[++intbuff]);
        iinfo_grow_table_id = int.Parse(buff[++intbuff]);
        iinfo_race = int.Parse(buff[++intbuff]);
        // srIcon and srPrefab are taken as raw column text, so they cannot contain commas without
        // shifting every later column.
        srIcon = buff[++intbuff];
        srPrefab = buff[++intbuff];
        iTemAbility1 = int.Parse(buff[++intbuff]);
        iTemAbility2 = int.Parse(buff[++intbuff]);
        iTemAbility3 = int.Parse(buff[++intbuff]);
        iEvoStoneId = int.Parse(buff[++intbuff]);
        iskill_normak_attack = int.Parse(buff[++intbuff]);
        iskill_user_active = int.Parse(buff[++intbuff]);
        iskill_auto_active = int.Parse(buff[++intbuff]);
        iskill_passive1 = int.Parse(buff[++intbuff]);
        iskill_passive2 = int.Parse(buff[++intbuff]);
        iskill_teambuff = int.Parse(buff[++intbuff]);
        iai_pve = int.Parse(buff[++intbuff]);
        iai_pvp = int.Parse(buff[++intbuff]);
        iSell_price = int.Parse(buff[++intbuff]);
        iPrice_cur = int.Parse(buff[++intbuff]);
    }
}

public sealed class MercenaryTblMgr
{
    private bool _bInit = false;
    private SortedList<int, MercenaryTbl> _Lists = new SortedList<int, MercenaryTbl>();
    private MercenaryTblMgr()
    {
    }
    private static MercenaryTblMgr _Mgr = null;

    /// <summary>
    /// Returns the manager's own list, not a copy, so any caller that adds or removes entries
    /// changes what Find returns.
    /// </summary>
    public SortedList<int, MercenaryTbl> LISTS
    {
        get { return _Lists; }
    }

    /// <summary>
    /// Runs when the collector finalizes this manager, for example after DelPtr has dropped the
    /// last reference, and empties its list.
    /// </summary>
    ~MercenaryTblMgr()
    {
        Clear();
    }

    static public MercenaryTblMgr PTR
    {
        get
        {
            // Created on first access; the same instance is returned until DelPtr resets _Mgr.
            if (_Mgr == null)
            {
                _Mgr = new MercenaryTblMgr();
            }
            return _Mgr;
        }
    }
    public void DelPtr()
    {
        if (_Mgr != null)
        {
            _Mgr = null;
        }
    }

    public void Init()
    {
        // Repeated Init calls do nothing until Clear resets _bInit, so the asset is decoded once
        // per load.
        if (_bInit == true)
            return;

        TextAsset textAssetbuff = KSResource.AssetBundleInstantiate<TextAsset>("TblBytes/" + "Mercenary", false);
        MemoryStream memString = new MemoryStream(textAssetbuff.bytes);
        BinaryReader memBin = new BinaryReader(memString);
        uint TotalSize = memBin.ReadUInt32();
        for (uint i = 0; i < TotalSize; i++)
        {
            MercenaryTbl ptbl = new MercenaryTbl();
            ptbl.Read(ref memBin);
            // Rows land in ascending i_id order whatever their order in the asset; a repeated id
            // makes Add throw ArgumentException.
            _Lists.Add(ptbl.i_id, ptbl);
        }
        textAssetbuff = null;
        memString = null;
        memBin = null;
        _bInit = true;
    }
    public void Clear()
    {
        _Lists.Clear();
        // Resetting the flag together with the list makes the next Init decode the asset again
        // instead of returning early with nothing loaded.
        _bInit = false;
    }
    public MercenaryTbl Find(int key)
    {
        MercenaryTbl ptbl = null;
        // An unknown key leaves ptbl null, so callers must check the result for null.
        _Lists.TryGetValue(key, out ptbl);
        return ptbl;
    }
}
