using KSPlugins;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using UnityEngine;
/// <summary>
/// Read fills the fields one at a time, so this layout attribute does not shape the binary format.
/// </summary>
[StructLayout(LayoutKind.Sequential,Pack = 1)]
public class TeamAbilityTbl
{
	public Int32	i_id; // 고유 ID. 이 ID를 Ref로 사용한다
	public Int32	iString; // 스트링에서 쓰이는 스트링 ID
	public Int32	iNedLv; // 보너스 적용되기 위한 필요 레벨
	public float	fTeam3; // 3명만 배치한 경우 능력치 보정율
	public float	fTeam4; // 4명 배치 시 능력치 보정율
	public float	fTeam5; // 5명 배치 시 능력치 보정율
	public Int32	iNedItm1; // 이 팀능력 적용받기 위해 필요한 아이템 1번째
	public Int32	iNedItm2; // 이 팀능력 적용받기 위해 필요한 아이템 2번째
	public Int32	iNedItm3; // 이 팀능력 적용받기 위해 필요한 아이템 3번째
	public Int32	iNedItm4; // 이 팀능력 적용받기 위해 필요한 아이템 4번째
	public Int32	iNedItm5; // 이 팀능력 적용받기 위해 필요한 아이템 5번째
	public Int32	iNedItm6; // 이 팀능력 적용받기 위해 필요한 아이템 6번째
	public byte 	byHp; // 이 팀능력 적용시의 체력 증가 %
	public byte 	byHpRecov; // 이 팀능력 적용시의 체력회복 %
	public byte 	byDef; // 이 팀능력 적용시의 물방 %
	public byte 	byMdef; // 이 팀능력 적용시의 마방 %
	public byte 	byFatk; // 이 팀능력 적용시의 물공 %
	public byte 	byMatk; // 이 팀능력 적용시의 마공 %
	public byte 	byAtkSpd; // 이 팀능력 적용시의 공공속도 감소 %
	public float	fDge; // 이 팀능력 적용시의 회피 증가 %
	public float	fCriRat; // 이 팀능력 적용시의 치명 증가 %
	public byte 	byCriDmg; // 이 팀능력 적용시의 치명데미지 증가 %
	public TeamAbilityTbl()
	{
	}
	/// <summary>
	/// Field order here is the file format. Each record is 64 bytes (3 ints, 3 floats, 6 ints, 7
	/// bytes, 2 floats, 1 byte), so a file of 10 rows is 4 + 640 bytes. Moving any line shifts
	/// every field after it.
	/// </summary>
	public void Read(ref BinaryReader br)
	{
		// With a null reader every field keeps its default, so i_id stays 0.
		if(null == br)
			return;
		
		i_id = br.ReadInt32();
		iString = br.ReadInt32();
		iNedLv = br.ReadInt32();
		fTeam3 = br.ReadSingle();
		fTeam4 = br.ReadSingle();
		fTeam5 = br.ReadSingle();
		iNedItm1 = br.ReadInt32();
		iNedItm2 = br.ReadInt32();
		iNedItm3 = br.ReadInt32();
		iNedItm4 = br.ReadInt32();
		iNedItm5 = br.ReadInt32();
		iNedItm6 = br.ReadInt32();
		byHp = br.ReadByte();
		byHpRecov = br.ReadByte();
		byDef = br.ReadByte();
		byMdef = br.ReadByte();
		byFatk = br.ReadByte();
		byMatk = br.ReadByte();
		byAtkSpd = br.ReadByte();
		fDge = br.ReadSingle();
		fCriRat = br.ReadSingle();
		byCriDmg = br.ReadByte();
		
	}
	/// <summary>
	/// Takes 22 comma-separated values in the same order as the binary reader. Fewer throws
	/// IndexOutOfRangeException, and extra values are ignored.
	/// </summary>
	public void Read(string str)
	{
		if (string.IsNullOrEmpty(str))
			return;
		
		string[] args = str.Split(',');
		int arg_idx = -1;
		i_id = int.Parse(args[++arg_idx]);
		iString = int.Parse(args[++arg_idx]);
		iNedLv = int.Parse(args[++arg_idx]);
		// float.Parse reads with the invariant culture's number format.
		fTeam3 = float.Parse(args[++arg_idx], CultureInfo.InvariantCulture);
		fTeam4 = float.Parse(args[++arg_idx], CultureInfo.InvariantCulture);
		fTeam5 = float.Parse(args[++arg_idx], CultureInfo.InvariantCulture);
		iNedItm1 = int.Parse(args[++arg_idx]);
		iNedItm2 = int.Parse(args[++arg_idx]);
		iNedItm3 = int.Parse(args[++arg_idx]);
		iNedItm4 = int.Parse(args[++arg_idx]);
		iNedItm5 = int.Parse(args[++arg_idx]);
		iNedItm6 = int.Parse(args[++arg_idx]);
		// byte.Parse throws OverflowException above 255, so these values must stay within 0 to
		// 255.
		byHp = byte.Parse(args[++arg_idx]);
		byHpRecov = byte.Parse(args[++arg_idx]);
		byDef = byte.Parse(args[++arg_idx]);
		byMdef = byte.Parse(args[++arg_idx]);
		byFatk = byte.Parse(args[++arg_idx]);
		byMatk = byte.Parse(args[++arg_idx]);
		byAtkSpd = byte.Parse(args[++arg_idx]);
		fDge = float.Parse(args[++arg_idx], CultureInfo.InvariantCulture);
		fCriRat = float.Parse(args[++arg_idx], CultureInfo.InvariantCulture);
		byCriDmg = byte.Parse(args[++arg_idx]);
	}
}
/// <summary>
/// Lazy singleton. Init loads the asset once, and a later Init reloads only after Clear resets
/// _bInit.
/// </summary>
public sealed class TeamAbilityTblMgr
{
	bool _bInit = false;
	SortedList<int, TeamAbilityTbl> _Lists = new SortedList<int, TeamAbilityTbl>();
	private TeamAbilityTblMgr()
	{
	}
	~TeamAbilityTblMgr()
	{
		Clear();
	}
	static TeamAbilityTblMgr _Mgr = null;
	public static TeamAbilityTblMgr PTR
	{
		get
		{
			if (_Mgr == null)
			{
				_Mgr = new TeamAbilityTblMgr();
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
	public void Init()	{
		if (_bInit)
			return; 
		TextAsset ta = KSResource.AssetBundleInstantiate<TextAsset>("TblBytes/TeamAbility", false);
		MemoryStream stream = new MemoryStream(ta.bytes);
		BinaryReader br = new BinaryReader(stream);
		uint nLen = br.ReadUInt32();
		for (uint i = 0; i < nLen; ++i)		{
			TeamAbilityTbl tbl = new TeamAbilityTbl();
			tbl.Read(ref br);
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
	/// Returns null when no row has this i_id.
	/// </summary>
	public TeamAbilityTbl Find(int key)	{
		TeamAbilityTbl tbl = null;
		_Lists.TryGetValue(key, out tbl);
		return tbl;
	}
	public SortedList<int, TeamAbilityTbl> LISTS	{
		get
		{
			return _Lists;
		}
	}
}
