/*
 * Loads a table of per-level skill values and gold costs from a binary asset and serves lookups by
 * row id. MercenarySkillLevelTbl decodes one row, either from a binary stream or from one
 * comma-separated line. MercenarySkillLevelTblMgr keeps one lazily created instance that reads a
 * row count, decodes that many rows in sequence and keys each by i_id in a SortedList. Init must
 * run, through PTR, before Find or LISTS return any rows, and Clear empties the list so the next
 * Init reloads.
 */
using System;
using System.IO;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using UnityEngine;
using KSPlugins;

[StructLayout(LayoutKind.Sequential, Pack=1)]
public class MercenarySkillLevelTbl
{
    public int i_id;
	public int iSkill_id;
	public string srSkill_Text;
	public int iLv1_GoldCost;
	public int iLv2_GoldCost;
	public int iLv3_GoldCost;
	public int iLv4_GoldCost;
	public int iLv5_GoldCost;
	public int iSkillValue_integer_Lv1;
	public int iSkillValue_integer_Lv2;
	public int iSkillValue_integer_Lv3;
	public int iSkillValue_integer_Lv4;
	public int iSkillValue_integer_Lv5;
	public float fSkillValue_Per_Lv1;
	public float fSkillValue_Per_Lv2;
	public float fSkillValue_Per_Lv3;
	public float fSkillValue_Per_Lv4;
	public float fSkillValue_Per_Lv5;

    public MercenarySkillLevelTbl()
    {
    }

    /// <summary>
    /// Consumes 18 values in declaration order, each int and float as 4 little-endian bytes. A
    /// short stream makes BinaryReader throw EndOfStreamException, with the earlier fields already
    /// set.
    /// </summary>
    public void Read(ref BinaryReader br)
    {
        if (br == null)
            return;
        i_id = br.ReadInt32();
        iSkill_id = br.ReadInt32();
        // Text is a 4-byte byte count followed by UTF-16LE bytes, so a two-character text arrives
        // as count 4 and then 4 bytes; a count of 0 gives an empty string.
        uint srSkill_TextLength = br.ReadUInt32();
        byte[] srSkill_TextBytes = new byte[srSkill_TextLength];
        for (uint loop = 0; loop < srSkill_TextLength; loop++)
        {
            srSkill_TextBytes[loop] = br.ReadByte();
        }
        srSkill_Text = System.Text.Encoding.Unicode.GetString(srSkill_TextBytes);
        srSkill_TextBytes = null;
        iLv1_GoldCost = br.ReadInt32();
        iLv2_GoldCost = br.ReadInt32();
        iLv3_GoldCost = br.ReadInt32();
        iLv4_GoldCost = br.ReadInt32();
        iLv5_GoldCost = br.ReadInt32();
        iSkillValue_integer_Lv1 = br.ReadInt32();
        iSkillValue_integer_Lv2 = br.ReadInt32();
        iSkillValue_integer_Lv3 = br.ReadInt32();
        iSkillValue_integer_Lv4 = br.ReadInt32();
        iSkillValue_integer_Lv5 = br.ReadInt32();
        fSkillValue_Per_Lv1 = br.ReadSingle();
        fSkillValue_Per_Lv2 = br.ReadSingle();
        fSkillValue_Per_Lv3 = br.ReadSingle();
        fSkillValue_Per_Lv4 = br.ReadSingle();
        fSkillValue_Per_Lv5 = br.ReadSingle();
    }
    public void Read(string str)
    {
        if (string.IsNullOrEmpty(str))
            return;
        // Split breaks on every comma, so srSkill_Text must not contain one or all later columns
        // shift. intbuff starts at -1, so the first pre-increment reads index 0 and the last reads
        // index 17.
        string[] buff = str.Split(',');
        int intbuff = -1;
        i_id = int.Parse(buff[++intbuff]);
        iSkill_id = int.Parse(buff[++intbuff]);
        srSkill_Text = buff[++intbuff];
        iLv1_GoldCost = int.Parse(buff[++intbuff]);
        iLv2_GoldCost = int.Parse(buff[++intbuff]);
        iLv3_GoldCost = int.Parse(buff[++intbuff]);
        iLv4_GoldCost = int.Parse(buff[++intbuff]);
        iLv5_GoldCost = int.Parse(buff[++intbuff]);
        iSkillValue_integer_Lv1 = int.Parse(buff[++intbuff]);
        iSkillValue_integer_Lv2 = int.Parse(buff[++intbuff]);
        iSkillValue_integer_Lv3 = int.Parse(buff[++intbuff]);
        iSkillValue_integer_Lv4 = int.Parse(buff[++intbuff]);
        iSkillValue_integer_Lv5 = int.Parse(buff[++intbuff]);
        // Floats parse with the invariant culture, so "0.5" reads the same under any device
        // locale.
        fSkillValue_Per_Lv1 = float.Parse(buff[++intbuff], System.Globalization.CultureInfo.InvariantCulture);
        fSkillValue_Per_Lv2 = float.Parse(buff[++intbuff], System.Globalization.CultureInfo.InvariantCulture);
        fSkillValue_Per_Lv3 = float.Parse(buff[++intbuff], System.Globalization.CultureInfo.InvariantCulture);
        fSkillValue_Per_Lv4 = float.Parse(buff[++intbuff], System.Globalization.CultureInfo.InvariantCulture);
        fSkillValue_Per_Lv5 = float.Parse(buff[++intbuff], System.Globalization.CultureInfo.InvariantCulture);
    }
}

public sealed class MercenarySkillLevelTblMgr
{
    private bool _bInit = false;
    private SortedList<int, MercenarySkillLevelTbl> _Lists = new SortedList<int, MercenarySkillLevelTbl>();
    private MercenarySkillLevelTblMgr()
    {
    }
    private static MercenarySkillLevelTblMgr _Mgr = null;

    public SortedList<int, MercenarySkillLevelTbl> LISTS
    {
        get { return _Lists; }
    }

    ~MercenarySkillLevelTblMgr()
    {
        Clear();
    }

    static public MercenarySkillLevelTblMgr PTR
    {
        get
        {
            if (_Mgr == null)
            {
                _Mgr = new MercenarySkillLevelTblMgr();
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
        if (_bInit == true)
            return;

        // The asset holds a uint32 row count and then the rows back to back, each decoded by Read
        // from where the previous row ended.
        TextAsset textAssetbuff = KSResource.AssetBundleInstantiate<TextAsset>("TblBytes/" + "MercenarySkillLevel", false);
        MemoryStream memString = new MemoryStream(textAssetbuff.bytes);
        BinaryReader memBin = new BinaryReader(memString);
        uint TotalSize = memBin.ReadUInt32();
        for (uint i = 0; i < TotalSize; i++)
        {
            MercenarySkillLevelTbl ptbl = new MercenarySkillLevelTbl();
            ptbl.Read(ref memBin);
            // SortedList.Add throws ArgumentException on a repeated i_id. Since _bInit is set only
            // after the loop, a throw leaves the rows added so far in the list with the flag still
            // false.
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
        _bInit = false;
    }
    public MercenarySkillLevelTbl Find(int key)
    {
        MercenarySkillLevelTbl ptbl = null;
        // TryGetValue leaves ptbl null for an unknown key, so a miss returns null rather than
        // throwing.
        _Lists.TryGetValue(key, out ptbl);
        return ptbl;
    }
}
