/*
 * Holds rows of an operator reward table and loads them once from a binary asset into a
 * singleton's SortedList keyed by id. A row is read from the binary stream or from a
 * comma-separated line, both in declaration order. Find gives null for an unknown id.
 */
using System.Runtime.InteropServices;
using System.IO;
using System;
using System.Text;
using System.Collections.Generic;
using UnityEngine;
using System.Globalization;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class OperatorRewardTbl
{
    public int i_id;
    public string srName;

    public int iOperation_Condition;
    public int iReward_Item_Id;
    public int iReward_amount;
    public float fReward_Ratio;
    public int iString;

    public int iReward2_Item_Id;
    public int iReward2_amount;
    public float fReward2_Ratio;

    /// <summary>
    /// Reads a little-endian int32 id, then a uint32 byte count followed by that many UTF-16LE
    /// bytes for the name; a 3-character name takes 6 bytes. The int32 and float32 fields follow in
    /// declaration order. A null reader leaves every field unchanged.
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

        iOperation_Condition = br.ReadInt32();

        iReward_Item_Id = br.ReadInt32();

        iReward_amount = br.ReadInt32();

        fReward_Ratio = br.ReadSingle();

        iString = ( br.ReadInt32() );

        iReward2_Item_Id = br.ReadInt32();

        iReward2_amount = br.ReadInt32();

        fReward2_Ratio = br.ReadSingle();

    }

    /// <summary>
    /// Comma-separated, so the name can't hold commas. Too few fields throws
    /// IndexOutOfRangeException, and float.Parse uses the invariant culture.
    /// </summary>
    public void Read(string str)
    {
        if (string.IsNullOrEmpty(str))
            return;

        string[] datas = str.Split(',');

        // Starts at -1 so each pre-increment yields the next index, beginning with 0.
        int iIdx = -1;

        i_id = int.Parse(datas[++iIdx]);
        srName = datas[++iIdx];

        iOperation_Condition = int.Parse(datas[++iIdx]);
        iReward_Item_Id = int.Parse(datas[++iIdx]);
        iReward_amount = int.Parse(datas[++iIdx]);
        fReward_Ratio = float.Parse(datas[++iIdx], CultureInfo.InvariantCulture);
        iString = int.Parse(datas[++iIdx]);
        iReward2_Item_Id = int.Parse(datas[++iIdx]);
        iReward2_amount = int.Parse(datas[++iIdx]);
        fReward2_Ratio = float.Parse(datas[++iIdx], CultureInfo.InvariantCulture);
    }
}

public sealed class OperatorRewardTblMgr
{
    OperatorRewardTblMgr() { }
    static OperatorRewardTblMgr _Mgr = null;

    public static OperatorRewardTblMgr PTR
    {
        get
        {
            if (_Mgr == null)
                _Mgr = new OperatorRewardTblMgr();

            return _Mgr;

        }
    }

    /// <summary>
    /// Drops the singleton. The next PTR access builds a new, empty manager that needs Init again.
    /// </summary>
    public void DelPtr()
    {
        if (_Mgr != null)
        {
            _Mgr = null;
        }
    }

    bool _bInit = false;
    SortedList<int, OperatorRewardTbl> _Lists = new SortedList<int, OperatorRewardTbl>();

    public SortedList<int, OperatorRewardTbl> LISTS
    {
        get { return _Lists; }
    }

    ~OperatorRewardTblMgr()
    {
        Clear();
    }

    /// <summary>
    /// Reads a uint32 row count, then that many rows. A repeated id makes SortedList.Add throw
    /// ArgumentException, and a stream shorter than the count throws EndOfStreamException. Either
    /// way _bInit stays false and the rows read so far stay in the list.
    /// </summary>
    public void Init()
    {
        if (_bInit)
            return;

		TextAsset taData = KSPlugins.KSResource.AssetBundleInstantiate<TextAsset>("TblBytes/OperatorReward", true);

        var reader = new MemoryStream(taData.bytes);
        var reader2 = new BinaryReader(reader);

        uint count = reader2.ReadUInt32();
        for (uint i = 0; i < count; ++i)
        {
            OperatorRewardTbl Info = new OperatorRewardTbl();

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

    /// <summary>
    /// Resets _bInit so a later Init reloads from the asset.
    /// </summary>
    public void Clear()
    {
        _Lists.Clear();
        _bInit = false;
    }

    public OperatorRewardTbl Find(int key)
    {
        OperatorRewardTbl Info = null;
        _Lists.TryGetValue(key, out Info);
        return Info;
    }
}
