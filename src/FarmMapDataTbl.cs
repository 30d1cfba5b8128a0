/*
 * Loads a table of map rows, each an id, a description string and fifteen numeric fields, from a
 * binary asset into a lazily created singleton's sorted list keyed by i_id. The description is
 * stored as a length-prefixed UTF-16 string, so binary rows vary in length and are read one after
 * another. Read(string) accepts the same seventeen fields in the same order as comma-separated
 * text, with floats parsed under the invariant culture. Find returns a row by id, or null.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using UnityEngine;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class FarmMapDataTbl
{
	public int				i_id;
	public string			srstrDesc;
	public int				iCompleteTime;	  //<! 목장 완료 시간 (초)
	public int				iRewardGold;		//<! 보상 골드
    public float            fPlunderGold;		//<! 약탈 가능한 총 골드 대비 비율
    public int              iPlunderRubyMin;		//<! 약탈 루비 최소량
    public int				iPlunderRubyMax;		//<! 약탈 루비 최대량
	public int				iPlunderRubyRatio;		//<! 약탈 루비 확률 ( 000 면 확률 없음 )
    public int              iLimitAccountLevel;		//<! 목장 필요한 계정 레벨
    public int              iLimitFarmLevel;		//<! 목장 필요한 목장 레벨
	public float			fFarmLevelAddReward;		//<! 목장 레벨이 2이상인 목장에서 기본보상 + 기본보상 * (목장레벨 - 1)* 목장레벨 추가 보상률;
	public float			fFarmLevelAddRewardMax;		//<! 최대보상
	public float			fMercenaryCountAddReward;		//<! 목장 용병수에 따른 추가 보상
	public float			fMercenaryGradeAddReward;		//<! 목장 용병 등급에 따른 추가 보상
	public int				iMercenaryExp;			//<! 목장 용병 경험치
	public int				iFarmExp;				//<! 목장 경험치
    public int              iBackGroundImageID;

	public FarmMapDataTbl()
	{
	}

    public void Read(ref BinaryReader br)
	{
		if(br == null)
			return;

        i_id	= br.ReadInt32();
        // The description's 4-byte unsigned byte count comes first, then its UTF-16 little-endian
        // bytes; for example, a count of 6 decodes to three characters.
        uint srstrDescLen = br.ReadUInt32();
        byte[] srstrDescBytes = new byte[srstrDescLen];
        for (uint ii = 0; ii < srstrDescLen; ++ii)
        {
            srstrDescBytes[ii] = br.ReadByte();
        }
        srstrDesc = Encoding.Unicode.GetString(srstrDescBytes);
        srstrDescBytes = null;
		// Every field after the description sits at an offset that depends on the description's
		// length, so these fields must stay in this order.
		iCompleteTime	= br.ReadInt32();
		iRewardGold	= br.ReadInt32();
		fPlunderGold	= br.ReadSingle();
		iPlunderRubyMin	= br.ReadInt32();
		iPlunderRubyMax	= br.ReadInt32();
		iPlunderRubyRatio	= br.ReadInt32();
		iLimitAccountLevel	= br.ReadInt32();
		iLimitFarmLevel	= br.ReadInt32();
        // The four reward rates are read with ReadSingle; swapping a ReadSingle with a ReadInt32
        // keeps the byte count right but reinterprets the bits.
        fFarmLevelAddReward = br.ReadSingle();
		fFarmLevelAddRewardMax = br.ReadSingle();
        fMercenaryCountAddReward = br.ReadSingle();
        fMercenaryGradeAddReward = br.ReadSingle();
		iMercenaryExp	= br.ReadInt32();
		iFarmExp	= br.ReadInt32();
        iBackGroundImageID = br.ReadInt32();
	}
	
	public void Read(string str)
	{
		if(string.IsNullOrEmpty(str))
			return;

		string[] values = str.Split(',');
		int	offset = -1;
		i_id	= int.Parse(values[++offset]);
		// The description is taken verbatim, so a comma inside it shifts every later value one
		// place along.
		srstrDesc = values[++offset];
		iCompleteTime	= int.Parse(values[++offset]);
		iRewardGold	= int.Parse(values[++offset]);
		// Floats use the invariant culture, so a value like 0.25 parses the same on any device;
		// the integer columns use the current culture.
		fPlunderGold	= float.Parse(values[++offset], CultureInfo.InvariantCulture);
		iPlunderRubyMin	= int.Parse(values[++offset]);
		iPlunderRubyMax	= int.Parse(values[++offset]);
		iPlunderRubyRatio	= int.Parse(values[++offset]);
		iLimitAccountLevel	= int.Parse(values[++offset]);
		iLimitFarmLevel	= int.Parse(values[++offset]);
        fFarmLevelAddReward = float.Parse(values[++offset], CultureInfo.InvariantCulture);
		fFarmLevelAddRewardMax = float.Parse(values[++offset], CultureInfo.InvariantCulture);
        fMercenaryCountAddReward = float.Parse(values[++offset], CultureInfo.InvariantCulture);
        fMercenaryGradeAddReward = float.Parse(values[++offset], CultureInfo.InvariantCulture);
		iMercenaryExp	= int.Parse(values[++offset]);
		iFarmExp	= int.Parse(values[++offset]);
        iBackGroundImageID = int.Parse(values[++offset]);
	}
}

public sealed class FarmMapDataTblMgr
{
    private   bool										_bInit		= false;

	private FarmMapDataTblMgr(){}
    ~FarmMapDataTblMgr()								{ Clear(); }
    
    private static FarmMapDataTblMgr					_Mgr		= null;
    public static FarmMapDataTblMgr					PTR { get { if(_Mgr == null) { _Mgr = new FarmMapDataTblMgr(); } return _Mgr; } }    
    public void											DelPtr()	{ if(_Mgr != null) { _Mgr = null; } }

    private   SortedList<int, FarmMapDataTbl>  		_Lists    = new SortedList<int, FarmMapDataTbl>();
	public	  SortedList<int, FarmMapDataTbl>			LISTS		{ get { return _Lists; } }

    public void Init()
    {
		if(_bInit)
			return;

        TextAsset ta = KSPlugins.KSResource.AssetBundleInstantiate<TextAsset>("TblBytes/FarmMapData",false);
        MemoryStream ms = new MemoryStream(ta.bytes);
        BinaryReader br = new BinaryReader(ms);

        uint dataCount = (uint)br.ReadUInt32();

        for (uint ii = 0; ii < dataCount; ++ii)
        {
            FarmMapDataTbl Value = new FarmMapDataTbl();
            Value.Read(ref br);

            // A repeated i_id throws ArgumentException, which leaves _bInit false and keeps the
            // earlier rows in the list.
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

    public FarmMapDataTbl Find(int key)
    {
        FarmMapDataTbl Value = null;
        _Lists.TryGetValue(key, out Value);
        return Value;
    }
}
