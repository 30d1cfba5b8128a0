/*
 * Loads stage definitions from the "TblBytes/Stage" binary asset into a list keyed by i_id and
 * exposes them through a lazily created shared manager. StageTblMgr.Init reads a 32-bit record
 * count and then has each new StageTbl consume its own record from the shared reader, in the order
 * the fields are declared. StageTbl can also be filled from one comma-separated line holding the
 * same 25 values in the same order. Until Init runs, Find returns null and LISTS is empty; Clear
 * empties the list and lets Init load again.
 */
using UnityEngine;
using System;
using System.IO;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Globalization;

/// -----------------------------------------------------------
/// <summary> Stage </summary>
/// -----------------------------------------------------------
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class StageTbl
{
    /// <summary>
    /// Init adds each record under i_id, so ids must be unique across the asset.
    /// </summary>
    public int          i_id;
    public int          itheme;
    public int          iString;
    public int          ineed_stamina;
    public int          ilimit_daily_count;
    public int          iRewardAccountExp;
    public int          iRewardHeroExp;
    public int          iRewardMercExp;
    public int          iRewardSupportExp;
    public string       srreward_2_icon;
    public int          ireward_4_item_id;
    /// <summary>
    /// Two fields share this line; both Read overloads take srMonsterAllocate, then srBgmFileName,
    /// then srBossBgmFileName, then the reward amount.
    /// </summary>
    public string       srMonsterAllocate;    public string       srBgmFileName;
    public string       srBossBgmFileName;
    public int          ireward_4_item_amount;
    public string       srMission1;
    public int          iMission1String;
    public string       srMission2;
    public int          iMission2Detail;
    public int          iMission2String;
    public string       srMission3;
    public int          iMission3String;
    public int          istep_count;
    public int          iCanRandomEnemy;
    public float        fStage_accumulate;
    public StageTbl()
    {
    }
    /// <summary>
    /// Reads one record from the current position: eighteen numeric fields of four bytes each and
    /// seven strings, each a 32-bit byte count followed by UTF-16 data. With every string empty
    /// that is 18 × 4 + 7 × 4 = 100 bytes, and a ten-character mission text adds 20. The reader
    /// ends just past the record; a null reader leaves the fields unchanged.
    /// </summary>
    public void Read(ref BinaryReader br)
    {
        if (br == null)
        {
            return;
        }
		i_id = br.ReadInt32();
		itheme = br.ReadInt32();
		iString = br.ReadInt32();
		ineed_stamina = br.ReadInt32();
		ilimit_daily_count = br.ReadInt32();
		iRewardAccountExp = br.ReadInt32();
		iRewardHeroExp = br.ReadInt32();
		iRewardMercExp = br.ReadInt32();
		iRewardSupportExp = br.ReadInt32();
		// A prefix of 0 gives an empty string; the count is in bytes, so "abc" is stored with a
		// prefix of 6.
		UInt32 strsrreward_2_iconLen = br.ReadUInt32();
        byte[] strsrreward_2_iconBuffer = new byte[strsrreward_2_iconLen];
        for(UInt32 strsrreward_2_iconNulLen = 0; strsrreward_2_iconNulLen < strsrreward_2_iconLen; strsrreward_2_iconNulLen++)
        {
            strsrreward_2_iconBuffer[strsrreward_2_iconNulLen] = br.ReadByte();
        }
		srreward_2_icon = System.Text.Encoding.Unicode.GetString(strsrreward_2_iconBuffer);
        strsrreward_2_iconBuffer = null;
		ireward_4_item_id = br.ReadInt32();
		UInt32 strsrMonsterAllocateLen = br.ReadUInt32();
        byte[] strsrMonsterAllocateBuffer = new byte[strsrMonsterAllocateLen];
        for(UInt32 strsrMonsterAllocateNulLen = 0; strsrMonsterAllocateNulLen < strsrMonsterAllocateLen; strsrMonsterAllocateNulLen++)
        {
            strsrMonsterAllocateBuffer[strsrMonsterAllocateNulLen] = br.ReadByte();
        }
		srMonsterAllocate = System.Text.Encoding.Unicode.GetString(strsrMonsterAllocateBuffer);
        strsrMonsterAllocateBuffer = null;
		UInt32 strsrBgmFileNameLen = br.ReadUInt32();
        byte[] strsrBgmFileNameBuffer = new byte[strsrBgmFileNameLen];
        for(UInt32 strsrBgmFileNameNulLen = 0; strsrBgmFileNameNulLen < strsrBgmFileNameLen; strsrBgmFileNameNulLen++)
        {
            strsrBgmFileNameBuffer[strsrBgmFileNameNulLen] = br.ReadByte();
        }
		srBgmFileName = System.Text.Encoding.Unicode.GetString(strsrBgmFileNameBuffer);
        strsrBgmFileNameBuffer = null;
		UInt32 strsrBossBgmFileNameLen = br.ReadUInt32();
        byte[] strsrBossBgmFileNameBuffer = new byte[strsrBossBgmFileNameLen];
        for(UInt32 strsrBossBgmFileNameNulLen = 0; strsrBossBgmFileNameNulLen < strsrBossBgmFileNameLen; strsrBossBgmFileNameNulLen++)
        {
            strsrBossBgmFileNameBuffer[strsrBossBgmFileNameNulLen] = br.ReadByte();
        }
		srBossBgmFileName = System.Text.Encoding.Unicode.GetString(strsrBossBgmFileNameBuffer);
        strsrBossBgmFileNameBuffer = null;
		ireward_4_item_amount = br.ReadInt32();
		// The mission strings are interleaved with their int fields, so the three strings are not
		// contiguous in the data.
		UInt32 strsrMission1Len = br.ReadUInt32();
        byte[] strsrMission1Buffer = new byte[strsrMission1Len];
        for(UInt32 strsrMission1NulLen = 0; strsrMission1NulLen < strsrMission1Len; strsrMission1NulLen++)
        {
            strsrMission1Buffer[strsrMission1NulLen] = br.ReadByte();
        }
		srMission1 = System.Text.Encoding.Unicode.GetString(strsrMission1Buffer);
        strsrMission1Buffer = null;
		iMission1String = br.ReadInt32();
		UInt32 strsrMission2Len = br.ReadUInt32();
        byte[] strsrMission2Buffer = new byte[strsrMission2Len];
        for(UInt32 strsrMission2NulLen = 0; strsrMission2NulLen < strsrMission2Len; strsrMission2NulLen++)
        {
            strsrMission2Buffer[strsrMission2NulLen] = br.ReadByte();
        }
		srMission2 = System.Text.Encoding.Unicode.GetString(strsrMission2Buffer);
        strsrMission2Buffer = null;
		iMission2Detail = br.ReadInt32();
		iMission2String = br.ReadInt32();
		UInt32 strsrMission3Len = br.ReadUInt32();
        byte[] strsrMission3Buffer = new byte[strsrMission3Len];
        for(UInt32 strsrMission3NulLen = 0; strsrMission3NulLen < strsrMission3Len; strsrMission3NulLen++)
        {
            strsrMission3Buffer[strsrMission3NulLen] = br.ReadByte();
        }
		srMission3 = System.Text.Encoding.Unicode.GetString(strsrMission3Buffer);
        strsrMission3Buffer = null;
		iMission3String = br.ReadInt32();
		istep_count = br.ReadInt32();
		iCanRandomEnemy = br.ReadInt32();
		// Last value of the record; the next record's i_id follows with no separator.
		fStage_accumulate = br.ReadSingle();
    }
    /// <summary>
    /// Needs at least 25 comma-separated values; nRead starts at -1 and is incremented before each
    /// index, so fStage_accumulate comes from index 24. Missing values throw
    /// IndexOutOfRangeException, non-numeric text in a number field throws FormatException, and a
    /// null or empty line changes nothing.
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
		itheme = int.Parse(strArray[++nRead]);
		iString = int.Parse(strArray[++nRead]);
		ineed_stamina = int.Parse(strArray[++nRead]);
		ilimit_daily_count = int.Parse(strArray[++nRead]);
		iRewardAccountExp = int.Parse(strArray[++nRead]);
		iRewardHeroExp = int.Parse(strArray[++nRead]);
		iRewardMercExp = int.Parse(strArray[++nRead]);
		iRewardSupportExp = int.Parse(strArray[++nRead]);
		// String values are copied as written, so spaces around a comma stay part of the string.
		srreward_2_icon = strArray[++nRead];
		ireward_4_item_id = int.Parse(strArray[++nRead]);
		srMonsterAllocate = strArray[++nRead];
		srBgmFileName = strArray[++nRead];
		srBossBgmFileName = strArray[++nRead];
		ireward_4_item_amount = int.Parse(strArray[++nRead]);
		srMission1 = strArray[++nRead];
		iMission1String = int.Parse(strArray[++nRead]);
		srMission2 = strArray[++nRead];
		iMission2Detail = int.Parse(strArray[++nRead]);
		iMission2String = int.Parse(strArray[++nRead]);
		srMission3 = strArray[++nRead];
		iMission3String = int.Parse(strArray[++nRead]);
		istep_count = int.Parse(strArray[++nRead]);
		iCanRandomEnemy = int.Parse(strArray[++nRead]);
		// float.Parse uses the invariant culture, so a dot decimal reads the same on every device.
		fStage_accumulate = float.Parse(strArray[++nRead], CultureInfo.InvariantCulture);
    }
}

/// -----------------------------------------------------------
/// <summary> Stage Manager </summary>
/// -----------------------------------------------------------
public sealed class StageTblMgr
{
    bool
        _bInit = false;
    SortedList<int, StageTbl>
        _Lists = new SortedList<int, StageTbl>();
    public SortedList<int, StageTbl> LISTS
    {
        get 
        {
            return _Lists;
        }
    }
    private StageTblMgr() { }
    private static StageTblMgr _Mgr = null;
    ~StageTblMgr()
    {
        Clear();
    }
    public static StageTblMgr PTR
    {
        get
        {
            if (_Mgr == null)
            {
                _Mgr = new StageTblMgr();
            }
            return _Mgr;
        }
    }
    /// <summary>
    /// Drops the shared instance; the next PTR access makes a new one that needs Init again.
    /// </summary>
    public void DelPtr()
    {
        if (_Mgr != null)
        {
        	_Mgr = null;
        }
    }
    /// <summary>
    /// Reads the count, then one record per pass; a duplicate i_id makes Add throw and leaves
    /// _bInit false with the earlier records still in the list.
    /// </summary>
    public void Init()
    {
        if (_bInit)
        {
            return;
        }
        TextAsset textAsset = KSPlugins.KSResource.AssetBundleInstantiate<TextAsset>("TblBytes/Stage", false);
        MemoryStream ms = new MemoryStream(textAsset.bytes);
        BinaryReader br = new BinaryReader(ms);
        uint count = br.ReadUInt32();
        for (uint i = 0; i < count; i++)
        {
            StageTbl recode = new StageTbl();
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
    /// Returns null when no stage has that id.
    /// </summary>
    public StageTbl Find(int key)
    {
        StageTbl recode = null;
        _Lists.TryGetValue(key, out recode);
        return recode;
    }
}
