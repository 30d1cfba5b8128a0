/*
 * Swaps this monster for the object in obj after a delay, using Invoke by method name so the
 * private handlers run later on this component. The plain swap also ends the boss-appear camera
 * and shows the boss UI in stage mode. The death swap moves the new enemy onto this spot, turns it
 * and resets it to idle.
 */
using UnityEngine;

public class ChangeGameObj : MonoBehaviour
{
	public GameObject obj;
	public int tableId;
	
	void Update ()
	{
	}

	public void ChangeObjTime( float time )
	{
		Invoke( "ChangeObj", time );
	}

	void ChangeObj()
	{
		if( obj == null )
			return;

		MonMgr.PTR.ChangeMon( gameObject, obj.transform );
		
		if( PlayMode.bIsStage)
		{
			StageMgr.PTR.BossAppearCameraReturn();
			StageMgr.PTR.BossAppear( false, string.Empty );
			StageMgr.PTR._mbUiConnector.SetUIAppearBoss(true);
		}
	}
	
	public void DeathChangeObjTime( float time )
	{
		// Quick-start mode skips the stage reward but still schedules the same swap.
		if(DevOptions.IS_QUICKSTART)
		{
			Invoke( "InvokeDeathChangeObj", time );
			return;
		}
		
		if( PlayMode.bIsStage)
		{
			StageMgr.PTR._mbUiConnector.RandomMonsterReward();
		}
		
		Invoke( "InvokeDeathChangeObj", time );
	}

	void InvokeDeathChangeObj()
	{
		if( obj == null )
			return;

		MonMgr.PTR.ChangeMon( gameObject, obj.transform );
		Enemy oEnemy = MonMgr.PTR.GetEnemy( obj.transform );
		if( oEnemy == null )
			return;
		oEnemy.transform.position = transform.position;
		oEnemy.transform.Rotate(0.0f, 290.0f, 0.0f);
		randomMonSetting monSetting = oEnemy.gameObject.GetComponent<randomMonSetting>();
		if( monSetting != null )
		{
			oEnemy._eState = StateType.NONE;
			oEnemy.StateSetting( StateType.IDLE, WrapMode.Once );
			monSetting.randomResultSkill( oEnemy.GetAni().clip );
		}
	}
	
	public void createChangeMon()
	{
		// A zero tableId, a missing obj or a non-stage mode each leave nothing spawned.
		if( tableId == 0 )
			return;
		
		if( obj == null )
			return;
		
		if( !PlayMode.bIsStage)
			return;
		
		EnemyTbl enemyTbl = EnemyTblMgr.PTR.Find( tableId );
		if ( enemyTbl != null )
		{
			MonMgr.PTR.CreateRandomMon(StageMgr.PTR._iStep, enemyTbl.srPrefab, tableId, 1, transform.position.x, transform.position.y, transform.position.z, false);
		}
	}
}
