/*
 * Drives a pattern object from the spot it is placed at. Start records that position, looks up a
 * StateTarget on the "State" child and the Animation on the "Model" child, and registers a trigger
 * callback on "Model/DEATHCOLLIDER". If the object starts above ground, StartPosMove lowers it to
 * y = 0 and then plays the DAMAGE clip once, IDLE on loop and finally WALK while moving forward.
 * When the death trigger reports an enter, the root object of the other collider is sent
 * "SendmgrDeathCollider".
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PatternObj : CCoroutine 
{
	#region member Variable

	private StateTarget stateTarget;

	private Vector3 RespawnPos = new Vector3();
	public float moveSpeed = 5.0f;

	private Animation _Ani;
	private AnimationClip aniClip;

	private GameObject triggerEvent;

	#endregion

	// Use this for initialization
	private void Start()
	{
		aniClip = null;
		RespawnPos = gameObject.transform.position;
		Transform child = transform.Find("State");
		if (child)
		{
			stateTarget = child.gameObject.GetComponent<StateTarget>();
		}

		Transform model = tfMine.Find("Model");
		if (model)
		{
			_Ani = model.gameObject.animation;
		}

		InitTrigger(model);

		// An object placed exactly at y = 0 never drops, so none of the animations or the forward
		// movement are started from here.
		if (RespawnPos.y != 0.0f)
		{
			_SwitchCoroutine("StartPosMove", true);
		}
	}

	/// <summary>
	/// 트리거 충돌 초기화 함수.
	/// </summary>
	/// <param name="model"></param>
	private void InitTrigger(Transform model)
	{
		// Without a DEATHCOLLIDER child no callback is registered and contact never sends the
		// death message.
		Transform modelTrigger = ObjectUtils.GetChild(this, "Model/DEATHCOLLIDER");
		if (modelTrigger == null)
		{
			return;
		}
		triggerEvent = modelTrigger.gameObject;
		//트리거를 사용할 것이므로 반드시 그 꼬리표를 붙여줍니다.
		TriggerEventHandler trEvent = triggerEvent.GetComponent<TriggerEventHandler>();
		if (trEvent == null)
		{
			trEvent = triggerEvent.AddComponent<TriggerEventHandler>();
		}
		// These collider types are passed to SetCb together with the callback.
		List<int> lstTr = new List<int>();
		lstTr.Add((int)CColType.CCT_PATTERNCOLLIDERTRIGGER);
		lstTr.Add((int)CColType.CCT_DEATHTRIGGER);
		trEvent.SetCb(_CbtTriggerEnterEvent, lstTr);
	}

	/// <summary>
	/// 트리거가 발생되었을때 알림 받아 처리하는 함수이다.
	/// >> Enter 는 콜라이더끼리 충돌안하고 겹쳐질때 실행됨.
	/// </summary>
	private void _CbtTriggerEnterEvent(CTriggerType type, Collider c)
	{
		// Stay and exit events are ignored; only entering acts.
		if (type != CTriggerType.CTT_ENTER)
			return;

		// The message goes to the root of the other object's hierarchy, not to the collider's own
		// GameObject.
		Transform r = c.transform.root;
		if (r)
		{
			r.SendMessage("SendmgrDeathCollider");
		}
	}

	/// <summary>
	/// 시작위치로 이동시키는 함수.
	/// </summary>
	/// <returns></returns>
	private IEnumerator StartPosMove()
	{
		while (this)
		{
			if (RespawnPos.y > 0.0f)
			{
				// Example: at 60 fps deltaTime is about 0.0167, so y drops 0.5 per frame, and a
				// start height of 6 reaches the ground after about 12 frames.
				RespawnPos.y -= 30.0f * Time.deltaTime;
				gameObject.transform.position = RespawnPos;
				if (RespawnPos.y < 0.0f)
				{
					// The step usually overshoots below zero, so y is clamped to land exactly on
					// the ground.
					RespawnPos.y = 0.0f;
					gameObject.transform.position = RespawnPos;
					StateInfo si = null;
					si = stateTarget.GetStateInfo(StateType.DAMAGE);
					if (si != null)
					{
						aniClip = si.Ani;
						_PlayAni(aniClip, WrapMode.Once);
						// Example: a 1 second DAMAGE clip switches to IDLE at 1 s and to WALK at
						// 2.5 s, leaving 1.5 s of idle.
						_SwitchCoroutine("IdleReturn", aniClip.length, true);
						_SwitchCoroutine("RunMove", (aniClip.length + 1.5f), true);
					}

					StageMgr.PTR.StageCameraAni("CameraShake_L", false);
					yield break;
				}
			}
			yield return null;
		}
		yield break;
	}

	private void _PlayAni(AnimationClip c, WrapMode w)
	{
		// A missing Animation or clip skips playback silently, so state changes still happen
		// without visuals.
		if (_Ani == null || c == null)
		{
			return;
		}
		_Ani.wrapMode = w;
		_Ani.clip = c;
		_Ani.Play(_Ani.clip.name);
	}

	private IEnumerator IdleReturn(float time)
	{
		yield return new WaitForSeconds(time);
		StateInfo si = null;
		si = stateTarget.GetStateInfo(StateType.IDLE);
		if (si != null)
		{
			aniClip = si.Ani;
			_PlayAni(aniClip, WrapMode.Loop);
		}
	}

	private IEnumerator RunMove(float time)
	{
		yield return new WaitForSeconds(time);
		StateInfo si = null;
		si = stateTarget.GetStateInfo(StateType.WALK);
		if (si != null)
		{
			aniClip = si.Ani;
			_PlayAni(aniClip, WrapMode.Loop);
		}
		while (this)
		{
			// RespawnPos now serves as the current position, moving moveSpeed units per second
			// along the object's forward axis until the component is destroyed.
			RespawnPos += (gameObject.transform.forward * moveSpeed * Time.deltaTime);
			gameObject.transform.position = RespawnPos;
			yield return null;
		}
		yield break;
	}
}
