/*
 * Follows a target with a smoothed camera whose destination is clamped on x to a mode-specific
 * band and on z to the current step rectangle supplied by a callback. Each frame the coroutine
 * started by Begin runs _UpdateCamera. That method first lets the world-boss appear clip hand over
 * to idle, then either yields to a skill close-up, runs the boss-kill zoom, or clamps the
 * destination and glides the smoothed point toward it. Skill close-ups and the boss-appear return
 * run as their own coroutines and pause following through bSkillDirection and bUpdate.
 */
using System.Collections;
using UnityEngine;

public class HeroFollowCamera : CAnimation {

	public delegate bool RefFuncRect( ref Rect r );
	
	/// <summary>
	/// Units per second that _v3CurrentPos moves toward _v3Destination.
	/// </summary>
	public float		_fSpeed = 20.0f;
	/// <summary>
	/// Lower and upper x bounds for the destination; Init replaces both for stage and world boss
	/// modes, and in world boss the lower bound is negative.
	/// </summary>
	public float		_fLimitUpX = 2.5f;
	public float		_fLimitDownX = 9.5f;
	public Vector3		_v3Offset;
	public Vector3		_v3Destination;
	public Vector3		_v3CurrentPos;
	public Vector3		_v3Direction = Vector3.zero;
	public Vector3		_v3Movement = Vector3.zero;
	
	public Rect			_kRect;
	
	[SerializeField]
	private Transform	target;
	/// <summary>
	/// Called each frame by _StageLimitStep to fill _kRect; if it is null, the step clamp disables
	/// this component instead.
	/// </summary>
	private RefFuncRect		_cbGetRect = null;
	public	float		horDistance = 12.0f;

	public Vector3		v3SkillDirectionOffset;
	private bool		bSkillDirection;
	
	public float		fSkillCameraZoom = 70.0f;
	
	private Vector3 	v3TempPos;
	private Vector3 	initpotGap = Vector3.zero;
	
	//월드보스가 종료되거나 카메라 워프될때 멈추는 코드입니다.
	private bool		bUpdate = true;
	
	private bool		bBossKillZoom;
	
	private Vector3		vAppearReturnPos;
	private Vector3		vZoomPos;

	public bool BossKillZoom {
		get {
			return this.bBossKillZoom;
		} set {
			this.bBossKillZoom = value;
		}
	}
	
	public bool SkillDirection {
		get {
			return this.bSkillDirection;
		}
	}

	/// <summary>
	/// In world boss mode CameraObj must be given, since its pose is copied; that pose is also kept
	/// in v3TempPos so SkillDiretionOffsetReturn can restore it.
	/// </summary>
	public void Init( Vector3 v3, Transform Target, RefFuncRect cbRect, GameObject CameraObj = null )
	{
		_cbGetRect = cbRect;
		_v3Destination = v3;
		_v3Destination.y = 0.0f;
		if( PlayMode.bIsPvp )
			RenderSettings.fog = false;
		target = Target;
		
		if(PlayMode.bIsStage)
		{
			_fLimitUpX = 1f;
			_fLimitDownX = 6.0f;
		}
		if(PlayMode.bIsWorldboss)
		{
			_fLimitUpX = -1f;
			_fLimitDownX = 15.0f;
			
			tfMine.position = CameraObj.transform.position;
			tfMine.rotation = CameraObj.transform.rotation;
			tfMine.localEulerAngles = CameraObj.transform.localEulerAngles;
			
			this.v3TempPos = tfMine.position;
		}
		
		this.bUpdate = true;
	}

	public void AgainInit( Vector3 v3 )
	{
		_v3Destination = v3;
		_v3Destination.y = 0.0f;
		Begin();
	}
	
	public void Begin()
	{
		_SwitchCoroutine( _UpdateCorutn(), true );
	}

	protected override void _Start()
	{
		_InitAni();
		this.bSkillDirection = false;
		
		if( PlayMode.bIsPvp )
		{
			tfMine.position = new Vector3(tfMine.position.x, tfMine.position.y, _v3Destination.z);
		}
		_v3Offset = tfMine.position - _v3Destination;
		// For an offset of length 52, horDistance becomes about 12.0, the half-width used by the z
		// clamp.
		horDistance = _v3Offset.magnitude * 0.2308682f;
		
		// The first placement starts from the destination, then the current point takes the
		// destination as the clamps left it.
		_v3CurrentPos = _v3Destination;
		_UpdateCamera();
		_v3CurrentPos = _v3Destination;
		
		// In PVP the update coroutine is not started here; it waits for an explicit Begin or
		// AgainInit call.
		if( !PlayMode.bIsPvp )
		{
			Begin();
		}
	}

	public void changePosInit( Vector3 v3, Transform t )
	
	{
		// Only these modes take the new destination; in any other mode the old one is kept, but y
		// is still zeroed and the target still replaced.
		switch( PlayMode.eGameMode )
		{
			case GameMode.STAGE:
			case GameMode.WORLDBOSS:
			case GameMode.INFINITY_D:
			{
				_v3Destination = v3;
				break;
			}
		}
		_v3Destination.y = 0.0f;
		target = t;
	}
	
	protected void _StageLimitUpDownX()
	{
		if( target == null )
			return;

		_v3Destination = target.position;
		_v3Destination.y = 0.0f;

		_SnapUpDown();
	}
	
	protected void _BossStageLimitUpDownX()
	{
		if( target == null )
			return;

		this._v3Destination = target.position+this.initpotGap;
		this._v3Destination.y = 0.0f;

		_SnapUpDown();
	}
	
	/// <summary>
	/// Clamps x into the band; with the stage limits 1 and 6, a target at x = 8 gives 6 and one at
	/// x = 0 gives 1.
	/// </summary>
	private void _SnapUpDown()
	{
		if( _v3Destination.x < _fLimitUpX )
			_v3Destination.x = _fLimitUpX;
		else if( _v3Destination.x > _fLimitDownX )
			_v3Destination.x = _fLimitDownX;
	}

	protected void _LimitUpDownX()
	{
		if( target == null )
			return;
		// y is zeroed before the switch so modes that keep the old destination still have it flat.
		_v3Destination.y = 0.0f;
		
		switch( PlayMode.eGameMode )
		{
			case GameMode.STAGE:
			case GameMode.WORLDBOSS:
			{
				_v3Destination = target.position;
				_v3Destination.y = 0.0f;
				break;
			}
			// Only z follows the target here, so x stays where changePosInit or AgainInit left it
			// before the clamp.
			case GameMode.INFINITY_D:
			{
				_v3Destination.z = target.position.z;
				break;
			}
		}
		_SnapUpDown();
	}
	
	protected void _StageLimitStep() 
	{
		if( _cbGetRect == null )
		{
			enabled = false;
			return;
		}
		
		// A true result lets the far edge be passed, so that clamp is skipped; the near edge
		// always clamps. With xMin 10, xMax 30 and horDistance 12, Min is 4 and Max 32: z = 25
		// becomes 20 unless the callback returned true, and z = 10 becomes 16.
		bool bResult = _cbGetRect( ref _kRect );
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
	
	protected void _BossStageLimitStep() 
	{
	}
	
	protected void _LimitStep()
	{
		switch( PlayMode.eGameMode )
		{
			case GameMode.STAGE:
			case GameMode.INFINITY_D:
			{
				_StageLimitStep();
				break;
			}
			// World boss goes to an empty step clamp, so its z is never bounded.
			case GameMode.WORLDBOSS:
			{
				_BossStageLimitStep();
				break;
			}
		}
	}
	
	protected void _UpdateCameraPosition()
	{
		_v3Direction = _v3Destination - _v3CurrentPos;
		// With _fSpeed 20 and a 0.05 second frame the step is 1 unit; when the remaining distance
		// is not longer than the step the point snaps onto the destination, so it never
		// overshoots.
		_v3Movement = _v3Direction.normalized * _fSpeed * Time.deltaTime;
		
		if( _v3Direction.sqrMagnitude > _v3Movement.sqrMagnitude )
		{
			_v3CurrentPos += _v3Movement;
		}
		else
		{
			_v3CurrentPos = _v3Destination;
		}
		
		// In world boss the smoothed point still advances, but the camera pose is left to the
		// appear/idle animation and the other effects.
		if(!PlayMode.bIsWorldboss)
		{
			tfMine.position = _v3CurrentPos + _v3Offset;
		}
	}

	protected void _UpdateCamera()
	{
		if( !this.bUpdate )
			return;
		
		// Runs before the skill check so the appear-to-idle hand-off still happens during a
		// close-up.
		this.worldBossAppearCameraAni();
		
		if( this.bSkillDirection )
			return;
		
		// The boss-kill zoom replaces following, so the destination is not clamped or approached
		// while it is on.
		if(this.BossKillZoom)
		{
			this.BossKillZoomIn();
			return;
		}
		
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
		AnimationClip ac = _FindClip((int)ani.aniType);
		_PlayAni( ac, ani.mode );
	}
	
	public void SmCameraAniName(string name, bool loop = false)
	{
		// A looping request during a skill close-up stops the current animation and plays nothing.
		if(this.bSkillDirection && loop)
		{
			this.SmCameraStop();
			return;
		}
		
		AnimationClip ac = _FindClipName(name);
		if( ac == null )
			return;

		WrapMode wrapMode = WrapMode.Once;
		if(loop == true)
		{
			wrapMode = WrapMode.Loop;
		}
		
		_PlayAni( ac, wrapMode );
	}

	public void SmCameraStop()
	{
		if ( _Ani == null )
			return;
		_Ani.Stop();
	}
	
	/// <summary>
	/// Matches by GameObject name only, so another object with the same name also counts; target
	/// must already be set.
	/// </summary>
	public bool IsNowTarget( GameObject obj )
	{
		if( target.gameObject.name != obj.name)
			return false;
		return true;
	}

	public void SmSyncZ()
	{
		if (target==null)
			return;
		// Both the destination and the smoothed point jump to the target's z, so the next update
		// does not glide along z; the clamps then apply to the destination.
		Vector3 v = tfMine.position;
		v.z = target.position.z;
		_v3Destination.z = v.z;
		_v3CurrentPos.z = v.z;
		
		_LimitUpDownX();
		_LimitStep();
	}

	public void SkillDiretionOffsetchange(GameObject obj = null)
	{
		StartCoroutine("SkillDiretionOffsetCorutn", obj);
		this.bSkillDirection = true;
	}
	
	public void SkillDiretionOffsetReturn()
	{
		StopCoroutine("SkillDiretionOffsetCorutn");
		this.bSkillDirection = false;
		
		if(PlayMode.bIsWorldboss)
		{
			this.tfMine.position = this.v3TempPos;
		}
	}
	
	IEnumerator SkillDiretionOffsetCorutn(GameObject obj)
	{
		// The close-up point sits 35 units off the target along x in stage modes and along z in
		// world boss, at a height that subtracts obj's y, so obj must be given; other modes keep
		// the previous point.
		switch(PlayMode.eGameMode)
		{
			case GameMode.STAGE:
			case GameMode.INFINITY_D:
			{
				this.v3SkillDirectionOffset.x = this.target.position.x + 35f;
				this.v3SkillDirectionOffset.y = 19f - obj.transform.position.y;
				this.v3SkillDirectionOffset.z = this.target.position.z;
				break;
			}
			case GameMode.WORLDBOSS:
			{
				this.v3SkillDirectionOffset.z = this.target.position.z + 35f;
				this.v3SkillDirectionOffset.y = 7f - obj.transform.position.y;
				this.v3SkillDirectionOffset.x = this.target.position.x;
				break;
			}
		}
		
		this.CameraChakeStop();
		
		var tempDist = 0.0f;
		// Ends within a squared distance of 0.1, or when the distance grew since the last frame,
		// in which case that last step is undone.
		while(true)
		{
			yield return null;
			
			var direction = this.v3SkillDirectionOffset - tfMine.position;
			direction.Normalize();
			var move = direction * (this.fSkillCameraZoom * Time.deltaTime);
			
			this.tfMine.position +=  move;
			
			var dist = (this.v3SkillDirectionOffset - tfMine.position).sqrMagnitude;
		    if (dist < 0.1f)
		    {
		        yield break;
		    }
			else if(tempDist != 0.0f && tempDist - dist < 0.0f)
			{
		        this.tfMine.position  -=  move;
				yield break;
			}
			else
			{
				tempDist = dist;
			}
		}
	}
	
	private void worldBossAppearCameraAni()
	{
		if(!PlayMode.bIsWorldboss)
			return;
		
		if(!this._Ani)
			return;
			
		if(!this._Ani.clip)
			return;
		
		if(!this._Ani.clip.name.ToLower().ToString().Contains("appear"))
			return;
		
		if(_Ani.IsPlaying(this._Ani.clip.name))
			return;
		
		// After the appear clip ends, each clip whose name contains idle is played and its pose
		// copied onto the camera; with several such clips the last one stays playing.
		foreach (AnimationState s in this._Ani)
		{
			if(s.clip.name.ToLower().ToString().Contains("idle"))
			{
				this._Ani.clip = s.clip;
				this._Ani.Play(this._Ani.clip.name);
				
				this.tfMine.position = this._Ani.transform.transform.position;
				this.tfMine.rotation = this._Ani.transform.transform.rotation;
				this.tfMine.localEulerAngles = this._Ani.transform.transform.localEulerAngles;
				this.tfMine.forward = this._Ani.transform.forward;
				
				TeamMgr.PTR.SwitchMercenaryAi(true);
			}
		}
	}
	
	private void BossKillZoomIn()
	{
		this.CameraChakeStop();
		
		var dist = (this.vZoomPos - tfMine.position).sqrMagnitude;
		// The zoom runs only while within a squared distance of 280, about 16.7 units, of the
		// point saved by BossKillZoomStartPos, moving forward 30 units per second, so that method
		// must be called first.
		if(dist > 280.0f)
			return;
		
		var vZoomPos = 30.0f * Time.deltaTime;
		
		this.tfMine.position +=  this.tfMine.forward * vZoomPos;
	}
	
	public void BossKillZoomStartPos()
	{	
		this.vZoomPos = this.tfMine.position;
	}
	
	public void BossTargetSetting( Transform t = null, bool updateResult = false, float speed = 0.0f )
	{
		if( t == null )
			return;
		
		// False freezes following, remembers the pose and lifts the camera 2 units aligned to t's
		// z; true starts the glide back to that remembered pose.
		if(!updateResult)
		{
			this.bUpdate = updateResult;
			
			this.vAppearReturnPos = tfMine.position;
			
			this.tfMine.position = new Vector3(tfMine.position.x, tfMine.position.y + 2.0f, t.position.z);
		}
		else
		{
			this.StartCoroutine("returnPosCoroutine");
		}
	}
	
	IEnumerator returnPosCoroutine()
	{
		var endTime = Time.time; //끝 시간
	    var startTime = Time.time;
		
		while(true)
		{
	        // endTime grows by the frame time each pass, so after more than 2 seconds following
	        // resumes without switching any AI back on.
	        if (endTime - startTime > 2.0f)
	        {
	        	this.bUpdate = true;
	           yield break;	
	        }
			
			this.CameraChakeStop();
				
			if(this.vAppearReturnPos == Vector3.zero)
				yield break;
			
			var dist = Vector3.Distance(this.vAppearReturnPos, tfMine.position);
			
		    // Within 0.5 units following resumes and, in stage mode, monster, team and mercenary
		    // AI come back on, hero AI only under auto battle.
		    if (dist < 0.5f)
		    {
		        this.bUpdate = true;
				if(PlayMode.bIsStage)
				{
					MonMgr.PTR.SwitchAllAi(true);
					TeamMgr.PTR.PlayingTeamSetActive(true);
			        TeamMgr.PTR.SwitchMercenaryAi(true);
			        if( TeamMgr.PTR.bIsAutoBattle)
			        	TeamMgr.PTR.SwitchHeroAi(true);
				}
		        yield break;
		    }
			
			var direction = (this.vAppearReturnPos - tfMine.position).normalized;
			
			this.tfMine.position += direction * 30.0f * Time.deltaTime;
			
			endTime += Time.deltaTime;
			
			yield return null;
		}
	}
	
	private void CameraChakeStop()
	{	
		if(this._Ani == null)
			return;
			
		if(this._Ani.clip == null)
			return;
		
		// Only a playing clip whose name contains one of these shake names is stopped.
		if(this._Ani.clip.name.Contains("CameraShake_SS") || this._Ani.clip.name.Contains("CameraShake_S") || this._Ani.clip.name.Contains("CameraShake_M") || this._Ani.clip.name.Contains("CameraShake_L"))
		{
			if (_Ani.IsPlaying(this._Ani.clip.name))
			{
				this._Ani.Stop(this._Ani.clip.name);
			}
		}
	}
}
