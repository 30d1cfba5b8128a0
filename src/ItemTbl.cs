/*
 * Holds the item table. ItemTbl is one row with stats, prices, flags and three text fields, and
 * ItemTblMgr loads every row from the binary asset TblBytes/Item into a shared list sorted by
 * i_id. In binary form each string is stored as a byte count followed by UTF-16 bytes, so rows
 * have variable length and must be read strictly in sequence. The CSV Read fills the same fields
 * from one comma-separated line. Init must complete before Find or LISTS give data.
 */
using System;
using System.IO;
using System.Text;
using System.Globalization;
using UnityEngine;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Pack = 1 applies only to marshalled layout; Read assigns fields by name and does not depend on
/// it.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class ItemTbl
{
	public int		i_id;
	public int		iString;
	public string	srCheetName;
	public int		iParts;
	public int		iinfo_category;
	public int		iInfoGrade;
	public int		iMaxLevel;
	public int		iNextGradeID;
	public int		iinfo_limit_enchant;
	public int		iEqupmentTblId;
	public byte		byinven_is_overlap;
	public byte		byinven_is_show;
	public int		istatus_hp;
	public int		istatus_hp_recovery;
	public int		istatus_defense_physical;
	public int		istatus_defense_magic;
	public int		istatus_attack_physical;
    public int		istatus_attack_magic;
    public int      istatus_attack_speed;
    public float    fstatus_dodge;
    public float    fstatus_critical_rate;
    public int      istatus_critical_damage;
	public int		iinfo_theme;
	public int		iuse_character;
	public int		iuse_class;
	public string	srIcon;
	public string	srPrefab;
	public byte		byinfo_can_sell;
	public int		iinfo_sell_price;
	public int		iinfo_can_buy;
	public int		iinfo_buy_price;
	public int		iinfo_can_compund;
	public int		iNedtFom1;
	public int		iNedtFom2;
	public int		iinfo_can_destroy;
	public int		iinfo_destroy_result;
	public string	srReward;
	public float	finfo_destroy_probability;
	public ItemTbl(){}

	/// <summary>
	/// Read the specified br. 파일 바이너리로 읽기
	/// </summary>
	/// <param name="br">Br.</param>
	public void Read(ref BinaryReader br)
	{
		if(br == null)
			return;

		// A row is 143 fixed bytes plus the bytes of its four strings. The reads must stay in this
		// exact order, because one extra or missing read misaligns this row and every row after
		// it.
		i_id						= br.ReadInt32();
		iString						= br.ReadInt32();
		// Each string is a uint byte count followed by that many UTF-16 little-endian bytes. A
		// count of 6 gives a 3-character string, and a count of 0 gives an empty string.
		uint tkCheetName = br.ReadUInt32();
		byte[] tkTemp1 = new byte[tkCheetName];
		for( uint i = 0; i < tkCheetName; ++i)
		{ tkTemp1[i] = br.ReadByte(); }
		srCheetName = Encoding.Unicode.GetString(tkTemp1);
		tkTemp1 = null;
		iParts						= br.ReadInt32();
		iinfo_category				= br.ReadInt32();
		iInfoGrade					= br.ReadInt32();
		iMaxLevel					= br.ReadInt32();
		iNextGradeID				= br.ReadInt32();
		iinfo_limit_enchant			= br.ReadInt32();
		iEqupmentTblId				= br.ReadInt32();
		// These two flags are single bytes, not ints.
		byinven_is_overlap			= br.ReadByte();
		byinven_is_show				= br.ReadByte();
		istatus_hp					= br.ReadInt32();
		istatus_hp_recovery			= br.ReadInt32();
		istatus_defense_physical	= br.ReadInt32();
		istatus_defense_magic		= br.ReadInt32();
		istatus_attack_physical		= br.ReadInt32();
        istatus_attack_magic		= br.ReadInt32();
        istatus_attack_speed		= br.ReadInt32();
        fstatus_dodge               = br.ReadSingle();
        fstatus_critical_rate       = br.ReadSingle();
        istatus_critical_damage     = br.ReadInt32();
		iinfo_theme					= br.ReadInt32();
		iuse_character				= br.ReadInt32();
		iuse_class					= br.ReadInt32();
		uint tkIcon = br.ReadUInt32();
		byte[] tkTemp2 = new byte[tkIcon];
		for( uint i = 0; i < tkIcon; ++i)
		{ tkTemp2[i] = br.ReadByte(); }
		srIcon = Encoding.Unicode.GetString(tkTemp2);
		tkTemp2 = null;
		uint tkPrefab = br.ReadUInt32();
		byte[] tkTemp3 = new byte[tkPrefab];
		for( uint i = 0; i < tkPrefab; ++i)
		{ tkTemp3[i] = br.ReadByte(); }
		srPrefab = Encoding.Unicode.GetString(tkTemp3);
		tkTemp3 = null;
		byinfo_can_sell				= br.ReadByte();
		iinfo_sell_price			= br.ReadInt32();
		iinfo_can_buy				= br.ReadInt32();
		iinfo_buy_price				= br.ReadInt32();
		iinfo_can_compund			= br.ReadInt32();
		iNedtFom1					= br.ReadInt32();
		iNedtFom2					= br.ReadInt32();
		iinfo_can_destroy			= br.ReadInt32();
		iinfo_destroy_result		= br.ReadInt32();
		uint tkReward = br.ReadUInt32();
		byte[] tkTemp4 = new byte[tkReward];
		for( uint i = 0; i < tkReward; ++i)
		{ tkTemp4[i] = br.ReadByte(); }
		srReward = Encoding.Unicode.GetString(tkTemp4);
		tkTemp4 = null;
		finfo_destroy_probability	= br.ReadSingle();
	}

	/// <summary>
	/// Read the specified str. txt파일 CSV타입 읽기
	/// </summary>
	/// <param name="str">String.</param>
	public void Read(string str)
	{
		if(string.IsNullOrEmpty(str))
			return;

		// 38 columns are expected, in binary field order, with the three names as raw text.
		// Because the split happens at every comma, these text columns cannot contain commas, and
		// a short line throws IndexOutOfRangeException.
		string[]		tkStr = str.Split(',');
		int				i = -1;

		i_id						= int.Parse(tkStr[++i]);
		iString						= int.Parse(tkStr[++i]);
		srCheetName					= tkStr[++i];
		iParts						= int.Parse(tkStr[++i]);
		iinfo_category				= int.Parse(tkStr[++i]);
		iInfoGrade					= int.Parse(tkStr[++i]);
		iMaxLevel					= int.Parse(tkStr[++i]);
		iNextGradeID				= int.Parse(tkStr[++i]);
		iinfo_limit_enchant			= int.Parse(tkStr[++i]);
		iEqupmentTblId				= int.Parse(tkStr[++i]);
		// byte.Parse accepts only 0 to 255; any other number throws OverflowException.
		byinven_is_overlap			= byte.Parse(tkStr[++i]);
		byinven_is_show				= byte.Parse(tkStr[++i]);
		istatus_hp					= int.Parse(tkStr[++i]);
		istatus_hp_recovery			= int.Parse(tkStr[++i]);
		istatus_defense_physical	= int.Parse(tkStr[++i]);
		istatus_defense_magic		= int.Parse(tkStr[++i]);
		istatus_attack_physical		= int.Parse(tkStr[++i]);
        istatus_attack_magic		= int.Parse(tkStr[++i]);
        istatus_attack_speed		= int.Parse(tkStr[++i]);
        // Float columns use the invariant culture, so the decimal separator is always a point, as
        // in 0.25.
        fstatus_dodge               = float.Parse(tkStr[++i], CultureInfo.InvariantCulture);
        fstatus_critical_rate       = float.Parse(tkStr[++i], CultureInfo.InvariantCulture);
		istatus_critical_damage     = int.Parse(tkStr[++i]);
		iinfo_theme					= int.Parse(tkStr[++i]);
		iuse_character				= int.Parse(tkStr[++i]);
		iuse_class					= int.Parse(tkStr[++i]);
		srIcon						= tkStr[++i];
		srPrefab					= tkStr[++i];
		byinfo_can_sell				= byte.Parse(tkStr[++i]);
		iinfo_sell_price			= int.Parse(tkStr[++i]);
		iinfo_can_buy				= int.Parse(tkStr[++i]);
		iinfo_buy_price				= int.Parse(tkStr[++i]);
		iinfo_can_compund			= int.Parse(tkStr[++i]);
		iNedtFom1					= int.Parse(tkStr[++i]);
		iNedtFom2					= int.Parse(tkStr[++i]);
		iinfo_can_destroy			= int.Parse(tkStr[++i]);
		iinfo_destroy_result		= int.Parse(tkStr[++i]);
		srReward					= tkStr[++i];
		// Index 37 is the last column read; any columns after it are ignored.
		finfo_destroy_probability	= float.Parse(tkStr[++i], CultureInfo.InvariantCulture);
	}
}

public sealed class ItemTblMgr
{
	bool _bInit = false; 
	SortedList<int, ItemTbl>	_Lists = new SortedList<int, ItemTbl>();
	public SortedList<int, ItemTbl> LISTS
	{
		get { return _Lists; }
	}

    private ItemTblMgr() {}
    private static ItemTblMgr _Mgr = null;
    ~ItemTblMgr() { Clear(); }
    public static ItemTblMgr PTR
    {
        get
        {
            if (_Mgr == null) { _Mgr = new ItemTblMgr(); }        
            return _Mgr;
        }
    }
    /// <summary>
    /// Only drops the static reference; the next PTR access builds a new, empty manager that needs
    /// Init again.
    /// </summary>
    public void DelPtr()
    {
        if (_Mgr != null) { _Mgr = null; }        
    }

    /// <summary>
    /// Inits the tagle datas. table파일 Init
    /// </summary>
    public void	Init()
	{
        // Returns at once after a finished load. The flag is set only after every row is added, so
        // a load that throws leaves it false.
        if (_bInit)
            return;
        TextAsset			tkAsset = KSPlugins.KSResource.AssetBundleInstantiate<TextAsset>("TblBytes/Item", false);
        MemoryStream		tkMS = new MemoryStream(tkAsset.bytes);
        BinaryReader		tkBR   = new BinaryReader(tkMS);

		uint	dwSize = tkBR.ReadUInt32();

		for(uint i = 0; i < dwSize; ++i)
		{
			ItemTbl		tkInfo = new ItemTbl();
			tkInfo.Read(ref tkBR);
			// SortedList.Add throws ArgumentException on a duplicate i_id, which stops the load
			// part way.
			_Lists.Add(tkInfo.i_id, tkInfo);
		}

		tkAsset = null;
        tkMS = null;
        tkBR = null;

        _bInit = true;
	}
	
	public void	Clear()
	{
		_Lists.Clear();
        _bInit = false;
	}

    /// <summary>
    /// 테이블 파일의 값 얻기
    /// </summary>
    /// <param name="key">필드 타입 : int</param>
    /// <returns></returns>
    public ItemTbl Find(int key)
    {
        // TryGetValue leaves result null when the id is absent or Init has not run, so callers
        // must check for null.
        ItemTbl result = null;
        _Lists.TryGetValue(key, out result);
        return result;
    }
}
