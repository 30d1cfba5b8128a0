/*
 * Small value structs that hold per-actor combat and presentation state: attack and counter
 * timing, a help-around target pair, a skill being charged, a timed property effect with its
 * effect object, treasure box contents, a timed buff, skill camera zoom flags and a target with
 * its distance. Each struct has a reset method that sets its fields back to zero, false, null or
 * the NONE enum value.
 */
using UnityEngine;

// Âý╝ý
public struct AttackIntervalSetting
{
	public float startTime;
	public float intervalTime;
	public float totalIntervalTime;
	public float counterStartTime;		// ╣½â¿ăñ
	public float counterTime;
	
	/// <summary>
	/// Runs both partial resets. Because this is a struct, calling it on a copy, such as one read
	/// through a property, leaves the original untouched.
	/// </summary>
	public void AllClear()
	{
		intervalClear();
		counterClear();
	}// AllClear end
	
	public void intervalClear()
	{
		startTime = 0f;
		intervalTime = 0f;
		totalIntervalTime = 0f;
	} // intervalClear end
	
	public void counterClear()
	{
		counterStartTime = 0f;
		counterTime = 0f;
	}// counterClear end
}// AttackIntervalSetting end

// ║ÞŠ▄
public struct AroundHelping
{
	public bool isAroundHelping;
	public Transform target;
	public Transform helpTarget;
	
	public void Clear()
	{
		isAroundHelping = false;
		target = null;
		helpTarget = null;
	}// Clear end
}// AroundHelping end

// ┴Ôў«│úû│
public struct chargingInfo
{
	public SkillInfo info;
	public float time;
	
	public void Clear()
	{
		info = null;
		time = 0f;
	}
}// chargingInfo end

public struct PropertySkillInfo
{
	public float fTime;
	public GameObject gEffect;

	public void Clear()
	{
		fTime = 0f;
		gEffect = null;
	}
}// PropertySkillInfo end

public struct TreasureBoxInfo
{
	public byte TreasureType;
	public int TreasureCount;
	public ItemInfo itemInfo;
	
	public void Clear()
	{
		TreasureType = 0;
		TreasureCount = 0;
		itemInfo = null;
	}
	
	/// <summary>
	/// Only TreasureType decides the result: any non-zero type returns true, even when
	/// TreasureCount is 0 or itemInfo is null.
	/// </summary>
	public bool BoxInfoResult()
	{
		if(TreasureType == 0)
		{
			return false;
		}
		
		return true;
	}
}


public struct BuffPropertyInfo
{
	public PropertyType eType;
	public float fTime;
	public float fPersent;
	public void Clear()
	{
		eType = PropertyType.PROPERTY_NONE;
		fTime = 0;
		fPersent = 0;
	}

}

public struct SkillCameraZoomInfo
{
	public bool bSkillCameraOut;
	public bool bSkillCameraIn;
	public bool bSkillCameraDelay;

	public SkillCameraInOut eSkillCameraZoonType;

	public void Clear()
	{
		bSkillCameraOut = bSkillCameraIn = bSkillCameraDelay = false;
		eSkillCameraZoonType = SkillCameraInOut.SKILL_CAMERA_NONE;
	}
}

public struct TargetInfo
{
	public Actor pActor;
	public float fDist;
	public void Init()
	{
		pActor = null;
		fDist = 0f;
	}
}// TargetInfo end
