/*
 * Loads the AI type table once, from the AiType bytes asset, into a list sorted by id and serves
 * lookups from one lazily created shared instance.
 */
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

#pragma warning disable 219		// 할당만하고 사용하지 않는 변수
public sealed class AiTypeTblMgr
{


  //! Instance
   static AiTypeTblMgr   _Mgr = null;
   bool				 _bInit       = false;


  //! Attributes
   SortedList< int, AiTypeTbl > _Lists = new SortedList< int, AiTypeTbl >();

   public SortedList< int, AiTypeTbl > LISTS { get { return _Lists; } }


  //! Initialize
   private AiTypeTblMgr() {}
  ~AiTypeTblMgr() {	Clear(); }


  //! Access
   public static AiTypeTblMgr PTR
   {
      get {
		if( _Mgr == null ) _Mgr = new AiTypeTblMgr();
		return _Mgr;
      }
   }
   public void DelPtr() 
   { 
   			if( _Mgr != null ) _Mgr = null;
   }


  //! Method
   public void Init()
   {
		if( _bInit == true ) return;

		TextAsset temp = KSPlugins.KSResource.AssetBundleInstantiate<TextAsset>("TblBytes/" + "AiType", false);
		MemoryStream ms = new MemoryStream(temp.bytes);
		BinaryReader br = new BinaryReader(ms);

		// The header gives the record count; each record is then parsed in place from the same
		// reader.
		uint length = br.ReadUInt32();
		for(uint i = 0; i < length; ++i)
		{
			AiTypeTbl iData = new AiTypeTbl();
			iData.Read(ref br);
			// SortedList.Add throws on a duplicate id; _bInit then stays false, and the rows
			// already added remain.
			_Lists.Add(iData.i_id, iData);
		}
		temp = null;
		ms = null;
		br = null;
		_bInit = true;
		
		return;
   }
   public void Clear()
   {
		_Lists.Clear();
		_bInit = false;
   }

   public AiTypeTbl Find( int key )
   {
		AiTypeTbl ret = null;
		// Returns null when the id is absent.
		_Lists.TryGetValue(key, out ret);
		
		return ret;
   }//AiTypeTbl

}
