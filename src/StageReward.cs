/*
 * Loads stage reward rows of six ints each from the "TblBytes/StageReward" binary asset into a
 * list keyed by i_id through a lazily created shared manager. Because every field is a four-byte
 * int, each record is exactly 24 bytes and a file of N records is 4 + 24 × N bytes, so 3 records
 * take 76 bytes. Init must run before Find or LISTS return data.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security.Cryptography;


/// -----------------------------------------------------------
/// <summary> StageReward </summary>
/// -----------------------------------------------------------
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class StageRewardTbl
{
    public int          i_id;
    public int          iStage_Id;
    public int          iReward_Group_Type;
    public int          iItem_Id;
    public int          iItem_Amount;
    public int          iWeight;
    public StageRewardTbl()
    {
    }
    /// <summary>
    /// Reads the six ints in declaration order, advancing the reader 24 bytes; a null reader leaves
    /// every field at its previous value.
    /// </summary>
    public void Read(ref BinaryReader br)
    {
        if (br == null)
        {
            return;
        }
		i_id = br.ReadInt32();
		iStage_Id = br.ReadInt32();
		iReward_Group_Type = br.ReadInt32();
		iItem_Id = br.ReadInt32();
		iItem_Amount = br.ReadInt32();
		iWeight = br.ReadInt32();
    }
    /// <summary>
    /// Takes six comma-separated integers in the same order; fewer throw IndexOutOfRangeException
    /// and non-numeric text throws FormatException.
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
		iStage_Id = int.Parse(strArray[++nRead]);
		iReward_Group_Type = int.Parse(strArray[++nRead]);
		iItem_Id = int.Parse(strArray[++nRead]);
		iItem_Amount = int.Parse(strArray[++nRead]);
		iWeight = int.Parse(strArray[++nRead]);
    }
}

/// -----------------------------------------------------------
/// <summary> StageReward Manager </summary>
/// -----------------------------------------------------------
public sealed class StageRewardTblMgr
{
    bool
        _bInit = false;
    SortedList<int, StageRewardTbl>
        _Lists = new SortedList<int, StageRewardTbl>();
    public SortedList<int, StageRewardTbl> LISTS
    {
        get 
        {
            return _Lists;
        }
    }
    private StageRewardTblMgr() { }
    private static StageRewardTblMgr _Mgr = null;
    ~StageRewardTblMgr()
    {
        Clear();
    }
    public static StageRewardTblMgr PTR
    {
        get
        {
            if (_Mgr == null)
            {
                _Mgr = new StageRewardTblMgr();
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
    /// Only i_id must be unique: Add throws on a repeated key and leaves _bInit false, while other
    /// fields such as iStage_Id may repeat.
    /// </summary>
    public void Init()
    {
        if (_bInit)
        {
            return;
        }
        TextAsset textAsset = KSPlugins.KSResource.AssetBundleInstantiate<TextAsset>("TblBytes/StageReward", false);
        MemoryStream ms = new MemoryStream(textAsset.bytes);
        BinaryReader br = new BinaryReader(ms);
        uint count = br.ReadUInt32();
        for (uint i = 0; i < count; i++)
        {
            StageRewardTbl recode = new StageRewardTbl();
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
    public StageRewardTbl Find(int key)
    {
        StageRewardTbl recode = null;
        _Lists.TryGetValue(key, out recode);
        return recode;
    }
}
