/*
 * Loads the enemy table from a binary asset into an id-keyed SortedList held by a lazily created
 * singleton, and offers lookup both by id and by sorted position. Each record mixes integers,
 * single-precision floats and two length-prefixed UTF-16 strings. Records therefore vary in size
 * and must be decoded strictly in sequence from one BinaryReader. Init reads the count header and
 * adds each decoded record under its id. Clear empties the list and allows a reload, and Find and
 * IndexFind both read that same list.
 */
using UnityEngine;
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Collections.Generic;
using KSPlugins;
using System.Globalization;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class EnemyTbl
{
	public int i_id;
	public int iString;
	public int istatus_hp;
	public int istatus_patk;
	public int istatus_matk;
	public int istatus_pdef;
	public int istatus_mdef;
	public float fstatus_cri_probability;
	public float fstatus_cri_damage;
	public float fstatus_dodge;
	public int istatus_power;
	public int istatus_dexterity;
	public int istatus_intelligence;
	public int istatus_stamina;
	public int iclass_main;
	public int iclass_speed;
	public int iclass_walk_speed;
	public int iclass_sight;
	public int iclass_range;
	public int iinfo_grade;
	public string srIcon;
	public string srPrefab;
	public int iinfo_race;
	public float fbody_size;
	public int iEnermy_info_theme;
	public int iskill_normak_attack;
	public int iskill_user_active;
	public int iskill_auto_active;
	public int iskill_passive1;
	public int iskill_passive2;
	public int iai_pve;
	public int iai_pvp;
		
	public EnemyTbl()
	{
	}
	
	/// <summary>
	/// The fixed fields total 128 bytes: 30 four-byte values plus two length prefixes. An enemy
	/// with a 4-character icon and a 5-character prefab name takes 128 + 8 + 10 = 146 bytes.
	/// </summary>
	public void Read( ref BinaryReader br )
	{
		if( br == null )
			return;
		i_id = br.ReadInt32();
		iString = br.ReadInt32();
		istatus_hp = br.ReadInt32();
		istatus_patk = br.ReadInt32();
		istatus_matk = br.ReadInt32();
		istatus_pdef = br.ReadInt32();
		istatus_mdef = br.ReadInt32();
		// ReadSingle consumes four bytes as an IEEE 754 single. These three columns must be stored
		// as floats, not ints, or every later field is misread.
		fstatus_cri_probability = br.ReadSingle();
		fstatus_cri_damage = br.ReadSingle();
		fstatus_dodge = br.ReadSingle();
		istatus_power = br.ReadInt32();
		istatus_dexterity = br.ReadInt32();
		istatus_intelligence = br.ReadInt32();
		istatus_stamina = br.ReadInt32();
		iclass_main = br.ReadInt32();
		iclass_speed = br.ReadInt32();
		iclass_walk_speed = br.ReadInt32();
		iclass_sight = br.ReadInt32();
		iclass_range = br.ReadInt32();
		iinfo_grade = br.ReadInt32();
		// Each string is a UInt32 byte count followed by that many bytes of UTF-16 little-endian
		// text.
		uint srLen = br.ReadUInt32();
		byte[] tmpsrIcon = new byte[srLen];
		for (uint i = 0; i < srLen; i++)
		{
			tmpsrIcon[i] = br.ReadByte();
		}
		srIcon = System.Text.Encoding.Unicode.GetString(tmpsrIcon);
		tmpsrIcon = null;
		// The prefab string follows the icon bytes immediately, so its length prefix is only
		// reached once those bytes are consumed.
		uint srPrefabLen = br.ReadUInt32();
		byte[] tmpsrPrefab = new byte[srPrefabLen];
		for (uint i = 0; i < srPrefabLen; i++)
		{
			tmpsrPrefab[i] = br.ReadByte();
		}
		srPrefab = System.Text.Encoding.Unicode.GetString(tmpsrPrefab);
		tmpsrPrefab = null;
		iinfo_race = br.ReadInt32();
		fbody_size = br.ReadSingle();
		iEnermy_info_theme = br.ReadInt32();
		iskill_normak_attack = br.ReadInt32();
		iskill_user_active = br.ReadInt32();
		iskill_auto_active = br.ReadInt32();
		iskill_passive1 = br.ReadInt32();
		iskill_passive2 = br.ReadInt32();
		iai_pve = br.ReadInt32();
		iai_pvp = br.ReadInt32();
	}
	
	/// <summary>
	/// Parses 32 comma-separated columns in binary field order. Icon and prefab are taken verbatim,
	/// so a comma inside either misaligns every later column.
	/// </summary>
	public void Read(string str)
	{
		if( string.IsNullOrEmpty(str) )
			return;
		
		char[] delimiterChars = {',',};
		
		string[] words = str.Split(delimiterChars);
		int idx = -1;
				
		i_id = int.Parse(words[++idx]);
		iString = int.Parse(words[++idx]);
		istatus_hp = int.Parse(words[++idx]);
		istatus_patk = int.Parse(words[++idx]);
		istatus_matk = int.Parse(words[++idx]);
		istatus_pdef = int.Parse(words[++idx]);
		istatus_mdef = int.Parse(words[++idx]);
		// Float columns are parsed with the invariant culture's number format.
		fstatus_cri_probability = float.Parse(words[++idx], CultureInfo.InvariantCulture);
		fstatus_cri_damage = float.Parse(words[++idx], CultureInfo.InvariantCulture);
		fstatus_dodge = float.Parse(words[++idx], CultureInfo.InvariantCulture);
		istatus_power = int.Parse(words[++idx]);
		istatus_dexterity = int.Parse(words[++idx]);
		istatus_intelligence = int.Parse(words[++idx]);
		istatus_stamina = int.Parse(words[++idx]);
		iclass_main = int.Parse(words[++idx]);
		iclass_speed = int.Parse(words[++idx]);
		iclass_walk_speed = int.Parse(words[++idx]);
		iclass_sight = int.Parse(words[++idx]);
		iclass_range = int.Parse(words[++idx]);
		iinfo_grade = int.Parse(words[++idx]);
		srIcon = words[++idx];
		srPrefab = words[++idx];
		iinfo_race = int.Parse(words[++idx]);
		fbody_size = float.Parse(words[++idx], CultureInfo.InvariantCulture);
		iEnermy_info_theme = int.Parse(words[++idx]);
		iskill_normak_attack = int.Parse(words[++idx]);
		iskill_user_active = int.Parse(words[++idx]);
		iskill_auto_active = int.Parse(words[++idx]);
		iskill_passive1 = int.Parse(words[++idx]);
		iskill_passive2 = int.Parse(words[++idx]);
		iai_pve = int.Parse(words[++idx]);
		iai_pvp = int.Parse(words[++idx]);
	}
}

public sealed class EnemyTblMgr
{
	private bool						_bInit = false;
	private SortedList<int, EnemyTbl>						_Lists = new SortedList<int, EnemyTbl>();
	private EnemyTblMgr() {}
	public SortedList<int, EnemyTbl> LISTS { get { return _Lists; } }
	~EnemyTblMgr() { Clear(); }
	
	private static EnemyTblMgr _Mgr = null;
	public static EnemyTblMgr PTR
	{
		get
		{
			if(_Mgr == null)
				_Mgr = new EnemyTblMgr();
			return _Mgr;
		}
	}
	
	public void DelPtr()
	{
		if(_Mgr != null)
			_Mgr = null;
	}
	
	// Init
	public void Init()
	{
		if(_bInit == true)
			return;
		
		TextAsset byteTbl = KSResource.AssetBundleInstantiate<TextAsset>("TblBytes/Enemy", false);		
		MemoryStream m = new MemoryStream(byteTbl.bytes);
		BinaryReader br = new BinaryReader(m);
		uint count = br.ReadUInt32();
		for (uint i = 0; i < count; ++i)
		{
			EnemyTbl p = new EnemyTbl();
			p.Read(ref br);
			// A repeated i_id makes Add throw ArgumentException, leaving earlier records in the
			// list and _bInit false.
			_Lists.Add(p.i_id, p);
		}
		byteTbl = null;
		br = null;
		m = null;
		
		_bInit = true;
	}
	
	// Clear
	public void Clear()
	{
		_Lists.Clear();
		_bInit = false;
	}
	
	// Find
	public EnemyTbl Find(int key)
	{
		EnemyTbl kTbl = null;
		_Lists.TryGetValue(key, out kTbl);
		return kTbl;
	}
	
	/// <summary>
	/// Indexes the values in ascending id order, not by id. With ids 3, 7 and 10 loaded,
	/// IndexFind(1) returns the record with id 7. An index outside 0 to Count − 1 throws
	/// ArgumentOutOfRangeException.
	/// </summary>
	public EnemyTbl IndexFind(int index)
    {
        IList<EnemyTbl> _kGetValue = _Lists.Values;
        return _kGetValue[index];
    }
}
