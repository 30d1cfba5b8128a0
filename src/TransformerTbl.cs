/*
 * Defines one transformer-robot record with two decoders, a binary one fed by the manager and a
 * comma-separated text one. The file also holds a manager that decodes the whole
 * TblBytes/Transformer asset once into a SortedList keyed by i_id. Init reads a uint count and
 * then calls Read(ref BinaryReader) that many times on one shared reader, so each call must leave
 * the stream at the start of the next record. The manager is reached through PTR. Init must run
 * before Find or LISTS return anything, and Clear or DelPtr return the manager to an unloaded
 * state.
 */
using KSPlugins;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using UnityEngine;
using System.Globalization;
/// <summary>
/// Pack = 1 only affects marshaling. The on-disk order comes from the sequence of reads in Read, so
/// adding or moving a field means changing Read, Read(string) and the table data together.
/// </summary>
[StructLayout(LayoutKind.Sequential,Pack = 1)]
public class TransformerTbl
{
	public Int32	i_id; // 고유 ID. 이 ID를 Ref로 사용한다
	public Int32	iString; // 변신로봇 이름
	public Int32	istatus_hp; // 체력
	public Int32	istatus_patk; // 공격력
	public Int32	istatus_matk; // 마법 공격력
	public Int32	istatus_pdef; // 방어력
	public Int32	istatus_mdef; // 마법 방어력
	public float	fstatus_cri_probability; // 치명타 발동율
	public float	fstatus_cri_damage; // 치명타 발동 시 대미지 증가율
	public float	fstatus_dodge; // 회피율
	public Int32	istatus_power; // 파워
	public Int32	istatus_dexterity; // 덱스
	public Int32	istatus_intelligence; // 인텔
	public Int32	istatus_stamina; // 스태미나
	public Int32	iclass_speed; // 이속
	public Int32	iclass_sight; // 히어링 레인지
	public Int32	iclass_range; // 지역
	public Int32	istatus_cooltime; // 쿨타임
	public Int32	ichang_point; // 변환포인트
	public Int32	iclass_main; // 역할
	public Int32	iNeedAccountLv; // 구입가능 계급 업적 전투 Lv단계입니다.
	public Int32	iRubyPrice; // 루비 가격
	public Int32	iinfo_grade; // 치타 등급
	public Int32	iinfo_next_id; // 진화 시 넘버링 새로운 테이블 번호 TransformerGrow_Tbl 낱개 강화입니다. 진화 대기 로봇은 참조 없음 0입니다
	public Int32	iinfo_vip; // VIP 회원 구매 가능 여부 1은 VIP 전용
	public Int32	imarble_amount_get; // 변신 구슬 단편 수 입력 변신로봇을 중복 획득하면 해당 로봇 넘버에 숫자만큼 변신구슬(단편) 획득
	public string	srIcon; // TransformerIcon Prefab 위치 로봇 아이콘
	public string	srBigIcon; // TransformerBigIcon Prefab 위치 로봇 큰 아이콘
	public string	srTransIcon; // TransformerTransIcon Prefab 위치 로봇 스킬창 아이콘
	public Int32	iBasic_skill_table_id; // Skill_Table 번호 각성 전 기본기
	public string	srSkillIcon; // SkillIcon Prefab 위치
	public Int32	iskill_table_id; // Skill_Table 번호 각성 전 필살기
	public string	srSkillIcon2; // SkillIcon Prefab 위치
	public Int32	iend_skill_table_id; // Skill_Table 번호 각성 후 필살기
	public string	srPrefab; // Prefab 위치 로봇 프리팹
	public Int32	iGradeUpNeedGold; // 등급을 하나 올릴 때 요구하는 변환 비용
	public Int32	imarble_amount_next; // 진화 시 필요한 구슬의 개수
	public Int32	iinfo_grow_table_id; // 변신로봇 강화 100으로 설정하면 강화 비용과 강화 당 증가 비율이 다 100임
	public Int32	iai_pve; // 변신로봇 AI 설정값
	public Int32	iai_pvp; // 변신로봇 AI 설정값
	public TransformerTbl()
	{
	}
	/// <summary>
	/// Reads one record from the current position: 26 fixed 4-byte values, then six UTF-16 strings,
	/// each with a uint byte-count prefix, interleaved with eight Int32s. With every string empty a
	/// record takes 104 + 6*4 + 8*4 = 160 bytes, and each string adds its own byte count. A null
	/// reader leaves every field at its default.
	/// </summary>
	public void Read(ref BinaryReader br)
	{
		if(null == br)
			return;
		
		i_id = br.ReadInt32();
		iString = br.ReadInt32();
		istatus_hp = br.ReadInt32();
		istatus_patk = br.ReadInt32();
		istatus_matk = br.ReadInt32();
		istatus_pdef = br.ReadInt32();
		istatus_mdef = br.ReadInt32();
		fstatus_cri_probability = br.ReadSingle();
		fstatus_cri_damage = br.ReadSingle();
		fstatus_dodge = br.ReadSingle();
		istatus_power = br.ReadInt32();
		istatus_dexterity = br.ReadInt32();
		istatus_intelligence = br.ReadInt32();
		istatus_stamina = br.ReadInt32();
		iclass_speed = br.ReadInt32();
		iclass_sight = br.ReadInt32();
		iclass_range = br.ReadInt32();
		istatus_cooltime = br.ReadInt32();
		ichang_point = br.ReadInt32();
		iclass_main = br.ReadInt32();
		iNeedAccountLv = br.ReadInt32();
		iRubyPrice = br.ReadInt32();
		iinfo_grade = br.ReadInt32();
		iinfo_next_id = br.ReadInt32();
		iinfo_vip = br.ReadInt32();
		imarble_amount_get = br.ReadInt32();
		// The prefix counts bytes, not characters. A length of 8 decodes to four UTF-16
		// little-endian characters, and 0 gives an empty string. The same pattern repeats for the
		// five strings below.
		uint nsrIconLen = br.ReadUInt32();
		byte[] bysrIconTempt = new byte[nsrIconLen];
		for (uint i = 0; i < nsrIconLen; i++)
		{
			bysrIconTempt[i] = br.ReadByte();
		}
		srIcon = System.Text.Encoding.Unicode.GetString(bysrIconTempt);
		bysrIconTempt = null;
		uint nsrBigIconLen = br.ReadUInt32();
		byte[] bysrBigIconTempt = new byte[nsrBigIconLen];
		for (uint i = 0; i < nsrBigIconLen; i++)
		{
			bysrBigIconTempt[i] = br.ReadByte();
		}
		srBigIcon = System.Text.Encoding.Unicode.GetString(bysrBigIconTempt);
		bysrBigIconTempt = null;
		uint nsrTransIconLen = br.ReadUInt32();
		byte[] bysrTransIconTempt = new byte[nsrTransIconLen];
		for (uint i = 0; i < nsrTransIconLen; i++)
		{
			bysrTransIconTempt[i] = br.ReadByte();
		}
		srTransIcon = System.Text.Encoding.Unicode.GetString(bysrTransIconTempt);
		bysrTransIconTempt = null;
		iBasic_skill_table_id = br.ReadInt32();
		uint nsrSkillIconLen = br.ReadUInt32();
		byte[] bysrSkillIconTempt = new byte[nsrSkillIconLen];
		for (uint i = 0; i < nsrSkillIconLen; i++)
		{
			bysrSkillIconTempt[i] = br.ReadByte();
		}
		srSkillIcon = System.Text.Encoding.Unicode.GetString(bysrSkillIconTempt);
		bysrSkillIconTempt = null;
		iskill_table_id = br.ReadInt32();
		uint nsrSkillIcon2Len = br.ReadUInt32();
		byte[] bysrSkillIcon2Tempt = new byte[nsrSkillIcon2Len];
		for (uint i = 0; i < nsrSkillIcon2Len; i++)
		{
			bysrSkillIcon2Tempt[i] = br.ReadByte();
		}
		srSkillIcon2 = System.Text.Encoding.Unicode.GetString(bysrSkillIcon2Tempt);
		bysrSkillIcon2Tempt = null;
		iend_skill_table_id = br.ReadInt32();
		uint nsrPrefabLen = br.ReadUInt32();
		byte[] bysrPrefabTempt = new byte[nsrPrefabLen];
		for (uint i = 0; i < nsrPrefabLen; i++)
		{
			bysrPrefabTempt[i] = br.ReadByte();
		}
		srPrefab = System.Text.Encoding.Unicode.GetString(bysrPrefabTempt);
		bysrPrefabTempt = null;
		iGradeUpNeedGold = br.ReadInt32();
		imarble_amount_next = br.ReadInt32();
		iinfo_grow_table_id = br.ReadInt32();
		iai_pve = br.ReadInt32();
		iai_pvp = br.ReadInt32();
		
	}
	/// <summary>
	/// Parses one comma-separated line holding the 40 fields in binary order. arg_idx starts at -1
	/// so the pre-increment reads index 0 first. A null or empty line leaves the object untouched,
	/// fewer than 40 values throws IndexOutOfRangeException, and extra values are ignored.
	/// </summary>
	public void Read(string str)
	{
		if (string.IsNullOrEmpty(str))
			return;
		
		string[] args = str.Split(',');
		int arg_idx = -1;
		i_id = int.Parse(args[++arg_idx]);
		iString = int.Parse(args[++arg_idx]);
		istatus_hp = int.Parse(args[++arg_idx]);
		istatus_patk = int.Parse(args[++arg_idx]);
		istatus_matk = int.Parse(args[++arg_idx]);
		istatus_pdef = int.Parse(args[++arg_idx]);
		istatus_mdef = int.Parse(args[++arg_idx]);
		fstatus_cri_probability = float.Parse(args[++arg_idx], CultureInfo.InvariantCulture);
		fstatus_cri_damage = float.Parse(args[++arg_idx], CultureInfo.InvariantCulture);
		fstatus_dodge = float.Parse(args[++arg_idx], CultureInfo.InvariantCulture);
		istatus_power = int.Parse(args[++arg_idx]);
		istatus_dexterity = int.Parse(args[++arg_idx]);
		istatus_intelligence = int.Parse(args[++arg_idx]);
		istatus_stamina = int.Parse(args[++arg_idx]);
		iclass_speed = int.Parse(args[++arg_idx]);
		iclass_sight = int.Parse(args[++arg_idx]);
		iclass_range = int.Parse(args[++arg_idx]);
		istatus_cooltime = int.Parse(args[++arg_idx]);
		ichang_point = int.Parse(args[++arg_idx]);
		iclass_main = int.Parse(args[++arg_idx]);
		iNeedAccountLv = int.Parse(args[++arg_idx]);
		iRubyPrice = int.Parse(args[++arg_idx]);
		iinfo_grade = int.Parse(args[++arg_idx]);
		iinfo_next_id = int.Parse(args[++arg_idx]);
		iinfo_vip = int.Parse(args[++arg_idx]);
		imarble_amount_get = int.Parse(args[++arg_idx]);
		// Strings are taken as they stand, so a path containing a comma would shift every later
		// field by one.
		srIcon = args[++arg_idx];
		srBigIcon = args[++arg_idx];
		srTransIcon = args[++arg_idx];
		iBasic_skill_table_id = int.Parse(args[++arg_idx]);
		srSkillIcon = args[++arg_idx];
		iskill_table_id = int.Parse(args[++arg_idx]);
		srSkillIcon2 = args[++arg_idx];
		iend_skill_table_id = int.Parse(args[++arg_idx]);
		srPrefab = args[++arg_idx];
		iGradeUpNeedGold = int.Parse(args[++arg_idx]);
		imarble_amount_next = int.Parse(args[++arg_idx]);
		iinfo_grow_table_id = int.Parse(args[++arg_idx]);
		iai_pve = int.Parse(args[++arg_idx]);
		iai_pvp = int.Parse(args[++arg_idx]);
	}
}
public sealed class TransformerTblMgr
{
	bool _bInit = false;
	SortedList<int, TransformerTbl> _Lists = new SortedList<int, TransformerTbl>();
	private TransformerTblMgr()
	{
	}
	~TransformerTblMgr()
	{
		Clear();
	}
	/// <summary>
	/// PTR creates the single instance on first access. After DelPtr drops it, the next access
	/// builds a new empty manager that needs Init again, and the dropped one runs Clear from its
	/// finalizer when collected.
	/// </summary>
	static TransformerTblMgr _Mgr = null;
	public static TransformerTblMgr PTR
	{
		get
		{
			if (_Mgr == null)
			{
				_Mgr = new TransformerTblMgr();
			}
			return _Mgr;
		}
	}
	
	public void DelPtr()
	{
		if(_Mgr != null)
		{
			_Mgr = null;
		}
	}
	/// <summary>
	/// Returns at once if already loaded. Rows are added as they are decoded, and _bInit is set
	/// only after the last one.
	/// </summary>
	public void Init()	{
		if (_bInit)
			return; 
		TextAsset ta = KSResource.AssetBundleInstantiate<TextAsset>("TblBytes/Transformer", false);
		MemoryStream stream = new MemoryStream(ta.bytes);
		BinaryReader br = new BinaryReader(stream);
		uint nLen = br.ReadUInt32();
		for (uint i = 0; i < nLen; ++i)		{
			TransformerTbl tbl = new TransformerTbl();
			tbl.Read(ref br);
			// SortedList.Add throws ArgumentException on a repeated i_id, so ids in the asset must
			// be unique.
			_Lists.Add(tbl.i_id, tbl);
		}
		ta = null;
		stream = null;
		br = null;
		_bInit = true;
	}
	public void Clear()	{
		_Lists.Clear();
		_bInit = false;
	}
	/// <summary>
	/// Returns null when the key is absent, including before Init.
	/// </summary>
	public TransformerTbl Find(int key)	{
		TransformerTbl tbl = null;
		_Lists.TryGetValue(key, out tbl);
		return tbl;
	}
	/// <summary>
	/// Exposes the live list itself, ordered by id, so changes made through it affect Find.
	/// </summary>
	public SortedList<int, TransformerTbl> LISTS	{
		get
		{
			return _Lists;
		}
	}
}
