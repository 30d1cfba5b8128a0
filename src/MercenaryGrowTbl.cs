/*
 * Loads the mercenary growth table. Each row holds an id, a level limit, a gold cost, a base item
 * with its amount, three required items with amounts, and ten float stat values. MercenaryGrowTbl
 * fills one row from binary or from a comma-separated line. MercenaryGrowTblMgr.Init reads the
 * binary asset TblBytes/MercenaryGrow into a shared list sorted by i_id. Binary rows are a fixed
 * 84 bytes: 11 ints followed by 10 floats.
 */
using System;
using System.IO;
using System.Globalization;
using UnityEngine;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class MercenaryGrowTbl
{
	public int		i_id;
	public int		iinfo_limit_lv;
	public int		ienchant_need_gold;
	public int		iitem_base_id;
	public int		iitem_base_amount;
	/// <summary>
	/// Required items are stored as three id-and-amount pairs, filled straight from the row without
	/// checks.
	/// </summary>
	public int		iitem_need_id_1;
	public int		iitem_need_amount_1;
	public int		iitem_need_id_2;
	public int		iitem_need_amount_2;
	public int		iitem_need_id_3;
	public int		iitem_need_amount_3;
	public float	fstatus_hp;
	public float	fstatus_hp_recovery;
	public float	fstatus_defense_physical;
	public float	fstatus_defense_magic;
	public float	fstatus_attack_physical;
	public float	fstatus_attack_magic;
	public float	fstatus_attack_speed;
	public float	fstatus_dodge;
	public float	fstatus_critical_rate;
	public float	fstatus_critical_damage;
	public MercenaryGrowTbl(){}

	/// <summary>
	/// Read the specified br. 파일 바이너리로 읽기
	/// </summary>
	/// <param name="br">Br.</param>
	public void Read(ref BinaryReader br)
	{
		if(br == null)
			return;

		// The 11 int reads come first and the 10 float reads follow. Their order must match the
		// file, since one missing read shifts every later value and row.
		i_id						= br.ReadInt32();
		iinfo_limit_lv				= br.ReadInt32();
		ienchant_need_gold			= br.ReadInt32();
		iitem_base_id				= br.ReadInt32();
		iitem_base_amount			= br.ReadInt32();
		iitem_need_id_1				= br.ReadInt32();
		iitem_need_amount_1			= br.ReadInt32();
		iitem_need_id_2				= br.ReadInt32();
		iitem_need_amount_2			= br.ReadInt32();
		iitem_need_id_3				= br.ReadInt32();
		iitem_need_amount_3			= br.ReadInt32();
		// The first float, fstatus_hp, starts at byte offset 44 of the row.
		fstatus_hp					= br.ReadSingle();
		fstatus_hp_recovery			= br.ReadSingle();
		fstatus_defense_physical	= br.ReadSingle();
		fstatus_defense_magic		= br.ReadSingle();
		fstatus_attack_physical		= br.ReadSingle();
		fstatus_attack_magic		= br.ReadSingle();
		fstatus_attack_speed		= br.ReadSingle();
		fstatus_dodge				= br.ReadSingle();
		fstatus_critical_rate		= br.ReadSingle();
		fstatus_critical_damage		= br.ReadSingle();
	}

	/// <summary>
	/// Read the specified str. txt파일 CSV타입 읽기
	/// </summary>
	/// <param name="str">String.</param>
	public void Read(string str)
	{
		if(string.IsNullOrEmpty(str))
			return;

		// 21 columns, in the same order as the binary row. float.Parse uses the invariant
		// culture.
		string[]		tkStr = str.Split(',');
		int				i = -1;

		// Columns 0 to 10 are ints and 11 to 20 are floats. A missing column throws
		// IndexOutOfRangeException, and a non-numeric one throws FormatException.
		i_id						= int.Parse(tkStr[++i]);
		iinfo_limit_lv				= int.Parse(tkStr[++i]);
		ienchant_need_gold			= int.Parse(tkStr[++i]);
		iitem_base_id				= int.Parse(tkStr[++i]);
		iitem_base_amount			= int.Parse(tkStr[++i]);
		iitem_need_id_1				= int.Parse(tkStr[++i]);
		iitem_need_amount_1			= int.Parse(tkStr[++i]);
		iitem_need_id_2				= int.Parse(tkStr[++i]);
		iitem_need_amount_2			= int.Parse(tkStr[++i]);
		iitem_need_id_3				= int.Parse(tkStr[++i]);
		iitem_need_amount_3			= int.Parse(tkStr[++i]);
		fstatus_hp					= float.Parse(tkStr[++i], CultureInfo.InvariantCulture);
		fstatus_hp_recovery			= float.Parse(tkStr[++i], CultureInfo.InvariantCulture);
		fstatus_defense_physical	= float.Parse(tkStr[++i], CultureInfo.InvariantCulture);
		fstatus_defense_magic		= float.Parse(tkStr[++i], CultureInfo.InvariantCulture);
		fstatus_attack_physical		= float.Parse(tkStr[++i], CultureInfo.InvariantCulture);
		fstatus_attack_magic		= float.Parse(tkStr[++i], CultureInfo.InvariantCulture);
		fstatus_attack_speed		= float.Parse(tkStr[++i], CultureInfo.InvariantCulture);
		fstatus_dodge				= float.Parse(tkStr[++i], CultureInfo.InvariantCulture);
		fstatus_critical_rate		= float.Parse(tkStr[++i], CultureInfo.InvariantCulture);
		fstatus_critical_damage		= float.Parse(tkStr[++i], CultureInfo.InvariantCulture);
	}
}

public sealed class MercenaryGrowTblMgr
{
	bool _bInit = false; 
	SortedList<int, MercenaryGrowTbl>	_Lists = new SortedList<int, MercenaryGrowTbl>();
	public SortedList<int, MercenaryGrowTbl> LISTS
	{
		get { return _Lists; }
	}

    private MercenaryGrowTblMgr() {}
    private static MercenaryGrowTblMgr _Mgr = null;
    ~MercenaryGrowTblMgr() { Clear(); }
    public static MercenaryGrowTblMgr PTR
    {
        get
        {
            if (_Mgr == null) { _Mgr = new MercenaryGrowTblMgr(); }        
            return _Mgr;
        }
    }
    public void DelPtr()
    {
        // Only the static reference is dropped; the next PTR access builds a fresh, empty manager.
        if (_Mgr != null) { _Mgr = null; }        
    }

    /// <summary>
    /// Inits the tagle datas. table파일 Init
    /// </summary>
    public void	Init()
	{
        // Init returns early after a finished load. The flag is set only after the loop, so a load
        // that throws leaves it false.
        if (_bInit)
            return;
        TextAsset			tkAsset = KSPlugins.KSResource.AssetBundleInstantiate<TextAsset>("TblBytes/MercenaryGrow", false);
        MemoryStream		tkMS   = new MemoryStream(tkAsset.bytes);
        BinaryReader		tkBR   = new BinaryReader(tkMS);

		// For 5 rows, the asset is 4 + 5 × 84 = 424 bytes.
		uint	dwSize = tkBR.ReadUInt32();

		for(uint i = 0; i < dwSize; ++i)
		{
			MercenaryGrowTbl		tkInfo = new MercenaryGrowTbl();
			tkInfo.Read(ref tkBR);
			// A repeated i_id makes SortedList.Add throw ArgumentException.
			_Lists.Add(tkInfo.i_id, tkInfo);
		}

		tkAsset = null;
        tkMS = null;
        tkBR = null;

        _bInit = true;
	}
	
	public void	Clear()
	{
		// Clear empties the list and resets the flag, so the next Init loads the asset again.
		_Lists.Clear();
        _bInit = false;
	}

    /// <summary>
    /// 테이블 파일의 값 얻기
    /// </summary>
    /// <param name="key">필드 타입 : int</param>
    /// <returns></returns>
    public MercenaryGrowTbl Find(int key)
    {
        // Null comes back for an unknown id, or for any id before Init.
        MercenaryGrowTbl result = null;
        _Lists.TryGetValue(key, out result);
        return result;
    }
}
