/*
 * Loads package contents, one row per item id and amount, from the PackageItem binary asset into a
 * SortedList keyed by i_id, served by a lazily created single manager. PackageItemTbl decodes a
 * row from binary or from one comma-separated line.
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
public class PackageItemTbl
{
    public int i_id;
	public int iGroup_Id;
	public string srPackage_Name;
	public int iItem_Id;
	public int iItem_Amount;

    public PackageItemTbl()
    {
    }

    /// <summary>
    /// Reads 5 fields; with an empty name a row is 4 + 4 + 4 + 4 + 4 = 20 bytes, the middle 4 being
    /// the name's byte count.
    /// </summary>
    public void Read(ref BinaryReader br)
    {
        if (br == null)
            return;
        i_id = br.ReadInt32();
        iGroup_Id = br.ReadInt32();
        uint srPackage_NameLength = br.ReadUInt32();
        byte[] srPackage_NameBytes = new byte[srPackage_NameLength];
        for (uint loop = 0; loop < srPackage_NameLength; loop++)
        {
            srPackage_NameBytes[loop] = br.ReadByte();
        }
        srPackage_Name = System.Text.Encoding.Unicode.GetString(srPackage_NameBytes);
        srPackage_NameBytes = null;
        iItem_Id = br.ReadInt32();
        iItem_Amount = br.ReadInt32();
    }
    public void Read(string str)
    {
        if (string.IsNullOrEmpty(str))
            return;
        // Needs at least 5 columns; srPackage_Name is plain column text, so a comma in it shifts
        // iItem_Id and iItem_Amount.
        string[] buff = str.Split(',');
        int intbuff = -1;
        i_id = int.Parse(buff[++intbuff]);
        iGroup_Id = int.Parse(buff[++intbuff]);
        srPackage_Name = buff[++intbuff];
        iItem_Id = int.Parse(buff[++intbuff]);
        iItem_Amount = int.Parse(buff[++intbuff]);
    }
}

public sealed class PackageItemTblMgr
{
    private bool _bInit = false;
    private SortedList<int, PackageItemTbl> _Lists = new SortedList<int, PackageItemTbl>();
    private PackageItemTblMgr()
    {
    }
    private static PackageItemTblMgr _Mgr = null;

    public SortedList<int, PackageItemTbl> LISTS
    {
        get { return _Lists; }
    }

    ~PackageItemTblMgr()
    {
        Clear();
    }

    static public PackageItemTblMgr PTR
    {
        get
        {
            if (_Mgr == null)
            {
                _Mgr = new PackageItemTblMgr();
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
        // Later calls return at once until Clear resets the flag.
        if (_bInit == true)
            return;

        TextAsset textAssetbuff = KSResource.AssetBundleInstantiate<TextAsset>("TblBytes/" + "PackageItem", false);
        MemoryStream memString = new MemoryStream(textAssetbuff.bytes);
        BinaryReader memBin = new BinaryReader(memString);
        uint TotalSize = memBin.ReadUInt32();
        for (uint i = 0; i < TotalSize; i++)
        {
            PackageItemTbl ptbl = new PackageItemTbl();
            ptbl.Read(ref memBin);
            // Rows are keyed by i_id only, so rows sharing an iGroup_Id are separate entries; a
            // repeated i_id makes Add throw ArgumentException.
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
    /// <summary>
    /// Looks up by i_id, so gathering all rows of one iGroup_Id means iterating LISTS. A miss
    /// returns null.
    /// </summary>
    public PackageItemTbl Find(int key)
    {
        PackageItemTbl ptbl = null;
        _Lists.TryGetValue(key, out ptbl);
        return ptbl;
    }
}
