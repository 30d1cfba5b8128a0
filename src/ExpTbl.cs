/*
 * Loads a level-keyed table of integer values and two strings from a binary asset into a lazily
 * created singleton's sorted list, with lookup by i_id. Each binary row holds eight integers, two
 * length-prefixed UTF-16 strings and two more integers, so rows differ in size and must be read in
 * sequence. Read(string) takes the same twelve fields, in the same order, from comma-separated
 * text. Init reads a row count and then the rows, and sets its flag only after every row has been
 * added.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using UnityEngine;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class ExpTbl
{
	public int				i_id;					// 레벨.
	public int				ihero_exp;			    // 마스터 필요 경험치.
	public int				imercenary_exp;		    // 용병 필요 경험치.
	public int				iAccountExp;			// 계정 경험치
	public int				iAccountLvStaminaMax;	// 계정 레벨제 CP Max
	public int				iFriendCountStaminaMaxAdd;		// 친구수에 따른 CP Max
	public int				iFarmLevelExp;	// 목장 경험치
	public int				iFarmGradeEnemyLevel;	// 목장 난이도별 몬스터 레벨보정
    public string           srIcon;
    public string           srPrefab;
	public int				iAccountLvUp_BonusItem_Id;
	public int				iAccountLvUp_BonusItem_Amount;

    public ExpTbl()
	{
	}

    public void Read(ref BinaryReader br)
	{
		if(br == null)
			return;

		i_id	= br.ReadInt32();
		ihero_exp	= br.ReadInt32();
		imercenary_exp	= br.ReadInt32();
		iAccountExp		= br.ReadInt32();
		iAccountLvStaminaMax	= br.ReadInt32();
		iFriendCountStaminaMaxAdd	= br.ReadInt32();
		iFarmLevelExp	= br.ReadInt32();
		iFarmGradeEnemyLevel	= br.ReadInt32();
		// Each string is a 4-byte unsigned byte count followed by that many bytes of UTF-16
		// little-endian text. For example, "ab" is the count 4 and then 61 00 62 00, and a count
		// of 0 gives an empty string.
		uint strIconLen = br.ReadUInt32();
		byte[] strIconBytes = new byte[strIconLen];
        for (uint ii = 0; ii < strIconLen; ++ii)
        {
            // Reading byte by byte throws EndOfStreamException if the stream ends before the count
            // is reached.
            strIconBytes[ii] = br.ReadByte();
        }
        srIcon = Encoding.Unicode.GetString(strIconBytes);
        strIconBytes = null;

		uint strPrefabLen = br.ReadUInt32();
		byte[] strPrefabBytes = new byte[strPrefabLen];
        for (uint ii = 0; ii < strPrefabLen; ++ii)
        {
            strPrefabBytes[ii] = br.ReadByte();
        }
        srPrefab = Encoding.Unicode.GetString(strPrefabBytes);
        strPrefabBytes = null;
		// The two bonus integers follow the prefab string, so a wrong length prefix above shifts
		// where they are read from.
		iAccountLvUp_BonusItem_Id	= br.ReadInt32();
		iAccountLvUp_BonusItem_Amount	= br.ReadInt32();
	}
	
	public void Read(string str)
	{
		if(string.IsNullOrEmpty(str))
			return;

		string[] values = str.Split(',');
		int	offset = -1;
		i_id	= int.Parse(values[++offset]);
		ihero_exp	= int.Parse(values[++offset]);
		imercenary_exp	= int.Parse(values[++offset]);
		iAccountExp	= int.Parse(values[++offset]);
		iAccountLvStaminaMax	= int.Parse(values[++offset]);
		iFriendCountStaminaMaxAdd	= int.Parse(values[++offset]);
		iFarmLevelExp	= int.Parse(values[++offset]);
		iFarmGradeEnemyLevel	= int.Parse(values[++offset]);
		// Strings are taken verbatim from the split, so an icon or prefab name containing a comma
		// shifts every later field.
		srIcon = values[++offset];
		srPrefab	= values[++offset];
		iAccountLvUp_BonusItem_Id	= int.Parse(values[++offset]);
		iAccountLvUp_BonusItem_Amount	= int.Parse(values[++offset]);
	}
}

public sealed class ExpTblMgr
{
    private   bool										_bInit		= false;

	private ExpTblMgr(){}
    ~ExpTblMgr()								{ Clear(); }
    
    private static ExpTblMgr					_Mgr		= null;
    public static ExpTblMgr					PTR { get { if(_Mgr == null) { _Mgr = new ExpTblMgr(); } return _Mgr; } }    
    public void											DelPtr()	{ if(_Mgr != null) { _Mgr = null; } }

    private   SortedList<int, ExpTbl>  		_Lists    = new SortedList<int, ExpTbl>();
	public	  SortedList<int, ExpTbl>			LISTS		{ get { return _Lists; } }

    public void Init()
    {
		if(_bInit)
			return;

        TextAsset ta = KSPlugins.KSResource.AssetBundleInstantiate<TextAsset>("TblBytes/Exp",false);
        MemoryStream ms = new MemoryStream(ta.bytes);
        BinaryReader br = new BinaryReader(ms);

        uint dataCount = (uint)br.ReadUInt32();

        for (uint ii = 0; ii < dataCount; ++ii)
        {
            ExpTbl Value = new ExpTbl();
            Value.Read(ref br);

            // A repeated level makes Add throw ArgumentException before the manager is marked
            // loaded.
            _Lists.Add(Value.i_id, Value);
        }

        ta = null;
        ms = null;
        br = null;

        _bInit = true;
    }

    public void Clear()
    {
        _Lists.Clear();
        _bInit = false;
    }

    public ExpTbl Find(int key)
    {
        ExpTbl Value = null;
        // Yields null when no row has this level.
        _Lists.TryGetValue(key, out Value);
        return Value;
    }
}
