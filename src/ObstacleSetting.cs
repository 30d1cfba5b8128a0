/*
 * Turns a placed object into an obstacle by encoding its settings in its own name. createObstacle
 * counts sibling obstacles to get an index and reads the parent's name as a number. It then names
 * the object with hyphen-joined fields, ending in -ob for a Barrier and -oa otherwise. A Barrier
 * also gets a long box collider and a row of child sphere colliders along local x.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class ObstacleSetting : MonoBehaviour {

	[HideInInspector]
	public int nStep;

	[HideInInspector]
	public int ObstacleIndex;

	[HideInInspector]
	public int ObstacleEffectIndex;


	[HideInInspector]
	public int nObstacleActorId;

	[HideInInspector]
	public int nObstacleActorLevel;

	[HideInInspector]
	public float fLoopTime;


	[HideInInspector]
	public int nBarrierCount;

	[HideInInspector]
	public int nDistance;

	[HideInInspector]
	public GameObject nBarrierDelobj;


	[HideInInspector]
	public float fObstarcleRadius;

	public List<MonInfo> lsMonInfo = new List<MonInfo>();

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
		nStep = step;
	}

	public void createObstacle(string effectIndex, string effectType, int kind, int type, int barrierCount, int dist, int tblId, int lv, float radius)
	{
		int childCnt = 0;
		// Counts siblings already named as obstacles (containing -oa or -ob), and stops at the
		// first child named GameObstacle, counting it too; other names are skipped.
		for(int i = 0; i < transform.parent.childCount; i ++)
		{
			Transform childTransform = transform.parent.GetChild(i);
			if(childTransform.name.Contains("-oa") || childTransform.name.Contains("-ob")){
				childCnt++;
				continue;
			}
			else if(childTransform.name != "GameObstacle")
			{
				continue;
			}

			childCnt++;
			break;
		}

		Transform parent = transform.parent;
		// The parent's name must be an integer string; Convert.ToInt32 throws FormatException
		// otherwise.
		int parentIdx = System.Convert.ToInt32(parent.name.ToString());

		if(effectIndex == "Barrier")
		{
			transform.name = string.Format("{0}-{1}-{2}-{3}-{4}-{5}-{6}-{7}-ob",effectIndex.ToLower(),effectType.ToLower(),kind,type,parentIdx,tblId,lv,childCnt);
			BoxCollider boxCollider = gameObject.AddComponent<BoxCollider>();
			// The box is 11 units along x, the same axis the barrier spheres are laid out on.
			boxCollider.size = new Vector3(11.0f,0.5f,0.5f);
			int tmpDist = 0;
			for(int i = 0; i < barrierCount; i ++)
			{
				GameObject barrier = new GameObject(string.Format("{0}_{1}",effectType,i+1));
				barrier.transform.parent = transform;
				// Offsets alternate sides and grow by dist every second barrier: with dist 3 and
				// five barriers, x is 0, 3, -3, 6, -6.
				if(i % 2 == 0)
				{
					tmpDist = -tmpDist;
				}
				else
				{
					if(tmpDist < 0)
					{
						tmpDist = -tmpDist;
					}
					tmpDist += dist;
				}
				barrier.transform.localPosition = new Vector3(tmpDist,0.0f,0.0f);
				SphereCollider sph = barrier.AddComponent<SphereCollider>();
				sph.radius = 1.0f;
			}	
		}
		else
		{
			// Only the -oa name carries the radius; barrierCount and dist are used only for
			// barriers.
			transform.name = string.Format("{0}-{1}-{2}-{3}-{4}-{5}-{6}-{7}-{8}-oa",effectIndex.ToLower(),effectType.ToLower(),kind,type,parentIdx,tblId,lv,radius,childCnt);
		}
	}
}
