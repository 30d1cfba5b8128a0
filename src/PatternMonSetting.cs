/*
 * Replaces this object's children with a pattern monster prefab chosen by ePatternType, after Init
 * has reloaded the string and enemy tables and stored the step number.
 */
using UnityEngine;
using System;

public class PatternMonSetting : MonoBehaviour
{
	[HideInInspector]
	public int nStep;

	[HideInInspector]
	public ePatternType PatternMonIndex;

    //============================================================================
    //============================================================================
    void Start()
    {
    }


    //============================================================================
    //============================================================================
    void Update()
    {
    }

	public void Init(int step)
	{
		StringMgr.PTR.Clear();
		EnemyTblMgr.PTR.Clear();

		StringMgr.PTR.Init();
		EnemyTblMgr.PTR.Init();
		nStep	= step;
	}


	public GameObject createMon(ePatternType type)
	{
		string path = string.Empty;
		int monId = 0;

		// Each known type maps to a fixed prefab path and id; any other type leaves the path
		// empty, and the result then depends on what LoadGo returns.
		switch(type)
		{
		case ePatternType.E_PATTERN_PONKI:
			path = "Prefab/Mons/Ponki_A/Pattern_Ponki_A1";
			monId = 9999;
			break;
		case ePatternType.E_PATTERN_WARCHUNZE:
			path = "Prefab/Mons/Warchunze_A/Pattern_Warchunze_A1";
			monId = 9998;
			break;
		}
		
		
		GameObject obj = ResLoadMgr.PTR.LoadGo(path);
		// On a failed load, the method returns before touching the existing children.
		if(obj == null)
		{
			return null;
		}
		
		int childCnt = base.transform.childCount;
		for(int i = 0; i < childCnt; i++)
		{
			// Object.Destroy is deferred to the end of the frame, so indexing by i over the
			// original child count still reaches every child.
			UnityEngine.Object.Destroy(transform.GetChild(i).gameObject);
		}
		
		obj.transform.parent = base.transform;
		// Setting position uses world coordinates, so the monster sits at the world origin rather
		// than at this object.
		obj.transform.position = Vector3.zero;
		obj.name = string.Format("{0}-{1}",obj.name,monId);
		
		return obj;

	}
}
