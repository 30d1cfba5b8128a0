using KSPlugins;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using UnityEngine;
using System.Globalization;
[StructLayout(LayoutKind.Sequential,Pack = 1)]
public class TotalShopTbl
{
	public Int32	i_id; // 고유 ID. 이 ID를 Ref로 사용한다
	public Int32	iShopType;
	public Int32	istring; // 가격대
	public Int32	ibannerstr; // 베너
	public Int32	iflag; // 인기나 히드 플레그
	public Int32	iItemID; // 팔고자 하는 아이템 ID
	public Int32	iItemAmount; // 아이템 개수
	public Int32	iBitemAmount; // 아이템 개수
	public float	fMoneyK; // 기본 상품 가격_Korea
	public float	fMoneyA; // 할인된 상품 가격_Korea
	public float	fMoneyC; // 상품 가격_기타대륙
	public Int32	iPlaypoint;
	public Int32	iRuby;
	public Int32	iGold;
	public string	srIcon; // UI에 표시될 이미지의 상대 경로를 넣어주세요.
	public Int32	iBilling_Id; // 매핑되는 Billing 테이블 ID. 실제 결제 시 참조됩니다. 블링 테이블의 상품 구매 타입에 따라 결제 보상 중 인앱 결제 보상 또는 우편으로 제공되는 보상 사용.
	public Int32	iDrawRulesTbl_Id; // 매핑되는 DrawRules 테이블 ID. 실제 결제 시 참조됩니다. 알 뽑기는 인앱 결제에서 우편으로 선물로 보상 지급.
	public Int32	iAddPostT_Id; // 매핑되는 AddPostTbl 테이블 ID. 실제 결제 시 참조됩니다.  우편으로 선물로 보상 지급.
	public Int32	iMaxPurchase; // 본섭 검수를 위해 TestMaxPurchase 기획서 항목에 입력하면 실제 결제가는 불가능 하고 서버 정책 Test 결제만 가능하도록 처리되었습니다.
	public Int32	iFirstPurchase; // 최초 결제 시 보상 아이템 두배 지급입니다. 1이면 두배.
	public string	srProduct_Id; // 구글, 앱스토어 between Game과 연동하기 위한 값입니다, 관리자 페이지 상품관리 항목에 입력이 필요합니다.
	public TotalShopTbl()
	{
	}
	/// <summary>
	/// A record is 14 four-byte values, a string, 5 four-byte values, then a string. That is 84
	/// bytes plus the bytes of both strings.
	/// </summary>
	public void Read(ref BinaryReader br)
	{
		if(null == br)
			return;
		
		i_id = br.ReadInt32();
		iShopType = br.ReadInt32();
		istring = br.ReadInt32();
		ibannerstr = br.ReadInt32();
		iflag = br.ReadInt32();
		iItemID = br.ReadInt32();
		iItemAmount = br.ReadInt32();
		iBitemAmount = br.ReadInt32();
		fMoneyK = br.ReadSingle();
		fMoneyA = br.ReadSingle();
		fMoneyC = br.ReadSingle();
		iPlaypoint = br.ReadInt32();
		iRuby = br.ReadInt32();
		iGold = br.ReadInt32();
		// A string is a uint byte count followed by UTF-16 little-endian bytes. For example "ab"
		// is stored as 4, then 4 bytes. A count of 0 gives an empty string.
		uint nsrIconLen = br.ReadUInt32();
		byte[] bysrIconTempt = new byte[nsrIconLen];
		for (uint i = 0; i < nsrIconLen; i++)
		{
			bysrIconTempt[i] = br.ReadByte();
		}
		// Encoding.Unicode is UTF-16 little-endian, and the writer must use the same encoding for
		// the text to read back unchanged.
		srIcon = System.Text.Encoding.Unicode.GetString(bysrIconTempt);
		bysrIconTempt = null;
		iBilling_Id = br.ReadInt32();
		iDrawRulesTbl_Id = br.ReadInt32();
		iAddPostT_Id = br.ReadInt32();
		iMaxPurchase = br.ReadInt32();
		iFirstPurchase = br.ReadInt32();
		// Same length-prefixed UTF-16 form as srIcon.
		uint nsrProduct_IdLen = br.ReadUInt32();
		byte[] bysrProduct_IdTempt = new byte[nsrProduct_IdLen];
		for (uint i = 0; i < nsrProduct_IdLen; i++)
		{
			bysrProduct_IdTempt[i] = br.ReadByte();
		}
		srProduct_Id = System.Text.Encoding.Unicode.GetString(bysrProduct_IdTempt);
		bysrProduct_IdTempt = null;
		
	}
	/// <summary>
	/// Takes 21 comma-separated fields in binary order. srIcon and srProduct_Id are taken as raw
	/// text, so a comma inside either shifts every later field.
	/// </summary>
	public void Read(string str)
	{
		if (string.IsNullOrEmpty(str))
			return;
		
		string[] args = str.Split(',');
		int arg_idx = -1;
		i_id = int.Parse(args[++arg_idx]);
		iShopType = int.Parse(args[++arg_idx]);
		istring = int.Parse(args[++arg_idx]);
		ibannerstr = int.Parse(args[++arg_idx]);
		iflag = int.Parse(args[++arg_idx]);
		iItemID = int.Parse(args[++arg_idx]);
		iItemAmount = int.Parse(args[++arg_idx]);
		iBitemAmount = int.Parse(args[++arg_idx]);
		fMoneyK = float.Parse(args[++arg_idx], CultureInfo.InvariantCulture);
		fMoneyA = float.Parse(args[++arg_idx], CultureInfo.InvariantCulture);
		fMoneyC = float.Parse(args[++arg_idx], CultureInfo.InvariantCulture);
		iPlaypoint = int.Parse(args[++arg_idx]);
		iRuby = int.Parse(args[++arg_idx]);
		iGold = int.Parse(args[++arg_idx]);
		srIcon = args[++arg_idx];
		iBilling_Id = int.Parse(args[++arg_idx]);
		iDrawRulesTbl_Id = int.Parse(args[++arg_idx]);
		iAddPostT_Id = int.Parse(args[++arg_idx]);
		iMaxPurchase = int.Parse(args[++arg_idx]);
		iFirstPurchase = int.Parse(args[++arg_idx]);
		srProduct_Id = args[++arg_idx];
	}
}
/// <summary>
/// Singleton over all shop rows, keyed and sorted by i_id.
/// </summary>
public sealed class TotalShopTblMgr
{
	bool _bInit = false;
	SortedList<int, TotalShopTbl> _Lists = new SortedList<int, TotalShopTbl>();
	private TotalShopTblMgr()
	{
	}
	~TotalShopTblMgr()
	{
		Clear();
	}
	static TotalShopTblMgr _Mgr = null;
	public static TotalShopTblMgr PTR
	{
		get
		{
			if (_Mgr == null)
			{
				_Mgr = new TotalShopTblMgr();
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
		TextAsset ta = KSResource.AssetBundleInstantiate<TextAsset>("TblBytes/TotalShop", false);
		MemoryStream stream = new MemoryStream(ta.bytes);
		BinaryReader br = new BinaryReader(stream);
		uint nLen = br.ReadUInt32();
		for (uint i = 0; i < nLen; ++i)		{
			TotalShopTbl tbl = new TotalShopTbl();
			tbl.Read(ref br);
			// Each i_id must appear once in the file; Add throws on a repeat.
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
	public TotalShopTbl Find(int key)	{
		TotalShopTbl tbl = null;
		_Lists.TryGetValue(key, out tbl);
		return tbl;
	}
	/// <summary>
	/// Returns the live list, not a copy, so a change made through it is seen by every user of PTR.
	/// </summary>
	public SortedList<int, TotalShopTbl> LISTS	{
		get
		{
			return _Lists;
		}
	}
}
