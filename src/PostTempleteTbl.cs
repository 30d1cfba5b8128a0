/*
 * Loads PostTemplete rows, four ints and one description text each, from a binary asset into a
 * SortedList keyed by i_id, held by a lazily created single manager. PostTempleteTbl decodes a row
 * from binary or from one comma-separated line.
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
public class PostTempleteTbl
{
    public int i_id;
	public int iString;
	public int iLiveDay;
	public int iAttachContentsTy;
	public string srDescript;

    public PostTempleteTbl()
    {
    }

    /// <summary>
    /// The four ints come first as 16 bytes, then the description's 4-byte byte count and its
    /// UTF-16LE bytes, so a row with an empty description is 20 bytes.
    /// </summary>
    public void Read(ref BinaryReader br)
    {
        if (br == null)
            return;
        i_id = br.ReadInt32();
        iString = br.ReadInt32();
        iLiveDay = br.ReadInt32();
        iAttachContentsTy = br.ReadInt32();
        uint srDescriptLength = br.ReadUInt32();
        byte[] srDescriptBytes = new byte[srDescriptLength];
        for (uint loop = 0; loop < srDescriptLength; loop++)
        {
            srDescriptBytes[loop] = br.ReadByte();
        }
        srDescript = System.Text.Encoding.Unicode.GetString(srDescriptBytes);
        srDescriptBytes = null;
    }
    public void Read(string str)
    {
        if (string.IsNullOrEmpty(str))
            return;
        // srDescript is the last column, so a comma inside it cuts the description short and the
        // rest is ignored without an error.
        string[] buff = str.Split(',');
        int intbuff = -1;
        i_id = int.Parse(buff[++intbuff]);
        iString = int.Parse(buff[++intbuff]);
        iLiveDay = int.Parse(buff[++intbuff]);
        iAttachContentsTy = int.Parse(buff[++intbuff]);
        srDescript = buff[++intbuff];
    }
}

public sealed class PostTempleteTblMgr
{
    private bool _bInit = false;
    private SortedList<int, PostTempleteTbl> _Lists = new SortedList<int, PostTempleteTbl>();
    private PostTempleteTblMgr()
    {
    }
    private static PostTempleteTblMgr _Mgr = null;

    public SortedList<int, PostTempleteTbl> LISTS
    {
        get { return _Lists; }
    }

    ~PostTempleteTblMgr()
    {
        Clear();
    }

    static public PostTempleteTblMgr PTR
    {
        get
        {
            if (_Mgr == null)
            {
                _Mgr = new PostTempleteTblMgr();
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

        // The asset starts with a uint32 row count, and each row follows directly after the
        // previous one.
        TextAsset textAssetbuff = KSResource.AssetBundleInstantiate<TextAsset>("TblBytes/" + "PostTemplete", false);
        MemoryStream memString = new MemoryStream(textAssetbuff.bytes);
        BinaryReader memBin = new BinaryReader(memString);
        uint TotalSize = memBin.ReadUInt32();
        for (uint i = 0; i < TotalSize; i++)
        {
            PostTempleteTbl ptbl = new PostTempleteTbl();
            ptbl.Read(ref memBin);
            // A repeated i_id makes Add throw ArgumentException, leaving _bInit false.
            _Lists.Add(ptbl.i_id, ptbl);
        }
        textAssetbuff = null;
        memString = null;
        memBin = null;
        _bInit = true;
    }
    public void Clear()
    {
        // Resetting the flag with the list lets the next Init reload the asset.
        _Lists.Clear();
        _bInit = false;
    }
    public PostTempleteTbl Find(int key)
    {
        PostTempleteTbl ptbl = null;
        // An unknown key yields null.
        _Lists.TryGetValue(key, out ptbl);
        return ptbl;
    }
}
