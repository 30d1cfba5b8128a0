/*
 * Follows the active hero at a fixed offset. Each update sets a destination from the hero's
 * position, clamps it in x and against the current step's rectangle in z, then moves toward it at
 * _fSpeed units per second. _Start captures the offset and derives horDistance from it. In stage
 * mode it starts the follow coroutine at once; other modes need Begin.
 */
using UnityEngine;
using UnityEngine.Serialization;
using System.Collections;

public class StageCamera : CAnimation
{
	public				Vector3			_v3Offset;
	public				Vector3			_v3Destination;
	public				Vector3			_v3CurrentPos;
	public				Rect			_kRect;

	public				float			_fSpeed				= 20.0f;
	public				float			_fLimitUpX			= 2.5f;
	public				float			_fLimitDownX		= 9.5f;

	public 				float			horDistance			= 12f;

	public				Vector3			_v3Direction		= Vector3.zero;
	public				Vector3			_v3Movement			= Vector3.zero;

	public void Init(Vector3 v3)
	{
		_v3Destination		= v3;
		_v3Destination.y	= 0.0f;

		if (PlayMode.bIsPvp == true)
		{
			RenderSettings.fog	= false;
		}
	}

	public void Begin()
	{
		_SwitchCoroutine(_UpdateCorutn(), true);
	}

	protected override void _Start()
	{
		if (PlayMode.bIsPvp == true)
			tfMine.position	= new Vector3(tfMine.position.x, tfMine.position.y, _v3Destination.z);

		_v3Offset		= tfMine.position - _v3Destination;

		float tan22 = Mathf.Tan(13.0f * Mathf.Deg2Rad);

		// horDistance is the offset length times tan 13°, about 0.231: an offset of 20 gives about
		// 4.62.
		horDistance = _v3Offset.magnitude * tan22;

		_UpdateCamera();
		_v3CurrentPos	= _v3Destination;

		if (PlayMode.bIsStage)
		{
			Begin();
		}

		_InitAni();
	}

	protected void _LimitUpDownX()
	{
		Transform tf = TeamMgr.PTR.ActiveHeroTf();
		// With no active hero, the previous destination stays.
		if (!tf)
			return;
		
		_v3Destination		= tf.position;
		_v3Destination.y	= 0.0f;
		
		// x ends between _fLimitUpX and _fLimitDownX, 2.5 to 9.5 with the defaults.
		if (_v3Destination.x < _fLimitUpX)
		{
			_v3Destination.x	= _fLimitUpX;
		}
		else
		{
			if (_v3Destination.x > _fLimitDownX)
			{
				_v3Destination.x	= _fLimitDownX;
			}
		}
	}

	protected void _LimitStep()
	{
		bool ret = false;
		if (PlayMode.bIsStage == true)
		{
			ret	= StageMgr.PTR.StepRect(ref _kRect);

		}	else if (PlayMode.bIsPvp == true)
		{
			ret	= PvpMgr.PTR.StepRect(ref _kRect);
		}
	
		// In neither stage nor PvP mode, _kRect keeps its last value.
		float MinZ = _kRect.xMin - 6.0f;
		float MaxZ = _kRect.xMax + 2.0f;

		// Keeps the destination horDistance inside the bounds, and applies the upper clamp only
		// when StepRect returned false. For example, with xMax 30, horDistance 4.6 and z 30, MaxZ
		// is 32, so z becomes 27.4.
		if ((_v3Destination.z + horDistance) > MaxZ)
		{
			if (ret == false)
				_v3Destination.z	= MaxZ - horDistance;
		}
		else
		{
			if ((_v3Destination.z - horDistance) < MinZ)
			{
				_v3Destination.z    = MinZ + horDistance;
			}
		}
	}

	protected void _UpdateCameraPosition()
	{
		_v3Direction	= _v3Destination - _v3CurrentPos;
		_v3Movement		= _v3Direction.normalized * _fSpeed * Time.deltaTime;
		
		// When the remaining distance is no more than this frame's step, the camera snaps to the
		// destination instead of overshooting; at speed 20 and 0.05 s the step is 1.
		if (_v3Direction.sqrMagnitude > _v3Movement.sqrMagnitude)
		{
			_v3CurrentPos	+= _v3Movement;
		}
		else
		{
			_v3CurrentPos	= _v3Destination;
		}
		
		tfMine.position	= _v3CurrentPos + _v3Offset;
	}

	protected void _UpdateCamera()
	{
		_LimitUpDownX();
		_LimitStep();
		_UpdateCameraPosition();
	}

	protected IEnumerator _UpdateCorutn()
	{
		while(true)
		{
			_UpdateCamera();
			yield return null;
		}
	}

	public void SmCameraAni(ActionCameraAni ani)
	{
		AnimationClip clip = _FindClip((int)ani.aniType);
		_PlayAni(clip, ani.mode);
	}
}
