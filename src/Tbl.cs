/*
 * Loads game data tables from binary byte assets into lookups keyed by id, with one row class and
 * one manager class per table. Each manager's Init fetches a byte asset by path through KSResource
 * and reads a 32-bit row count. It then passes one shared BinaryReader to a fresh row object's
 * Read for each row; that call consumes exactly that row's fields in declaration order and leaves
 * the reader at the start of the next row. Rows go into a SortedList keyed by i_id, exposed
 * through Find and LISTS. Each manager is a lazily created singleton reached through PTR, and Init
 * does nothing once loaded until Clear resets its flag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;
using KSPlugins;
using UnityEngine;
using System.Globalization;
/// <summary>
/// One row of the exchange shop table. Read assigns fields one at a time from the stream, so the
/// layout attribute plays no part in parsing here. What matters is the order of the reads.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)] public class PvpExchangeShopTbl
{
	/// <summary>
	/// Used by the manager as the SortedList key, so it must be unique across every row of one
	/// asset.
	/// </summary>
	public int i_id;
	public string srName;
	public int itype;
	public int iTargetID;
	public int iRankType;
	public string srmoney_type_1;
	public string srmoney_type_2;
	public int iprice_1;
	public int iprice_2;
	public int iamount;
	public int iRatio;
	public PvpExchangeShopTbl()
	{
	}

	/// <summary>
	/// Reads one row in a fixed binary layout: little-endian 32-bit ints, and strings stored as a
	/// 32-bit byte count followed by that many bytes. There is no per-row length or separator. If
	/// one read is added, dropped or reordered, every later field and every later row is
	/// misaligned. The reader is only advanced, never replaced. A null reader leaves every field at
	/// its current value.
	/// </summary>
	public void Read(ref BinaryReader br)
	{
		if (null == br) return;
		i_id = br.ReadInt32();
		// The prefix counts bytes, not characters. With UTF-16 a two-letter name is stored as a
		// count of 4 followed by 4 bytes. A count of 0 yields an empty string. Running past the
		// end of the stream throws EndOfStreamException.
		uint uilen_srName = br.ReadUInt32();
		byte[] bsrName = new byte[uilen_srName];
		for (uint i = 0; i < uilen_srName; ++i)
		{
			bsrName[i] = br.ReadByte();
		}
		// Encoding.Unicode is UTF-16 little-endian, so the asset writer must use the same encoding
		// for these bytes to round-trip.
		srName = Encoding.Unicode.GetString(bsrName);
		bsrName = null;
		itype = br.ReadInt32();
		iTargetID = br.ReadInt32();
		iRankType = br.ReadInt32();
		// The two currency strings use the same count-then-bytes form, read one after the other.
		uint uilen_srmoney_type_1 = br.ReadUInt32();
		byte[] bsrmoney_type_1 = new byte[uilen_srmoney_type_1];
		for (uint i = 0; i < uilen_srmoney_type_1; ++i)
		{
			bsrmoney_type_1[i] = br.ReadByte();
		}
		srmoney_type_1 = Encoding.Unicode.GetString(bsrmoney_type_1);
		bsrmoney_type_1 = null;
		uint uilen_srmoney_type_2 = br.ReadUInt32();
		byte[] bsrmoney_type_2 = new byte[uilen_srmoney_type_2];
		for (uint i = 0; i < uilen_srmoney_type_2; ++i)
		{
			bsrmoney_type_2[i] = br.ReadByte();
		}
		srmoney_type_2 = Encoding.Unicode.GetString(bsrmoney_type_2);
		bsrmoney_type_2 = null;
		// The four trailing ints are read in this order, each four bytes.
		iprice_1 = br.ReadInt32();
		iprice_2 = br.ReadInt32();
		iamount = br.ReadInt32();
		iRatio = br.ReadInt32();
	}

	/// <summary>
	/// Fills the same fields from one comma-separated line in the same 11-column order. Columns
	/// after the eleventh are ignored. Fewer columns throw IndexOutOfRangeException, and a
	/// non-numeric int column throws FormatException. An empty or null line returns with no field
	/// changed.
	/// </summary>
	public void Read(string str)
	{
		if (string.IsNullOrEmpty(str)) return;
		string[] args = str.Split(',');
		// Starts at -1 because each access pre-increments, so the first column read is index 0.
		int iIndex = -1;
		i_id = int.Parse(args[++iIndex]);
		// String columns are taken exactly as split, with no trimming, and can never contain a
		// comma.
		srName = args[++iIndex];
		itype = int.Parse(args[++iIndex]);
		iTargetID = int.Parse(args[++iIndex]);
		iRankType = int.Parse(args[++iIndex]);
		srmoney_type_1 = args[++iIndex];
		srmoney_type_2 = args[++iIndex];
		iprice_1 = int.Parse(args[++iIndex]);
		iprice_2 = int.Parse(args[++iIndex]);
		iamount = int.Parse(args[++iIndex]);
		iRatio = int.Parse(args[++iIndex]);
	}
}
/// <summary>
/// Owns the loaded exchange shop rows. It can only be reached through PTR because the constructor
/// is private.
/// </summary>
public sealed class PvpExchangeShopTblMgr
{
	/// <summary>
	/// The finalizer empties the list when the garbage collector reclaims an instance.
	/// </summary>
	~PvpExchangeShopTblMgr()
	{
		Clear();
	}

	/// <summary>
	/// Set only after every row has been added. A throw partway through Init leaves it false.
	/// </summary>
	private bool _bInit = false;
	private PvpExchangeShopTblMgr()
	{
	}

	private SortedList<int, PvpExchangeShopTbl> _Lists = new SortedList<int, PvpExchangeShopTbl>();
	/// <summary>
	/// Returns the live list, not a copy, so a caller's adds or removes are seen by Find and by
	/// later calls.
	/// </summary>
	public SortedList<int, PvpExchangeShopTbl> LISTS
	{
		get
		{
			return _Lists;
		}
	}

	private static PvpExchangeShopTblMgr _Mgr = null;
	/// <summary>
	/// Creates the instance on first access. After DelPtr, the next access builds a fresh instance
	/// with an empty list and Init not yet run.
	/// </summary>
	public static PvpExchangeShopTblMgr PTR
	{
		get
		{
			if (null == _Mgr)
			{
				_Mgr = new PvpExchangeShopTblMgr();
			}

			return _Mgr;
		}
	}

	/// <summary>
	/// Only drops the static reference. Anyone still holding the old instance keeps its rows.
	/// </summary>
	public void DelPtr()
	{
		if (null != _Mgr)
		{
			_Mgr = null;
		}
	}

	/// <summary>
	/// Loads the table once. Calling it again returns at once until Clear or a new instance resets
	/// _bInit.
	/// </summary>
	public void Init()
	{
		if (true == _bInit)
		{
			return;
		}

		TextAsset text = KSResource.AssetBundleInstantiate<TextAsset>("TblBytes/PvpExchangeShop", false);
		{
			MemoryStream ms = new MemoryStream(text.bytes);
			BinaryReader br = new BinaryReader(ms);
			// Row count header. A count of 0 leaves the list empty but still marks the table as
			// loaded.
			uint uiy = br.ReadUInt32();
			for (uint i = 0; i < uiy; ++i)
			{
				PvpExchangeShopTbl item = new PvpExchangeShopTbl();
				item.Read(ref br);
				// SortedList.Add throws ArgumentException on a repeated i_id. The rows added
				// before that stay in the list and _bInit stays false.
				_Lists.Add(item.i_id, item);
			}
		}
		text = null;

		_bInit = true;
	}

	/// <summary>
	/// Empties the rows and resets the flag so that the next Init reloads from the asset.
	/// </summary>
	public void Clear()
	{
		_Lists.Clear();
		_bInit = false;
	}

	/// <summary>
	/// TryGetValue leaves ptr null for a missing key, so callers get null rather than an exception.
	/// </summary>
	public PvpExchangeShopTbl Find(int key)
	{
		PvpExchangeShopTbl ptr = null;
		_Lists.TryGetValue(key, out ptr);
		return ptr;
	}
}
/// <summary>
/// One reward row. Its first eleven fields are fixed-size ints, 44 bytes, followed by a
/// length-prefixed icon string.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)] public class PvpRewardTbl
{
	public int i_id;
	public int itype;
	public int iReward1_ItemType;
	public int iReward1_Quantity;
	public int iReward2_ItemType;
	public int iReward2_Quantity;
	public int iReward3_ItemType;
	public int iReward3_Quantity;
	public int iReward4_ItemType;
	public int iReward4_Quantity;
	public int iString;
	public string srIcon;
	public PvpRewardTbl()
	{
	}

	public void Read(ref BinaryReader br)
	{
		if (null == br) return;
		i_id = br.ReadInt32();
		itype = br.ReadInt32();
		iReward1_ItemType = br.ReadInt32();
		iReward1_Quantity = br.ReadInt32();
		iReward2_ItemType = br.ReadInt32();
		iReward2_Quantity = br.ReadInt32();
		iReward3_ItemType = br.ReadInt32();
		iReward3_Quantity = br.ReadInt32();
		iReward4_ItemType = br.ReadInt32();
		iReward4_Quantity = br.ReadInt32();
		iString = br.ReadInt32();
		// The icon string follows the same byte-count-then-UTF-16 form as every other string in
		// these tables.
		uint uilen_srIcon = br.ReadUInt32();
		byte[] bsrIcon = new byte[uilen_srIcon];
		for (uint i = 0; i < uilen_srIcon; ++i)
		{
			bsrIcon[i] = br.ReadByte();
		}
		srIcon = Encoding.Unicode.GetString(bsrIcon);
		bsrIcon = null;
	}

	/// <summary>
	/// Expects 12 columns in field order, ending with the icon path.
	/// </summary>
	public void Read(string str)
	{
		if (string.IsNullOrEmpty(str)) return;
		string[] args = str.Split(',');
		int iIndex = -1;
		i_id = int.Parse(args[++iIndex]);
		itype = int.Parse(args[++iIndex]);
		iReward1_ItemType = int.Parse(args[++iIndex]);
		iReward1_Quantity = int.Parse(args[++iIndex]);
		iReward2_ItemType = int.Parse(args[++iIndex]);
		iReward2_Quantity = int.Parse(args[++iIndex]);
		iReward3_ItemType = int.Parse(args[++iIndex]);
		iReward3_Quantity = int.Parse(args[++iIndex]);
		iReward4_ItemType = int.Parse(args[++iIndex]);
		iReward4_Quantity = int.Parse(args[++iIndex]);
		iString = int.Parse(args[++iIndex]);
		srIcon = args[++iIndex];
	}
}
/// <summary>
/// Same load-once singleton pattern as the exchange shop manager, over the reward asset.
/// </summary>
public sealed class PvpRewardTblMgr
{
	~PvpRewardTblMgr()
	{
		Clear();
	}

	private bool _bInit = false;
	private PvpRewardTblMgr()
	{
	}

	private SortedList<int, PvpRewardTbl> _Lists = new SortedList<int, PvpRewardTbl>();
	public SortedList<int, PvpRewardTbl> LISTS
	{
		get
		{
			return _Lists;
		}
	}

	private static PvpRewardTblMgr _Mgr = null;
	public static PvpRewardTblMgr PTR
	{
		get
		{
			if (null == _Mgr)
			{
				_Mgr = new PvpRewardTblMgr();
			}

			return _Mgr;
		}
	}

	public void DelPtr()
	{
		if (null != _Mgr)
		{
			_Mgr = null;
		}
	}

	/// <summary>
	/// Reads every row through PvpRewardTbl.Read in sequence before setting the loaded flag.
	/// </summary>
	public void Init()
	{
		if (true == _bInit)
		{
			return;
		}

		TextAsset text = KSResource.AssetBundleInstantiate<TextAsset>("TblBytes/PvpReward", false);
		{
			MemoryStream ms = new MemoryStream(text.bytes);
			BinaryReader br = new BinaryReader(ms);
			uint uiy = br.ReadUInt32();
			for (uint i = 0; i < uiy; ++i)
			{
				PvpRewardTbl item = new PvpRewardTbl();
				item.Read(ref br);
				// A repeated i_id in the reward asset throws here.
				_Lists.Add(item.i_id, item);
			}
		}
		text = null;

		_bInit = true;
	}

	public void Clear()
	{
		_Lists.Clear();
		_bInit = false;
	}

	public PvpRewardTbl Find(int key)
	{
		PvpRewardTbl ptr = null;
		_Lists.TryGetValue(key, out ptr);
		return ptr;
	}
}
/// <summary>
/// One row of the table whose fields are named srname, iReqMinPoint, fReqRankRatio, iReqRank,
/// srIcon and srPrefab. It has three strings, so its binary row size varies.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)] public class PvpTbl
{
	public int i_id;
	public string srname;
	public int iReqMinPoint;
	public float fReqRankRatio;
	public int iReqRank;
	public string srIcon;
	public string srPrefab;
	public PvpTbl()
	{
	}

	public void Read(ref BinaryReader br)
	{
		if (null == br) return;
		i_id = br.ReadInt32();
		uint uilen_srname = br.ReadUInt32();
		byte[] bsrname = new byte[uilen_srname];
		for (uint i = 0; i < uilen_srname; ++i)
		{
			bsrname[i] = br.ReadByte();
		}
		srname = Encoding.Unicode.GetString(bsrname);
		bsrname = null;
		iReqMinPoint = br.ReadInt32();
		// ReadSingle takes four bytes as a little-endian IEEE float, so the asset must store this
		// column in that binary form, not as text.
		fReqRankRatio = br.ReadSingle();
		iReqRank = br.ReadInt32();
		uint uilen_srIcon = br.ReadUInt32();
		byte[] bsrIcon = new byte[uilen_srIcon];
		for (uint i = 0; i < uilen_srIcon; ++i)
		{
			bsrIcon[i] = br.ReadByte();
		}
		srIcon = Encoding.Unicode.GetString(bsrIcon);
		bsrIcon = null;
		// The prefab string is last, so its length prefix starts right after the icon bytes end.
		uint uilen_srPrefab = br.ReadUInt32();
		byte[] bsrPrefab = new byte[uilen_srPrefab];
		for (uint i = 0; i < uilen_srPrefab; ++i)
		{
			bsrPrefab[i] = br.ReadByte();
		}
		srPrefab = Encoding.Unicode.GetString(bsrPrefab);
		bsrPrefab = null;
	}

	/// <summary>
	/// Expects 7 columns; the fourth is the float column.
	/// </summary>
	public void Read(string str)
	{
		if (string.IsNullOrEmpty(str)) return;
		string[] args = str.Split(',');
		int iIndex = -1;
		i_id = int.Parse(args[++iIndex]);
		srname = args[++iIndex];
		iReqMinPoint = int.Parse(args[++iIndex]);
		// float.Parse uses the invariant culture, so this column takes a decimal point on every device.
		fReqRankRatio = float.Parse(args[++iIndex], CultureInfo.InvariantCulture);
		iReqRank = int.Parse(args[++iIndex]);
		srIcon = args[++iIndex];
		srPrefab = args[++iIndex];
	}
}
/// <summary>
/// Same load-once singleton pattern over the Pvp asset.
/// </summary>
public sealed class PvpTblMgr
{
	~PvpTblMgr()
	{
		Clear();
	}

	private bool _bInit = false;
	private PvpTblMgr()
	{
	}

	private SortedList<int, PvpTbl> _Lists = new SortedList<int, PvpTbl>();
	public SortedList<int, PvpTbl> LISTS
	{
		get
		{
			return _Lists;
		}
	}

	private static PvpTblMgr _Mgr = null;
	public static PvpTblMgr PTR
	{
		get
		{
			if (null == _Mgr)
			{
				_Mgr = new PvpTblMgr();
			}

			return _Mgr;
		}
	}

	public void DelPtr()
	{
		if (null != _Mgr)
		{
			_Mgr = null;
		}
	}

	public void Init()
	{
		if (true == _bInit)
		{
			return;
		}

		TextAsset text = KSResource.AssetBundleInstantiate<TextAsset>("TblBytes/Pvp", false);
		{
			MemoryStream ms = new MemoryStream(text.bytes);
			BinaryReader br = new BinaryReader(ms);
			uint uiy = br.ReadUInt32();
			for (uint i = 0; i < uiy; ++i)
			{
				PvpTbl item = new PvpTbl();
				item.Read(ref br);
				// Rows are stored by id, so the order they had in the asset is not kept.
				_Lists.Add(item.i_id, item);
			}
		}
		text = null;

		_bInit = true;
	}

	public void Clear()
	{
		_Lists.Clear();
		_bInit = false;
	}

	public PvpTbl Find(int key)
	{
		PvpTbl ptr = null;
		_Lists.TryGetValue(key, out ptr);
		return ptr;
	}
}
/// <summary>
/// One row of the random enemy table. In binary it is a string followed by two ints, four floats
/// and one int.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)] public class RandomEnemyTbl
{
	public int i_id;
	public string srStringMsg;
	public int itableId;
	public int iLevel;
	public float f1StepZ;
	public float f2StepZ;
	public float f3StepZ;
	public float fEndTime;
	public int iRewardGroupID;
	public RandomEnemyTbl()
	{
	}

	/// <summary>
	/// After the message string, the remaining 28 bytes are fixed-size: two ints, four floats, then
	/// the reward group id.
	/// </summary>
	public void Read(ref BinaryReader br)
	{
		if (null == br) return;
		i_id = br.ReadInt32();
		uint uilen_srStringMsg = br.ReadUInt32();
		byte[] bsrStringMsg = new byte[uilen_srStringMsg];
		for (uint i = 0; i < uilen_srStringMsg; ++i)
		{
			bsrStringMsg[i] = br.ReadByte();
		}
		srStringMsg = Encoding.Unicode.GetString(bsrStringMsg);
		bsrStringMsg = null;
		itableId = br.ReadInt32();
		iLevel = br.ReadInt32();
		// The three step floats come before fEndTime in the stream, matching their declaration
		// order.
		f1StepZ = br.ReadSingle();
		f2StepZ = br.ReadSingle();
		f3StepZ = br.ReadSingle();
		fEndTime = br.ReadSingle();
		iRewardGroupID = br.ReadInt32();
	}

	/// <summary>
	/// Expects 9 columns: four ints and strings first, then four floats, then iRewardGroupID.
	/// </summary>
	public void Read(string str)
	{
		if (string.IsNullOrEmpty(str)) return;
		string[] args = str.Split(',');
		int iIndex = -1;
		i_id = int.Parse(args[++iIndex]);
		srStringMsg = args[++iIndex];
		itableId = int.Parse(args[++iIndex]);
		iLevel = int.Parse(args[++iIndex]);
		// float.Parse uses the invariant culture's decimal point, as in PvpTbl.
		f1StepZ = float.Parse(args[++iIndex], CultureInfo.InvariantCulture);
		f2StepZ = float.Parse(args[++iIndex], CultureInfo.InvariantCulture);
		f3StepZ = float.Parse(args[++iIndex], CultureInfo.InvariantCulture);
		fEndTime = float.Parse(args[++iIndex], CultureInfo.InvariantCulture);
		iRewardGroupID = int.Parse(args[++iIndex]);
	}
}
/// <summary>
/// Adds FindTableId, a lookup by itableId, to the usual load-once singleton.
/// </summary>
public sealed class RandomEnemyTblMgr
{
	~RandomEnemyTblMgr()
	{
		Clear();
	}

	private bool _bInit = false;
	private RandomEnemyTblMgr()
	{
	}

	private SortedList<int, RandomEnemyTbl> _Lists = new SortedList<int, RandomEnemyTbl>();
	public SortedList<int, RandomEnemyTbl> LISTS
	{
		get
		{
			return _Lists;
		}
	}

	private static RandomEnemyTblMgr _Mgr = null;
	public static RandomEnemyTblMgr PTR
	{
		get
		{
			if (null == _Mgr)
			{
				_Mgr = new RandomEnemyTblMgr();
			}

			return _Mgr;
		}
	}

	public void DelPtr()
	{
		if (null != _Mgr)
		{
			_Mgr = null;
		}
	}

	public void Init()
	{
		if (true == _bInit)
		{
			return;
		}

		TextAsset text = KSResource.AssetBundleInstantiate<TextAsset>("TblBytes/RandomEnemy", false);
		{
			MemoryStream ms = new MemoryStream(text.bytes);
			BinaryReader br = new BinaryReader(ms);
			uint uiy = br.ReadUInt32();
			for (uint i = 0; i < uiy; ++i)
			{
				RandomEnemyTbl item = new RandomEnemyTbl();
				item.Read(ref br);
				_Lists.Add(item.i_id, item);
			}
		}
		text = null;

		_bInit = true;
	}

	public void Clear()
	{
		_Lists.Clear();
		_bInit = false;
	}

	public RandomEnemyTbl Find(int key)
	{
		RandomEnemyTbl ptr = null;
		_Lists.TryGetValue(key, out ptr);
		return ptr;
	}

	/// <summary>
	/// Walks the stored rows in ascending id order, so every row is checked and the lowest id with
	/// a matching itableId wins. Returns null when nothing matches.
	/// </summary>
	public RandomEnemyTbl FindTableId(int key)
	{
		// The count is read once before the scan. Cost grows linearly with row count, unlike Find,
		// which searches by key.
		int sz = _Lists.Count;
		for (int i = 0; i < sz; ++i)
		{
			// SortedList.Values is indexable in key order, which is what makes the lowest-id match
			// come first.
			RandomEnemyTbl ptr = _Lists.Values[i];
			if (null != ptr && ptr.itableId == key) return ptr;
		}

		return null;
	}
}
/// <summary>
/// One refresh-cost row: five ints, one string, then eight price ints.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)] public class ShopRefreshCostTbl
{
	public int i_id;
	public int iShop_Type;
	public int iGrade_Vip;
	public int iRefresh_Normal;
	public int iRefresh_Vip;
	public string srGoods_Type;
	public int iPrice_1;
	public int iPrice_2;
	public int iPrice_3;
	public int iPrice_4;
	public int iPrice_5;
	public int iPrice_6;
	public int iPrice_7;
	public int iPrice_8;
	public ShopRefreshCostTbl()
	{
	}

	/// <summary>
	/// The goods-type string sits between the fifth int and the first price. A writer must put it
	/// there too.
	/// </summary>
	public void Read(ref BinaryReader br)
	{
		if (null == br) return;
		i_id = br.ReadInt32();
		iShop_Type = br.ReadInt32();
		iGrade_Vip = br.ReadInt32();
		iRefresh_Normal = br.ReadInt32();
		iRefresh_Vip = br.ReadInt32();
		uint uilen_srGoods_Type = br.ReadUInt32();
		byte[] bsrGoods_Type = new byte[uilen_srGoods_Type];
		for (uint i = 0; i < uilen_srGoods_Type; ++i)
		{
			bsrGoods_Type[i] = br.ReadByte();
		}
		srGoods_Type = Encoding.Unicode.GetString(bsrGoods_Type);
		bsrGoods_Type = null;
		// The eight prices come in numeric order and are four bytes each, 32 bytes in all.
		iPrice_1 = br.ReadInt32();
		iPrice_2 = br.ReadInt32();
		iPrice_3 = br.ReadInt32();
		iPrice_4 = br.ReadInt32();
		iPrice_5 = br.ReadInt32();
		iPrice_6 = br.ReadInt32();
		iPrice_7 = br.ReadInt32();
		iPrice_8 = br.ReadInt32();
	}

	/// <summary>
	/// Expects 14 columns, with the string sixth and the eight prices after it.
	/// </summary>
	public void Read(string str)
	{
		if (string.IsNullOrEmpty(str)) return;
		string[] args = str.Split(',');
		int iIndex = -1;
		i_id = int.Parse(args[++iIndex]);
		iShop_Type = int.Parse(args[++iIndex]);
		iGrade_Vip = int.Parse(args[++iIndex]);
		iRefresh_Normal = int.Parse(args[++iIndex]);
		iRefresh_Vip = int.Parse(args[++iIndex]);
		srGoods_Type = args[++iIndex];
		iPrice_1 = int.Parse(args[++iIndex]);
		iPrice_2 = int.Parse(args[++iIndex]);
		iPrice_3 = int.Parse(args[++iIndex]);
		iPrice_4 = int.Parse(args[++iIndex]);
		iPrice_5 = int.Parse(args[++iIndex]);
		iPrice_6 = int.Parse(args[++iIndex]);
		iPrice_7 = int.Parse(args[++iIndex]);
		iPrice_8 = int.Parse(args[++iIndex]);
	}
}
/// <summary>
/// Same load-once singleton pattern over the ShopRefreshCost asset.
/// </summary>
public sealed class ShopRefreshCostTblMgr
{
	~ShopRefreshCostTblMgr()
	{
		Clear();
	}

	private bool _bInit = false;
	private ShopRefreshCostTblMgr()
	{
	}

	private SortedList<int, ShopRefreshCostTbl> _Lists = new SortedList<int, ShopRefreshCostTbl>();
	public SortedList<int, ShopRefreshCostTbl> LISTS
	{
		get
		{
			return _Lists;
		}
	}

	private static ShopRefreshCostTblMgr _Mgr = null;
	public static ShopRefreshCostTblMgr PTR
	{
		get
		{
			if (null == _Mgr)
			{
				_Mgr = new ShopRefreshCostTblMgr();
			}

			return _Mgr;
		}
	}

	public void DelPtr()
	{
		if (null != _Mgr)
		{
			_Mgr = null;
		}
	}

	public void Init()
	{
		if (true == _bInit)
		{
			return;
		}

		TextAsset text = KSResource.AssetBundleInstantiate<TextAsset>("TblBytes/ShopRefreshCost", false);
		{
			MemoryStream ms = new MemoryStream(text.bytes);
			BinaryReader br = new BinaryReader(ms);
			uint uiy = br.ReadUInt32();
			for (uint i = 0; i < uiy; ++i)
			{
				ShopRefreshCostTbl item = new ShopRefreshCostTbl();
				item.Read(ref br);
				// Keyed by i_id. iShop_Type and iGrade_Vip are not part of the key, so lookups by
				// them would need a scan.
				_Lists.Add(item.i_id, item);
			}
		}
		text = null;

		_bInit = true;
	}

	public void Clear()
	{
		_Lists.Clear();
		_bInit = false;
	}

	public ShopRefreshCostTbl Find(int key)
	{
		ShopRefreshCostTbl ptr = null;
		_Lists.TryGetValue(key, out ptr);
		return ptr;
	}
}
/// <summary>
/// Same fields as the exchange shop row minus iRankType. The two binary formats differ by that one
/// int, so assets for the two tables cannot be swapped.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)] public class ShopTbl
{
	public int i_id;
	public string srName;
	public int itype;
	public int iTargetID;
	public string srmoney_type_1;
	public string srmoney_type_2;
	public int iprice_1;
	public int iprice_2;
	public int iamount;
	public int iRatio;
	public ShopTbl()
	{
	}

	/// <summary>
	/// Reads id, name, two ints, two currency strings, then four ints. It has no rank int before
	/// the first currency string.
	/// </summary>
	public void Read(ref BinaryReader br)
	{
		if (null == br) return;
		i_id = br.ReadInt32();
		uint uilen_srName = br.ReadUInt32();
		byte[] bsrName = new byte[uilen_srName];
		for (uint i = 0; i < uilen_srName; ++i)
		{
			bsrName[i] = br.ReadByte();
		}
		srName = Encoding.Unicode.GetString(bsrName);
		bsrName = null;
		itype = br.ReadInt32();
		iTargetID = br.ReadInt32();
		uint uilen_srmoney_type_1 = br.ReadUInt32();
		byte[] bsrmoney_type_1 = new byte[uilen_srmoney_type_1];
		for (uint i = 0; i < uilen_srmoney_type_1; ++i)
		{
			bsrmoney_type_1[i] = br.ReadByte();
		}
		srmoney_type_1 = Encoding.Unicode.GetString(bsrmoney_type_1);
		bsrmoney_type_1 = null;
		uint uilen_srmoney_type_2 = br.ReadUInt32();
		byte[] bsrmoney_type_2 = new byte[uilen_srmoney_type_2];
		for (uint i = 0; i < uilen_srmoney_type_2; ++i)
		{
			bsrmoney_type_2[i] = br.ReadByte();
		}
		srmoney_type_2 = Encoding.Unicode.GetString(bsrmoney_type_2);
		bsrmoney_type_2 = null;
		iprice_1 = br.ReadInt32();
		iprice_2 = br.ReadInt32();
		iamount = br.ReadInt32();
		iRatio = br.ReadInt32();
	}

	/// <summary>
	/// Expects 10 columns, one fewer than the exchange shop line.
	/// </summary>
	public void Read(string str)
	{
		if (string.IsNullOrEmpty(str)) return;
		string[] args = str.Split(',');
		int iIndex = -1;
		i_id = int.Parse(args[++iIndex]);
		srName = args[++iIndex];
		itype = int.Parse(args[++iIndex]);
		iTargetID = int.Parse(args[++iIndex]);
		srmoney_type_1 = args[++iIndex];
		srmoney_type_2 = args[++iIndex];
		iprice_1 = int.Parse(args[++iIndex]);
		iprice_2 = int.Parse(args[++iIndex]);
		iamount = int.Parse(args[++iIndex]);
		iRatio = int.Parse(args[++iIndex]);
	}
}
/// <summary>
/// Same load-once singleton pattern over the Shop asset.
/// </summary>
public sealed class ShopTblMgr
{
	~ShopTblMgr()
	{
		Clear();
	}

	private bool _bInit = false;
	private ShopTblMgr()
	{
	}

	private SortedList<int, ShopTbl> _Lists = new SortedList<int, ShopTbl>();
	public SortedList<int, ShopTbl> LISTS
	{
		get
		{
			return _Lists;
		}
	}

	private static ShopTblMgr _Mgr = null;
	public static ShopTblMgr PTR
	{
		get
		{
			if (null == _Mgr)
			{
				_Mgr = new ShopTblMgr();
			}

			return _Mgr;
		}
	}

	public void DelPtr()
	{
		if (null != _Mgr)
		{
			_Mgr = null;
		}
	}

	public void Init()
	{
		if (true == _bInit)
		{
			return;
		}

		TextAsset text = KSResource.AssetBundleInstantiate<TextAsset>("TblBytes/Shop", false);
		{
			MemoryStream ms = new MemoryStream(text.bytes);
			BinaryReader br = new BinaryReader(ms);
			uint uiy = br.ReadUInt32();
			for (uint i = 0; i < uiy; ++i)
			{
				ShopTbl item = new ShopTbl();
				item.Read(ref br);
				// A repeated i_id throws ArgumentException here, as in the other managers.
				_Lists.Add(item.i_id, item);
			}
		}
		text = null;

		_bInit = true;
	}

	public void Clear()
	{
		_Lists.Clear();
		_bInit = false;
	}

	public ShopTbl Find(int key)
	{
		ShopTbl ptr = null;
		_Lists.TryGetValue(key, out ptr);
		return ptr;
	}
}
/// <summary>
/// One two-field row: an id and a hit-effect string.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)] public class SkillEffectTbl
{
	public int i_id;
	public string srHitEffect;
	public SkillEffectTbl()
	{
	}

	/// <summary>
	/// Reads the id, then one length-prefixed UTF-16 string. For example, an effect name of 5
	/// characters takes a 4-byte count of 10 plus 10 bytes.
	/// </summary>
	public void Read(ref BinaryReader br)
	{
		if (null == br) return;
		i_id = br.ReadInt32();
		uint uilen_srHitEffect = br.ReadUInt32();
		byte[] bsrHitEffect = new byte[uilen_srHitEffect];
		for (uint i = 0; i < uilen_srHitEffect; ++i)
		{
			bsrHitEffect[i] = br.ReadByte();
		}
		srHitEffect = Encoding.Unicode.GetString(bsrHitEffect);
		bsrHitEffect = null;
	}

	/// <summary>
	/// Expects 2 columns. A line with no comma throws on the second access.
	/// </summary>
	public void Read(string str)
	{
		if (string.IsNullOrEmpty(str)) return;
		string[] args = str.Split(',');
		int iIndex = -1;
		i_id = int.Parse(args[++iIndex]);
		srHitEffect = args[++iIndex];
	}
}
/// <summary>
/// Same load-once singleton pattern over the SkillEffect asset.
/// </summary>
public sealed class SkillEffectTblMgr
{
	~SkillEffectTblMgr()
	{
		Clear();
	}

	private bool _bInit = false;
	private SkillEffectTblMgr()
	{
	}

	private SortedList<int, SkillEffectTbl> _Lists = new SortedList<int, SkillEffectTbl>();
	public SortedList<int, SkillEffectTbl> LISTS
	{
		get
		{
			return _Lists;
		}
	}

	private static SkillEffectTblMgr _Mgr = null;
	public static SkillEffectTblMgr PTR
	{
		get
		{
			if (null == _Mgr)
			{
				_Mgr = new SkillEffectTblMgr();
			}

			return _Mgr;
		}
	}

	public void DelPtr()
	{
		if (null != _Mgr)
		{
			_Mgr = null;
		}
	}

	public void Init()
	{
		if (true == _bInit)
		{
			return;
		}

		TextAsset text = KSResource.AssetBundleInstantiate<TextAsset>("TblBytes/SkillEffect", false);
		{
			MemoryStream ms = new MemoryStream(text.bytes);
			BinaryReader br = new BinaryReader(ms);
			uint uiy = br.ReadUInt32();
			for (uint i = 0; i < uiy; ++i)
			{
				SkillEffectTbl item = new SkillEffectTbl();
				item.Read(ref br);
				_Lists.Add(item.i_id, item);
			}
		}
		text = null;

		_bInit = true;
	}

	public void Clear()
	{
		_Lists.Clear();
		_bInit = false;
	}

	public SkillEffectTbl Find(int key)
	{
		SkillEffectTbl ptr = null;
		_Lists.TryGetValue(key, out ptr);
		return ptr;
	}
}
/// <summary>
/// One skill level row with a fixed 80-byte binary size: four ints and sixteen floats, each four
/// bytes. It has no strings, so every row is the same length.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)] public class SkillLevelTbl
{
	public int i_id;
	public int iGroupID;
	public int iLevel;
	public int iGoldCost;
	public float fID_12;
	public float fID_13;
	public float fID_16;
	public float fID_46;
	public float fID_7200;
	public float fID_7400;
	public float fID_7500;
	public float fID_7600;
	public float fID_10;
	public float fID_19;
	public float fID_47;
	public float fID_8200;
	public float fID_8400;
	public float fID_8600;
	public float fID_8800;
	public float fID_9200;
	public SkillLevelTbl()
	{
	}

	public void Read(ref BinaryReader br)
	{
		if (null == br) return;
		// The four ints come first: id, group, level, then gold cost.
		i_id = br.ReadInt32();
		iGroupID = br.ReadInt32();
		iLevel = br.ReadInt32();
		iGoldCost = br.ReadInt32();
		// The sixteen floats are read in declaration order, not in numeric order of their name
		// suffixes; fID_10 follows fID_7600. Sorting these reads would shift every value.
		fID_12 = br.ReadSingle();
		fID_13 = br.ReadSingle();
		fID_16 = br.ReadSingle();
		fID_46 = br.ReadSingle();
		fID_7200 = br.ReadSingle();
		fID_7400 = br.ReadSingle();
		fID_7500 = br.ReadSingle();
		fID_7600 = br.ReadSingle();
		fID_10 = br.ReadSingle();
		fID_19 = br.ReadSingle();
		fID_47 = br.ReadSingle();
		fID_8200 = br.ReadSingle();
		fID_8400 = br.ReadSingle();
		fID_8600 = br.ReadSingle();
		fID_8800 = br.ReadSingle();
		fID_9200 = br.ReadSingle();
	}

	/// <summary>
	/// Expects 20 columns: four ints, then the sixteen floats in the same order the binary reader
	/// uses.
	/// </summary>
	public void Read(string str)
	{
		if (string.IsNullOrEmpty(str)) return;
		string[] args = str.Split(',');
		int iIndex = -1;
		i_id = int.Parse(args[++iIndex]);
		iGroupID = int.Parse(args[++iIndex]);
		iLevel = int.Parse(args[++iIndex]);
		iGoldCost = int.Parse(args[++iIndex]);
		// float.Parse uses the invariant culture's decimal point, as in PvpTbl.
		fID_12 = float.Parse(args[++iIndex], CultureInfo.InvariantCulture);
		fID_13 = float.Parse(args[++iIndex], CultureInfo.InvariantCulture);
		fID_16 = float.Parse(args[++iIndex], CultureInfo.InvariantCulture);
		fID_46 = float.Parse(args[++iIndex], CultureInfo.InvariantCulture);
		fID_7200 = float.Parse(args[++iIndex], CultureInfo.InvariantCulture);
		fID_7400 = float.Parse(args[++iIndex], CultureInfo.InvariantCulture);
		fID_7500 = float.Parse(args[++iIndex], CultureInfo.InvariantCulture);
		fID_7600 = float.Parse(args[++iIndex], CultureInfo.InvariantCulture);
		fID_10 = float.Parse(args[++iIndex], CultureInfo.InvariantCulture);
		fID_19 = float.Parse(args[++iIndex], CultureInfo.InvariantCulture);
		fID_47 = float.Parse(args[++iIndex], CultureInfo.InvariantCulture);
		fID_8200 = float.Parse(args[++iIndex], CultureInfo.InvariantCulture);
		fID_8400 = float.Parse(args[++iIndex], CultureInfo.InvariantCulture);
		fID_8600 = float.Parse(args[++iIndex], CultureInfo.InvariantCulture);
		fID_8800 = float.Parse(args[++iIndex], CultureInfo.InvariantCulture);
		fID_9200 = float.Parse(args[++iIndex], CultureInfo.InvariantCulture);
	}
}
/// <summary>
/// Same load-once singleton pattern over the SkillLevel asset.
/// </summary>
public sealed class SkillLevelTblMgr
{
	~SkillLevelTblMgr()
	{
		Clear();
	}

	private bool _bInit = false;
	private SkillLevelTblMgr()
	{
	}

	private SortedList<int, SkillLevelTbl> _Lists = new SortedList<int, SkillLevelTbl>();
	public SortedList<int, SkillLevelTbl> LISTS
	{
		get
		{
			return _Lists;
		}
	}

	private static SkillLevelTblMgr _Mgr = null;
	public static SkillLevelTblMgr PTR
	{
		get
		{
			if (null == _Mgr)
			{
				_Mgr = new SkillLevelTblMgr();
			}

			return _Mgr;
		}
	}

	public void DelPtr()
	{
		if (null != _Mgr)
		{
			_Mgr = null;
		}
	}

	public void Init()
	{
		if (true == _bInit)
		{
			return;
		}

		TextAsset text = KSResource.AssetBundleInstantiate<TextAsset>("TblBytes/SkillLevel", false);
		{
			MemoryStream ms = new MemoryStream(text.bytes);
			BinaryReader br = new BinaryReader(ms);
			// With 80 bytes per row, the asset length is 4 + 80 × count; for example, 10 rows take
			// 804 bytes.
			uint uiy = br.ReadUInt32();
			for (uint i = 0; i < uiy; ++i)
			{
				SkillLevelTbl item = new SkillLevelTbl();
				item.Read(ref br);
				// Keyed only by i_id. Rows that share iGroupID and iLevel can both be stored as
				// long as their ids differ.
				_Lists.Add(item.i_id, item);
			}
		}
		text = null;

		_bInit = true;
	}

	public void Clear()
	{
		_Lists.Clear();
		_bInit = false;
	}

	/// <summary>
	/// Returns null for an id not loaded, including every id before Init has run.
	/// </summary>
	public SkillLevelTbl Find(int key)
	{
		SkillLevelTbl ptr = null;
		_Lists.TryGetValue(key, out ptr);
		return ptr;
	}
}
