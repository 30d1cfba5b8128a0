/*
 * Drives the PVP camera: SmPvpCameraAniStart plays the clip named by _srAniName and, after one
 * second, glides the camera toward a point. SmPvpFight cancels that glide and turns on LateUpdate,
 * which eases the camera toward a pivot kept at a fixed offset from the target. The update
 * coroutine clamps a destination on x to a fixed band and on z to the step rectangle from PvpMgr,
 * and a skill close-up pauses it through bSkillDirection.
 */
using System.Collections;
using UnityEngine;

public class PvpCamera : CAnimation {

	public GameObject	_gMgr;

	public float		_fSpeed = 20.0f;
	public float		_fLimitUpX = -13.0f;
	public float		_fLimitDownX = 7.0f;
	public float		horDistance = 12.0f;

	public Transform	_tTarget;
	public Transform	_tCamPivot;
	public Vector3		_v3Offset;
	public Vector3		_v3Destination;
	public Vector3		_v3CurrentPos;
	public Vector3		_v3Direction = Vector3.zero;
	public Vector3		_v3Movement = Vector3.zero;
	
	public Rect			_kRect;

	public bool			cameraMoveUpdate;
	
	private Vector3		v3SkillDirectionOffset;
	private bool		bSkillDirection;
	
	public void SmPvpCameraAniStart()
	{
		_PlayAni( _srAniName );
		float fDelaySec = 1.0f;
		_SwitchCoroutine(  "_PvpStartCameraPos", fDelaySec, true );
	}
	
	public void SmPvpFight()
	{
		_SwitchCoroutine(  "_PvpStartCameraPos", null, false );
		float fDelaySec = 0.0f;
		_SwitchCoroutine( _PvpFightCorutn( fDelaySec ), true );
	}
	
	public void SetClearCam()
	{
		// Following is turned off first so LateUpdate does not pull the camera away from this
		// fixed pose.
		bStartLateUpdate = false;
		transform.position = new Vector3( 37.0f, 11.0f, 22.0f );
		transform.rotation = Quaternion.Euler( new Vector3( 11.0f, -90.0f, 0.0f ) );
	}
	
	public void SmSetCameraTarget( Transform t )
	{
		if( t != null )
			_tTarget = t;
	}
	
	public void SmCameraStop()
	{
		_SwitchCoroutine( _UpdateCorutn() , false );
	}

	public void Init( GameObject mgr, Vector3 v3, Transform t )
	{
		_gMgr = mgr;
		_v3Destination = v3;
		_v3Destination.y = 0.0f;
		_tTarget = t;
		RenderSettings.fog = false;
		// Requires a scene object named CameraPivot, which LateUpdate repositions every frame once
		// following starts.
		_tCamPivot = GameObject.Find( "CameraPivot" ).transform;
	}

	public void changePosInit( Vector3 v3, Transform t )
	{
		_v3Destination = v3;
		_v3Destination.y = 0.0f;
		_tTarget = t;
	}

	public void Begin()
	{
		_SwitchCoroutine( _UpdateCorutn(), true );
	}
	
	public bool bStartLateUpdate;
	
	void LateUpdate()
	{
		if( bStartLateUpdate == false )
			return;
		
		// The camera covers 1/64 of the gap to the pivot per frame, so a 64-unit gap closes by 1
		// unit this frame; the rate depends on frame rate, not time.
		_tCamPivot.position = new Vector3(_tTarget.position.x + 51.17f, _tTarget.position.y + 24.34f, _tTarget.position.z);
		Vector3 v3 = _tCamPivot.position - transform.position;
		v3 /= 64.0f;
		this.transform.position += v3;
	}
	
	protected override void _Start()
	{
		_InitAni();
	}
	
	protected void _LimitUpDownX()
	{
		Transform t = _tTarget;
		if( t == null)
			return;
		
		_v3Destination = t.position;
		_v3Destination.y = 0.0f;

		if( _v3Destination.x < _fLimitUpX )
			_v3Destination.x = _fLimitUpX;
		else if( _v3Destination.x > _fLimitDownX )
			_v3Destination.x = _fLimitDownX;
	}
	
	protected void _LimitStep() 
	{
		// Same rule as the hero camera: a true result from StepRect lets z pass the far edge,
		// while the near edge always clamps.
		bool bResult = PvpMgr.PTR.StepRect( ref _kRect );
		float Min = _kRect.xMin - 6.0f;
		float Max = _kRect.xMax + 2.0f;
		if( _v3Destination.z + horDistance > Max )
		{
			if( !bResult )
				_v3Destination.z = Max - horDistance;
		}
		else if( _v3Destination.z - horDistance < Min )
		{
			_v3Destination.z = Min + horDistance;
		}
	}
	
	protected void _UpdateCameraPosition()
	{
	}

	protected void _UpdateCamera()
	{
		if(bSkillDirection)
			return;
		
		_LimitUpDownX();
		_LimitStep();
	}

	protected IEnumerator _UpdateCorutn()
	{
		while(true)
		{
			_UpdateCamera();
			yield return null;
		}
	}

	protected IEnumerator _PvpStartCameraPos(float time)
	{
		yield return new WaitForSeconds(time);

		// The glide aims at the point held in _v3Offset, taken as camera minus destination, moving
		// 30 units per second and snapping onto it within 0.3 units.
		_v3Offset = tfMine.position - _v3Destination;
		while(true)
		{
			_v3Direction = _v3Offset - tfMine.position;
			_v3Movement = _v3Direction.normalized * 30.0f * Time.deltaTime;

			tfMine.position += _v3Movement;

			float dist = Vector3.Distance( _v3Offset, tfMine.position );
	        if (dist < 0.3f)
	        {
	            tfMine.position = _v3Offset;
	            yield break;
	        }
			
			yield return null;
		}
	}
	
	
	protected IEnumerator _PvpFightCorutn( float f )
	{
		yield return new WaitForSeconds( f );
		// Starts LateUpdate following, then asks the manager object, if one was set, to run
		// SmPvpCameraIntro.
		bStartLateUpdate = true;
		if( _gMgr != null )
			_gMgr.SendMessage( "SmPvpCameraIntro" );
	}
	
	public void SkillDiretionOffsetchange(GameObject obj = null)
	{
		StartCoroutine("SkillDiretionOffsetCorutn", obj);
		bSkillDirection = true;
	}
	
	public void SkillDiretionOffsetReturn()
	{
		StopCoroutine("SkillDiretionOffsetCorutn");
		bSkillDirection = false;
	}
	
	IEnumerator SkillDiretionOffsetCorutn(GameObject obj)
	{
		// The close-up point is 35 units off the target on x at a height that subtracts obj's y,
		// so obj must be given; MoveTowards at 50 units per second cannot overshoot, and the loop
		// ends within 0.1 units.
		v3SkillDirectionOffset.x = _tTarget.position.x + 35f;
		v3SkillDirectionOffset.y = 19f - obj.transform.position.y;
		v3SkillDirectionOffset.z = _tTarget.position.z;
		
		while(true)
		{
			yield return null;
			
			var move = Vector3.MoveTowards(tfMine.position, v3SkillDirectionOffset, 50 * Time.deltaTime) - tfMine.position;
			
			this.tfMine.position +=  move;
			
			var dist = Vector3.Distance(v3SkillDirectionOffset, tfMine.position);
		    if (dist < 0.1f)
		    {
		        yield break;
		    }
		}
	}
}
