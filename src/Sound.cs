/*
 * Loads sound entries, each an id, a type number and a file name, from the "TblBytes/Sound" binary
 * asset into a list keyed by id. SoundTblMgr.PTR hands out one shared manager; Init reads a record
 * count and then one SoundTbl per record from the same reader, and Find looks records up by i_id
 * afterwards.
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
/// <summary> Sound </summary>
/// -----------------------------------------------------------
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class SoundTbl
{
    public int          i_id;
    public int          iType;
    public string       srFile_Name;
    public SoundTbl()
    {
    }
    /// <summary>
    /// Reads two four-byte ints and then the name as a byte-count prefix plus UTF-16 bytes; a
    /// five-character name such as "click" takes 4 + 10 bytes, so the whole record is 22 bytes.
    /// </summary>
    public void Read(ref BinaryReader br)
    {
        if (br == null)
        {
            return;
        }
		i_id = br.ReadInt32();
		iType = br.ReadInt32();
		UInt32 strsrFile_NameLen = br.ReadUInt32();
        byte[] strsrFile_NameBuffer = new byte[strsrFile_NameLen];
        for(UInt32 strsrFile_NameNulLen = 0; strsrFile_NameNulLen < strsrFile_NameLen; strsrFile_NameNulLen++)
        {
            strsrFile_NameBuffer[strsrFile_NameNulLen] = br.ReadByte();
        }
		srFile_Name = System.Text.Encoding.Unicode.GetString(strsrFile_NameBuffer);
        strsrFile_NameBuffer = null;
    }
    /// <summary>
    /// Expects id, type and file name in that order; a comma inside the name would cut it at that
    /// comma and the rest would be ignored.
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
		iType = int.Parse(strArray[++nRead]);
		srFile_Name = strArray[++nRead];
    }
}

/// -----------------------------------------------------------
/// <summary> sound Manager </summary>
/// -----------------------------------------------------------
public sealed class SoundTblMgr
{
    bool
        _bInit = false;
    SortedList<int, SoundTbl>
        _Lists = new SortedList<int, SoundTbl>();
    public SortedList<int, SoundTbl> LISTS
    {
        get 
        {
            return _Lists;
        }
    }
    private SoundTblMgr() { }
    private static SoundTblMgr _Mgr = null;
    ~SoundTblMgr()
    {
        Clear();
    }
    public static SoundTblMgr PTR
    {
        get
        {
            if (_Mgr == null)
            {
                _Mgr = new SoundTblMgr();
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
    /// Runs once until Clear resets the flag; the flag is set only after every record is added, so
    /// an exception while reading leaves _bInit false.
    /// </summary>
    public void Init()
    {
        if (_bInit)
        {
            return;
        }
        TextAsset textAsset = KSPlugins.KSResource.AssetBundleInstantiate<TextAsset>("TblBytes/Sound", false);
        MemoryStream ms = new MemoryStream(textAsset.bytes);
        BinaryReader br = new BinaryReader(ms);
        uint count = br.ReadUInt32();
        for (uint i = 0; i < count; i++)
        {
            SoundTbl recode = new SoundTbl();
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
    public SoundTbl Find(int key)
    {
        SoundTbl recode = null;
        _Lists.TryGetValue(key, out recode);
        return recode;
    }
}
