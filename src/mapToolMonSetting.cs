/*
 * Lets a map tool place a monster. Init reloads the string and enemy tables and lists every enemy
 * record as a MonInfo. createMon replaces this object's children with the chosen prefab and writes
 * the prefab name, table ID, level and an index into the object's name.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class mapToolMonSetting : MonoBehaviour
{
	[HideInInspector]
	public int nStep;

	[HideInInspector]
	public int monIndex;

	public List<MonInfo> lsMonInfo = new List<MonInfo>();

	[HideInInspector]
	public int monLevel = 1;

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

	/// <summary>
	/// 각각의 미라는 스텝 번호를 가지고 있음
	/// </summary>
	/// <param name="step">Step</param>
	public void Init(int step)
	{
		StringMgr.PTR.Clear();
		EnemyTblMgr.PTR.Clear();

		
		StringMgr.PTR.Init();
		EnemyTblMgr.PTR.Init();

		int cnt = EnemyTblMgr.PTR.LISTS.Count;
		for (int i = 0; i < cnt; ++i)
		{
			EnemyTbl rec = EnemyTblMgr.PTR.IndexFind(i);
			// Null records are skipped, and a missing name string leaves the name empty.
			if(rec == null) continue;
			MonInfo monInfo = new MonInfo();
			monInfo.monId = rec.i_id;

			string name = string.Empty;

			EnemyStr monName = StringMgr.PTR.FindEnemyStr(rec.i_id);
			if(monName != null){
				name = monName.srCheetName;
			}

			monInfo.monName = name;
			monInfo.monPrefab = rec.srPrefab;
			// lsMonInfo is not cleared here, so a second Init appends every record again.
			lsMonInfo.Add(monInfo);
		}
		nStep = step;
	}

	public GameObject createMon(string name,int tblId,string Prefab)
	{
		transform.name = "GameObject";

		int cloneObject = 0;
		// cloneObject ends up as the parent's full child count, this object included.
		for(int i = 0; i < transform.parent.childCount; i ++)
		{
			cloneObject++;
			Transform childTransform = transform.parent.GetChild(i);
			if(childTransform.name == "GameObject")
			{
				continue;
			}
		}

		string[] data = Prefab.Split('/');
		// Prefab Prefab/Mons/X/Y with tblId 5, monLevel 1 and three children under the parent
		// gives Y-5-1-4-m.
		transform.name = string.Format("{0}-{1}-{2}-{3}-m",data[data.Length-1],tblId,monLevel,cloneObject+1);

		cloneObject = transform.childCount;
		for(int i = 0; i < cloneObject; i ++)
		{
			Transform childTransform = transform.GetChild(i);
			GameObject childGo = childTransform.gameObject;
			Utils.DestroyImmediate(childGo);
		}

		// A failed load returns null after the old children have already been removed.
		GameObject go = ResLoadMgr.PTR.LoadGo(Prefab);
		if (go)
		{
			go.transform.parent = transform;
			// Setting position uses world coordinates, so the prefab sits at the world origin.
			go.transform.position = Vector3.zero;
		}
		return go;
	}
}
