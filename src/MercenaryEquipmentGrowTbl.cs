/*
 * Loads the mercenary equipment growth table, where each row has an id, a group id, an individual
 * id and sixty per-level float values, fLv1 to fLv60. MercenaryEquipmentGrowTbl reads one row from
 * binary or from a comma-separated line. MercenaryEquipmentGrowTblMgr.Init reads every row of the
 * binary asset TblBytes/MercenaryEquipmentGrow into a shared list sorted by i_id. Rows are a fixed
 * 252 bytes, so the count at the start of the asset fixes the size of the data that follows. Init
 * must run before Find or LISTS return rows.
 */
using System;
using System.IO;
using UnityEngine;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// Pack = 1 only matters for marshalling; both Read methods assign fields one at a time.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class MercenaryEquipmentGrowTbl
{
	/// <summary>
	/// Only i_id is used as the lookup key; iGroupId and iIndividual_id are stored exactly as read.
	/// </summary>
	public int		i_id;
	public int		iGroupId;
	public int		iIndividual_id;
	/// <summary>
	/// The sixty level values are separate fields, so code that needs level n must pick the
	/// matching field. In CSV, fLv1 is column 3 and fLvN is column N + 2, so fLv60 is column 62.
	/// </summary>
	public float	fLv1;
	public float	fLv2;
	public float	fLv3;
	public float	fLv4;
	public float	fLv5;
	public float	fLv6;
	public float	fLv7;
	public float	fLv8;
	public float	fLv9;
	public float	fLv10;
	public float	fLv11;
	public float	fLv12;
	public float	fLv13;
	public float	fLv14;
	public float	fLv15;
	public float	fLv16;
	public float	fLv17;
	public float	fLv18;
	public float	fLv19;
	public float	fLv20;
	public float	fLv21;
	public float	fLv22;
	public float	fLv23;
	public float	fLv24;
	public float	fLv25;
	public float	fLv26;
	public float	fLv27;
	public float	fLv28;
	public float	fLv29;
	public float	fLv30;
	public float	fLv31;
	public float	fLv32;
	public float	fLv33;
	public float	fLv34;
	public float	fLv35;
	public float	fLv36;
	public float	fLv37;
	public float	fLv38;
	public float	fLv39;
	public float	fLv40;
	public float	fLv41;
	public float	fLv42;
	public float	fLv43;
	public float	fLv44;
	public float	fLv45;
	public float	fLv46;
	public float	fLv47;
	public float	fLv48;
	public float	fLv49;
	public float	fLv50;
	public float	fLv51;
	public float	fLv52;
	public float	fLv53;
	public float	fLv54;
	public float	fLv55;
	public float	fLv56;
	public float	fLv57;
	public float	fLv58;
	public float	fLv59;
	public float	fLv60;
	public MercenaryEquipmentGrowTbl(){}

	/// <summary>
	/// Read the specified br. 파일 바이너리로 읽기
	/// </summary>
	/// <param name="br">Br.</param>
	public void Read(ref BinaryReader br)
	{
		// With a null reader the row keeps its defaults, which is 0 for every field.
		if(br == null)
			return;

		// Each row is 3 ints and 60 floats, so 63 × 4 = 252 bytes. Every read must stay in this
		// order, because skipping or adding one shifts all later values and rows.
		i_id						= br.ReadInt32();
		iGroupId					= br.ReadInt32();
		iIndividual_id				= br.ReadInt32();
		// fLv1 starts at byte offset 12 of the row, and fLvN at 12 + 4 × (N − 1), so fLv60 starts
		// at 248.
		fLv1						= br.ReadSingle();
		fLv2						= br.ReadSingle();
		fLv3						= br.ReadSingle();
		fLv4						= br.ReadSingle();
		fLv5						= br.ReadSingle();
		fLv6						= br.ReadSingle();
		fLv7						= br.ReadSingle();
		fLv8						= br.ReadSingle();
		fLv9						= br.ReadSingle();
		fLv10						= br.ReadSingle();
		fLv11						= br.ReadSingle();
		fLv12						= br.ReadSingle();
		fLv13						= br.ReadSingle();
		fLv14						= br.ReadSingle();
		fLv15						= br.ReadSingle();
		fLv16						= br.ReadSingle();
		fLv17						= br.ReadSingle();
		fLv18						= br.ReadSingle();
		fLv19						= br.ReadSingle();
		fLv20						= br.ReadSingle();
		fLv21						= br.ReadSingle();
		fLv22						= br.ReadSingle();
		fLv23						= br.ReadSingle();
		fLv24						= br.ReadSingle();
		fLv25						= br.ReadSingle();
		fLv26						= br.ReadSingle();
		fLv27						= br.ReadSingle();
		fLv28						= br.ReadSingle();
		fLv29						= br.ReadSingle();
		// fLv30 sits at offset 128, halfway through the level values.
		fLv30						= br.ReadSingle();
		fLv31						= br.ReadSingle();
		fLv32						= br.ReadSingle();
		fLv33						= br.ReadSingle();
		fLv34						= br.ReadSingle();
		fLv35						= br.ReadSingle();
		fLv36						= br.ReadSingle();
		fLv37						= br.ReadSingle();
		fLv38						= br.ReadSingle();
		fLv39						= br.ReadSingle();
		fLv40						= br.ReadSingle();
		fLv41						= br.ReadSingle();
		fLv42						= br.ReadSingle();
		fLv43						= br.ReadSingle();
		fLv44						= br.ReadSingle();
		fLv45						= br.ReadSingle();
		fLv46						= br.ReadSingle();
		fLv47						= br.ReadSingle();
		fLv48						= br.ReadSingle();
		fLv49						= br.ReadSingle();
		fLv50						= br.ReadSingle();
		fLv51						= br.ReadSingle();
		fLv52						= br.ReadSingle();
		fLv53						= br.ReadSingle();
		fLv54						= br.ReadSingle();
		fLv55						= br.ReadSingle();
		fLv56						= br.ReadSingle();
		fLv57						= br.ReadSingle();
		fLv58						= br.ReadSingle();
		fLv59						= br.ReadSingle();
		// After fLv60 the reader sits at the first byte of the next row, which the loop in Init
		// relies on.
		fLv60						= br.ReadSingle();
	}

	/// <summary>
	/// Read the specified str. txt파일 CSV타입 읽기
	/// </summary>
	/// <param name="str">String.</param>
	public void Read(string str)
	{
		if(string.IsNullOrEmpty(str))
			return;

		// 63 columns are expected, in binary order. The pre-increment starts at index 0, so the
		// last read uses index 62, and a shorter line throws IndexOutOfRangeException.
		string[]		tkStr = str.Split(',');
		int				i = -1;

		// Any columns after index 62 are ignored.
		i_id						= int.Parse(tkStr[++i]);
		iGroupId					= int.Parse(tkStr[++i]);
		iIndividual_id				= int.Parse(tkStr[++i]);
		// Level values use the invariant culture, so 1.25 parses the same on every device locale.
		// A blank column throws FormatException.
		fLv1						= float.Parse(tkStr[++i], CultureInfo.InvariantCulture);
		fLv2						= float.Parse(tkStr[++i], CultureInfo.InvariantCulture);
		fLv3						= float.Parse(tkStr[++i], CultureInfo.InvariantCulture);
		fLv4						= float.Parse(tkStr[++i], CultureInfo.InvariantCulture);
		fLv5						= float.Parse(tkStr[++i], CultureInfo.InvariantCulture);
		fLv6						= float.Parse(tkStr[++i], CultureInfo.InvariantCulture);
		fLv7						= float.Parse(tkStr[++i], CultureInfo.InvariantCulture);
		fLv8						= float.Parse(tkStr[++i], CultureInfo.InvariantCulture);
		fLv9						= float.Parse(tkStr[++i], CultureInfo.InvariantCulture);
		fLv10						= float.Parse(tkStr[++i], CultureInfo.InvariantCulture);
		fLv11						= float.Parse(tkStr[++i], CultureInfo.InvariantCulture);
		fLv12						= float.Parse(tkStr[++i], CultureInfo.InvariantCulture);
		fLv13						= float.Parse(tkStr[++i], CultureInfo.InvariantCulture);
		fLv14						= float.Parse(tkStr[++i], CultureInfo.InvariantCulture);
		fLv15						= float.Parse(tkStr[++i], CultureInfo.InvariantCulture);
		fLv16						= float.Parse(tkStr[++i], CultureInfo.InvariantCulture);
		fLv17						= float.Parse(tkStr[++i], CultureInfo.InvariantCulture);
		fLv18						= float.Parse(tkStr[++i], CultureInfo.InvariantCulture);
		fLv19						= float.Parse(tkStr[++i], CultureInfo.InvariantCulture);
		fLv20						= float.Parse(tkStr[++i], CultureInfo.InvariantCulture);
		fLv21						= float.Parse(tkStr[++i], CultureInfo.InvariantCulture);
		fLv22						= float.Parse(tkStr[++i], CultureInfo.InvariantCulture);
		fLv23						= float.Parse(tkStr[++i], CultureInfo.InvariantCulture);
		fLv24						= float.Parse(tkStr[++i], CultureInfo.InvariantCulture);
		fLv25						= float.Parse(tkStr[++i], CultureInfo.InvariantCulture);
		fLv26						= float.Parse(tkStr[++i], CultureInfo.InvariantCulture);
		fLv27						= float.Parse(tkStr[++i], CultureInfo.InvariantCulture);
		fLv28						= float.Parse(tkStr[++i], CultureInfo.InvariantCulture);
		fLv29						= float.Parse(tkStr[++i], CultureInfo.InvariantCulture);
		// fLv30 is column 32.
		fLv30						= float.Parse(tkStr[++i], CultureInfo.InvariantCulture);
		fLv31						= float.Parse(tkStr[++i], CultureInfo.InvariantCulture);
		fLv32						= float.Parse(tkStr[++i], CultureInfo.InvariantCulture);
		fLv33						= float.Parse(tkStr[++i], CultureInfo.InvariantCulture);
		fLv34						= float.Parse(tkStr[++i], CultureInfo.InvariantCulture);
		fLv35						= float.Parse(tkStr[++i], CultureInfo.InvariantCulture);
		fLv36						= float.Parse(tkStr[++i], CultureInfo.InvariantCulture);
		fLv37						= float.Parse(tkStr[++i], CultureInfo.InvariantCulture);
		fLv38						= float.Parse(tkStr[++i], CultureInfo.InvariantCulture);
		fLv39						= float.Parse(tkStr[++i], CultureInfo.InvariantCulture);
		fLv40						= float.Parse(tkStr[++i], CultureInfo.InvariantCulture);
		fLv41						= float.Parse(tkStr[++i], CultureInfo.InvariantCulture);
		fLv42						= float.Parse(tkStr[++i], CultureInfo.InvariantCulture);
		fLv43						= float.Parse(tkStr[++i], CultureInfo.InvariantCulture);
		fLv44						= float.Parse(tkStr[++i], CultureInfo.InvariantCulture);
		fLv45						= float.Parse(tkStr[++i], CultureInfo.InvariantCulture);
		fLv46						= float.Parse(tkStr[++i], CultureInfo.InvariantCulture);
		fLv47						= float.Parse(tkStr[++i], CultureInfo.InvariantCulture);
		fLv48						= float.Parse(tkStr[++i], CultureInfo.InvariantCulture);
		fLv49						= float.Parse(tkStr[++i], CultureInfo.InvariantCulture);
		fLv50						= float.Parse(tkStr[++i], CultureInfo.InvariantCulture);
		fLv51						= float.Parse(tkStr[++i], CultureInfo.InvariantCulture);
		fLv52						= float.Parse(tkStr[++i], CultureInfo.InvariantCulture);
		fLv53						= float.Parse(tkStr[++i], CultureInfo.InvariantCulture);
		fLv54						= float.Parse(tkStr[++i], CultureInfo.InvariantCulture);
		fLv55						= float.Parse(tkStr[++i], CultureInfo.InvariantCulture);
		fLv56						= float.Parse(tkStr[++i], CultureInfo.InvariantCulture);
		fLv57						= float.Parse(tkStr[++i], CultureInfo.InvariantCulture);
		fLv58						= float.Parse(tkStr[++i], CultureInfo.InvariantCulture);
		fLv59						= float.Parse(tkStr[++i], CultureInfo.InvariantCulture);
		fLv60						= float.Parse(tkStr[++i], CultureInfo.InvariantCulture);
	}
}

public sealed class MercenaryEquipmentGrowTblMgr
{
	bool _bInit = false; 
	SortedList<int, MercenaryEquipmentGrowTbl>	_Lists = new SortedList<int, MercenaryEquipmentGrowTbl>();
	public SortedList<int, MercenaryEquipmentGrowTbl> LISTS
	{
		get { return _Lists; }
	}

    private MercenaryEquipmentGrowTblMgr() {}
    private static MercenaryEquipmentGrowTblMgr _Mgr = null;
    /// <summary>
    /// The finalizer empties the list when the manager is collected.
    /// </summary>
    ~MercenaryEquipmentGrowTblMgr() { Clear(); }
    public static MercenaryEquipmentGrowTblMgr PTR
    {
        get
        {
            if (_Mgr == null) { _Mgr = new MercenaryEquipmentGrowTblMgr(); }        
            return _Mgr;
        }
    }
    public void DelPtr()
    {
        // Only the static reference is dropped, so the next PTR access creates a new, empty
        // manager that must be initialised again.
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
        TextAsset			tkAsset = KSPlugins.KSResource.AssetBundleInstantiate<TextAsset>("TblBytes/MercenaryEquipmentGrow", false);
        MemoryStream		tkMS   = new MemoryStream(tkAsset.bytes);
        BinaryReader		tkBR   = new BinaryReader(tkMS);

		// For a count of 10, the loop reads 10 × 252 = 2520 bytes after the 4-byte count.
		uint	dwSize = tkBR.ReadUInt32();

		for(uint i = 0; i < dwSize; ++i)
		{
			MercenaryEquipmentGrowTbl		tkInfo = new MercenaryEquipmentGrowTbl();
			tkInfo.Read(ref tkBR);
			// SortedList.Add throws ArgumentException on a repeated i_id. Rows end up in ascending
			// id order whatever order the file uses.
			_Lists.Add(tkInfo.i_id, tkInfo);
		}

		tkAsset = null;
        tkMS = null;
        tkBR = null;

        _bInit = true;
	}
	
	public void	Clear()
	{
		// Resetting the flag makes the next Init read the asset again.
		_Lists.Clear();
        _bInit = false;
	}

    /// <summary>
    /// 테이블 파일의 값 얻기
    /// </summary>
    /// <param name="key">필드 타입 : int</param>
    /// <returns></returns>
    public MercenaryEquipmentGrowTbl Find(int key)
    {
        // TryGetValue leaves result null for an unknown id, so callers need a null check.
        MercenaryEquipmentGrowTbl result = null;
        _Lists.TryGetValue(key, out result);
        return result;
    }
}
