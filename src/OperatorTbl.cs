/*
 * Holds rows naming an operator and two prefab strings. They are loaded once from a binary asset
 * into a singleton SortedList keyed by id, and Find returns null for ids not present.
 */
using System.Runtime.InteropServices;
using System.IO;
using System;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class OperatorTbl
{
    public int i_id;
    public string srName;

    public string srPrefab1;
    public string srPrefab2;

    /// <summary>
    /// Reads an int32 id and three strings, each a uint32 byte count followed by that many UTF-16LE
    /// bytes; a 4-character prefab name has a prefix of 8. A null reader leaves the fields
    /// unchanged.
    /// </summary>
    public void Read(ref BinaryReader br)
    {
        if (br == null)
            return;

        i_id = br.ReadInt32();

        uint uint_ = br.ReadUInt32();
        Byte[] names = new Byte[uint_];
        for (uint i = 0; i < uint_; ++i)
        {
            names[i] = br.ReadByte();
        }
        srName = System.Text.Encoding.Unicode.GetString(names);

        names = null;
        

        uint uint_1 = br.ReadUInt32();

        Byte[] names1 = new Byte[uint_1];
        for (uint i = 0; i < uint_1; ++i)
        {
            names1[i] = br.ReadByte();
        }
        srPrefab1 = System.Text.Encoding.Unicode.GetString(names1);

        names1 = null;


        uint uint_2 = br.ReadUInt32();

        Byte[] names2 = new Byte[uint_2];
        for (uint i = 0; i < uint_2; ++i)
        {
            names2[i] = br.ReadByte();
        }
        srPrefab2 = System.Text.Encoding.Unicode.GetString(names2);

        names2 = null;

    }

    /// <summary>
    /// Parses id, name, prefab1 and prefab2 from comma-separated fields. Fields past the fourth are
    /// ignored, fewer than four throw IndexOutOfRangeException, and a non-numeric id throws
    /// FormatException.
    /// </summary>
    public void Read(string str)
    {
        if (string.IsNullOrEmpty(str))
            return;

        string[] datas = str.Split(',');

        int iIdx = -1;

        i_id = int.Parse(datas[++iIdx]);
        srName = datas[++iIdx];
        
        srPrefab1 = datas[++iIdx];
        srPrefab2 = datas[++iIdx];
       
    }
}

public sealed class OperatorTblMgr
{
    OperatorTblMgr() { }
    static OperatorTblMgr _Mgr = null;

    public static OperatorTblMgr PTR
    {
        get
        {
            if (_Mgr == null)
                _Mgr = new OperatorTblMgr();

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

    bool _bInit = false;
    SortedList<int, OperatorTbl> _Lists = new SortedList<int, OperatorTbl>();

    public SortedList<int, OperatorTbl> LISTS
    {
        get { return _Lists; }
    }

    /// <summary>
    /// Runs Clear when the garbage collector finalizes a manager, such as one dropped by DelPtr.
    /// </summary>
    ~OperatorTblMgr()
    {
        Clear();
    }

    /// <summary>
    /// Only the first call loads, reading the uint32 row count ahead of the rows. A duplicate id
    /// throws ArgumentException from SortedList.Add before _bInit is set. A retry without Clear
    /// meets the already-added ids and throws again.
    /// </summary>
    public void Init()
    {
        if (_bInit)
            return;

		TextAsset taData = KSPlugins.KSResource.AssetBundleInstantiate<TextAsset>("TblBytes/Operator", true);

        var reader = new MemoryStream(taData.bytes);
        var reader2 = new BinaryReader(reader);


        uint count = reader2.ReadUInt32();
        for (uint i = 0; i < count; ++i)
        {
            OperatorTbl Info = new OperatorTbl();

            Info.Read(ref reader2);

            _Lists.Add(Info.i_id, Info);
        }

        {
            taData = null;

            reader2 = null;

            reader = null;
        }
        

        _bInit = true;
    }

    public void Clear()
    {
        _Lists.Clear();
        _bInit = false;
    }

    public OperatorTbl Find(int key)
    {
        OperatorTbl Info = null;
        _Lists.TryGetValue(key, out Info);
        return Info;
    }
}
