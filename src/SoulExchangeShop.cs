/*
 * Loads shop entries from the "TblBytes/SoulExchangeShop" binary asset into a list keyed by i_id,
 * using a 32-bit record count followed by the records back to back. Each record is an int, a
 * length-prefixed UTF-16 string, an int, another such string and three ints, so a record with both
 * strings empty takes 28 bytes. SoulExchangeShopTblMgr.PTR hands out one shared manager whose Init
 * must run before Find returns anything.
 */
using UnityEngine;
using System;
using System.IO;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security.Cryptography;


/// -----------------------------------------------------------
/// <summary> SoulExchangeShop </summary>
/// -----------------------------------------------------------
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class SoulExchangeShopTbl
{
    public int          i_id;
    public string       srName;
    public int          iitem_id;
    public string       srmoney_type;
    public int          iprice;
    public int          iamount;
    public int          iRatio;
    public SoulExchangeShopTbl()
    {
    }
    /// <summary>
    /// Reads one record from the reader's position and leaves it at the start of the next; each
    /// string carries a byte-count prefix, so "Gold" is stored as 8 followed by 8 bytes. A null
    /// reader changes nothing.
    /// </summary>
    public void Read(ref BinaryReader br)
    {
        if (br == null)
        {
            return;
        }
		i_id = br.ReadInt32();
		UInt32 strsrNameLen = br.ReadUInt32();
        byte[] strsrNameBuffer = new byte[strsrNameLen];
        for(UInt32 strsrNameNulLen = 0; strsrNameNulLen < strsrNameLen; strsrNameNulLen++)
        {
            strsrNameBuffer[strsrNameNulLen] = br.ReadByte();
        }
		srName = System.Text.Encoding.Unicode.GetString(strsrNameBuffer);
        strsrNameBuffer = null;
		iitem_id = br.ReadInt32();
		UInt32 strsrmoney_typeLen = br.ReadUInt32();
        byte[] strsrmoney_typeBuffer = new byte[strsrmoney_typeLen];
        for(UInt32 strsrmoney_typeNulLen = 0; strsrmoney_typeNulLen < strsrmoney_typeLen; strsrmoney_typeNulLen++)
        {
            strsrmoney_typeBuffer[strsrmoney_typeNulLen] = br.ReadByte();
        }
		srmoney_type = System.Text.Encoding.Unicode.GetString(strsrmoney_typeBuffer);
        strsrmoney_typeBuffer = null;
		iprice = br.ReadInt32();
		iamount = br.ReadInt32();
		iRatio = br.ReadInt32();
    }
    /// <summary>
    /// Expects at least seven comma-separated values in binary field order; a shorter line throws
    /// IndexOutOfRangeException, and a comma inside srName or srmoney_type would shift every later
    /// number.
    /// </summary>
    public void Read(string str)
    {
        if (string.IsNullOrEmpty(str))
        {
            return;
        }
        string[] strArray = str.Split(',');
        int nRead = -1;
		i_id = int.Parse(strArray[++nRead]);
		srName = strArray[++nRead];
		iitem_id = int.Parse(strArray[++nRead]);
		srmoney_type = strArray[++nRead];
		iprice = int.Parse(strArray[++nRead]);
		iamount = int.Parse(strArray[++nRead]);
		iRatio = int.Parse(strArray[++nRead]);
    }
}

/// -----------------------------------------------------------
/// <summary> SoulExchangeShop Manager </summary>
/// -----------------------------------------------------------
public sealed class SoulExchangeShopTblMgr
{
    bool
        _bInit = false;
    /// <summary>
    /// Sorted by key, so LISTS enumerates entries in ascending i_id order.
    /// </summary>
    SortedList<int, SoulExchangeShopTbl>
        _Lists = new SortedList<int, SoulExchangeShopTbl>();
    public SortedList<int, SoulExchangeShopTbl> LISTS
    {
        get 
        {
            return _Lists;
        }
    }
    private SoulExchangeShopTblMgr() { }
    private static SoulExchangeShopTblMgr _Mgr = null;
    ~SoulExchangeShopTblMgr()
    {
        Clear();
    }
    public static SoulExchangeShopTblMgr PTR
    {
        get
        {
            if (_Mgr == null)
            {
                _Mgr = new SoulExchangeShopTblMgr();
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
    /// <summary>
    /// Reads the count, then one record per pass; a duplicate i_id makes Add throw and leaves
    /// _bInit false with earlier records still in the list.
    /// </summary>
    public void Init()
    {
        if (_bInit)
        {
            return;
        }
        TextAsset textAsset = KSPlugins.KSResource.AssetBundleInstantiate<TextAsset>("TblBytes/SoulExchangeShop", false);
        MemoryStream ms = new MemoryStream(textAsset.bytes);
        BinaryReader br = new BinaryReader(ms);
        uint count = br.ReadUInt32();
        for (uint i = 0; i < count; i++)
        {
            SoulExchangeShopTbl recode = new SoulExchangeShopTbl();
            recode.Read(ref br);
            _Lists.Add(recode.i_id, recode);
        }
        textAsset = null;
        ms = null;
        br = null;
        _bInit = true;
    }
    public void Clear()
    {
        _Lists.Clear();
        _bInit = false;
    }
    /// <summary>
    /// Returns null for an id that isn't loaded.
    /// </summary>
    public SoulExchangeShopTbl Find(int key)
    {
        SoulExchangeShopTbl recode = null;
        _Lists.TryGetValue(key, out recode);
        return recode;
    }
}
