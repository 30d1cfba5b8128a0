/*
 * Drives a character that wanders inside an OperatorRect area, jumps between zones and shows tips
 * through UILobbyPanel. Update polls two timestamps. When fMoveTime passes, MoveUpdate starts the
 * operatorMove coroutine, which sets a new time on arrival. fTooltipTime paces requests for coupon
 * and regular tips. A zero in either field pauses that cycle until a coroutine or method schedules
 * it again. Trigger colliders named jumpLColl and jumpRColl stop walking and start jump
 * coroutines, which walk to the area's jump and centre points and toggle OperatorController's
 * tooltip area flag.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class OperatorMove : CAnimation
{
    public OperatorRect rectInfo;

    /// <summary>
    /// Holds the last state requested through SetState, even when no clip was found. StandIdle, the
    /// jump triggers and AniPlayPosCorutine all branch on it.
    /// </summary>
    StateType eState = StateType.STAND;

    StateTarget mbState;

    /// <summary>
    /// Time.time at which MoveUpdate starts the next walk. It stays zero while a walk, jump or
    /// one-shot pose runs, so MoveUpdate does not start a second one.
    /// </summary>
    float fMoveTime;
    /// <summary>
    /// Time.time at which the next coupon or regular tip is requested. Zero means none is
    /// scheduled; it is zeroed once a tip is shown and during a left jump.
    /// </summary>
    float fTooltipTime;

    Vector3 vforward = Vector3.zero;

    /// <summary>
    /// Counts arrivals left before StandIdle may play a pose. operatorMove decrements it and
    /// ReturnIdle sets it back to 2.
    /// </summary>
    int idleCount = 2;

	void Start () {
        InitStep();

        FindState();

        _InitAni();

        IniMoveAni();

        Init();
	}
	
	void Update () {
        MoveUpdate();

        TooltipShowUpdate();
	}

    /// <summary>
    /// Places the character on a random floor point, with x capped at the jump limit when one
    /// exists. It schedules the first walk 2 to 8 seconds from now and the first tip 15 to 20
    /// seconds from now. vforward records the facing the character returns to after each walk.
    /// </summary>
    void Init()
    {
        fMoveTime = Utils.Random(2f, 8f, 1) ;

        fMoveTime += Time.time;

        vforward = transform.forward;

        Vector3 v3 = Vector3.zero;

        rectInfo.Point3dStepLimit(ref v3);

        v3.y = rectInfo.fMinPosY;

        transform.position = v3;

        fTooltipTime = Utils.Random(15f, 20f, 1) + Time.time;

        OperatorController.Inst.EventCoupon();  

    }
    
    /// <summary>
    /// Expects this object under a building object, itself under a town object with a child named
    /// OperatorRect. Without that child, rectInfo keeps whatever the Inspector assigned, and Init
    /// needs it to be set.
    /// </summary>
    void InitStep()
    {
        GameObject objBuilding = transform.parent.gameObject;

        GameObject objTown = objBuilding.transform.parent.gameObject;

       Transform rect =  objTown.transform.Find("OperatorRect");

        if (rect == null)
            return;

        rectInfo = rect.gameObject.GetComponent<OperatorRect>();
        
    }

    void FindState()
    {
        Transform tf = transform.Find("State");

        if (!tf)
            return;
        
        mbState = tf.GetComponent<StateTarget>();
    }

    /// <summary>
    /// Runs only while the tooltip area flag is on and no message is showing. A pending whisper is
    /// shown at once, ignoring the timer. Once fTooltipTime has passed, a coupon tip takes
    /// precedence over a regular one. Any shown tip zeroes the timer, so after that only whispers
    /// appear until tooltipHide or jumpRCorutine schedules the next request.
    /// </summary>
    void TooltipShowUpdate()
    {
        if (!OperatorController.Inst.bTooltipArea)
            return;

        if (UILobbyPanel.Inst.GetBandiMsg())
            return;

        string msg = OperatorController.Inst.whisperChatTooltipShow();

        if ( msg != string.Empty)
        {
            UILobbyPanel.Inst.SetBandiMsg(true, msg);

            fTooltipTime = 0f;

            return;
        }
            

        if (fTooltipTime == 0f)
            return;


        if (fTooltipTime > Time.time)
            return;

        string msg2 = OperatorController.Inst.CouponTooltipShow();

        
        if (msg2 != string.Empty)
        {
            UILobbyPanel.Inst.SetBandiMsg(true, msg2);

            fTooltipTime = 0f;

            return;
        }

        string msg3 = OperatorController.Inst.TooltipShow();
        // With no tip returned, the next request is scheduled 15 to 20 seconds later.
        if (msg3 == string.Empty)
        {
            fTooltipTime = Utils.Random(15f, 20f, 1) + Time.time;
            return;
        }

        // Walking is put on hold while the regular tip is shown.
        fMoveTime = 0f;

        UILobbyPanel.Inst.SetBandiMsg(true, msg3);

        fTooltipTime = 0f;

    }

    /// <summary>
    /// While waiting, it tries StandIdle every frame. When the time passes, fMoveTime is zeroed
    /// before the walk starts so the next frame doesn't start another. The target comes from the
    /// whole area, not capped by the jump limit, and is lowered to the floor.
    /// </summary>
    void MoveUpdate()
    {
        if (fMoveTime == 0f)
            return;

        if (fMoveTime > Time.time)
        {
            StandIdle();
            return;
        }

        fMoveTime = 0f;

        Vector3 v3 = Vector3.zero;

        rectInfo.Point3dStep(ref v3);

        v3.y = rectInfo.fMinPosY;

        StartCoroutine("operatorMove", v3);
        
    }

    /// <summary>
    /// Steps 2 × deltaTime per frame along a fixed direction, about 0.033 units at 60 frames per
    /// second. It ends within 0.1 units of pos, or teleports to a random floor point inside the
    /// jump limit if x or z leaves the area. Both endings face vforward, loop the idle clip and
    /// schedule the next walk 5 to 10 seconds later. Only a normal arrival uses up one idleCount.
    /// </summary>
    IEnumerator operatorMove(Vector3 pos)
    {
        StopCoroutine("jumpLCorutine");

        Vector3 direction = pos - transform.position;

        direction.Normalize();

        Vector3 dirextionPos = pos;

        dirextionPos.y = transform.position.y;

        transform.LookAt(dirextionPos);

        SetState(StateType.WALK, WrapMode.Loop);

        while (true)
        {
            yield return null;

            float dist = Vector3.Distance(transform.position, pos);

            if (dist < 0.1f)
            {
                fMoveTime = Utils.Random(5f, 10f, 1);

                fMoveTime += Time.time;

                if (transform.position.y == rectInfo.fMinPosY)
                {
                    SetState(StateType.IDLE, WrapMode.Loop);
                }
                else
                {
                    SetState(StateType.IDLE, WrapMode.Loop);
                }

                idleCount--;

                transform.LookAt(transform.position + vforward);

                yield break;
            }

			if ( rectInfo.posOverCheck(transform.position) )
            {
                fMoveTime = Utils.Random(5f, 10f, 1);

                fMoveTime += Time.time;

                Vector3 limitPos = Vector3.zero;

                rectInfo.Point3dStepLimit(ref limitPos);

                limitPos.y = rectInfo.fMinPosY;

                transform.position = limitPos;

                SetState(StateType.IDLE, WrapMode.Loop);

                transform.LookAt(transform.position + vforward);

                yield break;
            }

            transform.position += direction * 2.0f * Time.deltaTime;
            
        }
    }

    /// <summary>
    /// Acts only when the character is idling, idleCount is exactly 0 and Utils.Random(1, 10) gives
    /// 8 or more. It then plays a one-shot talk or secondary idle pose and zeroes fMoveTime so no
    /// walk starts. ReturnIdle restores the idle loop, timer and count after the clip's length.
    /// </summary>
    bool StandIdle()
    {
        if (eState != StateType.IDLE)
            return false;

        if (eState == StateType.JUMP_L || eState == StateType.JUMP_R)
            return false;

        if (idleCount != 0)
            return false;

        int iRand1 = Utils.Random(1, 10);
        if (iRand1 < 8)
            return false;

        fMoveTime = 0f;

        if (Utils.RandomTF() == true )
            SetState(StateType.TALK, WrapMode.Once);
        else
            SetState(StateType.STANDIDLE_02, WrapMode.Once);

        StartCoroutine("ReturnIdle", _Ani.clip.length);

        return true;
    }

    IEnumerator ReturnIdle(float time)
    {
        yield return new WaitForSeconds(time);

        SetState(StateType.IDLE, WrapMode.Loop);

        fMoveTime = Utils.Random(5f, 10f, 1);

        fMoveTime += Time.time;

        idleCount = 2;

    }

	/// <summary>
	/// Plays the clip that mbState maps to st, using the IDLE clip when STAND has none, and also
	/// plays any AniMove clip through AniPlayMovePos. Returns the clip length, which the jump
	/// coroutines wait on. It returns 0 when the component, state or clip is missing, so those
	/// waits end at once.
	/// </summary>
	protected float SetState(StateType st, WrapMode w, float f = 0.0f)
    {
        if (!mbState)
            return 0.0f;

        eState = st;

        AnimationClip aniClip = null;

        StateInfo stateInfo = mbState.GetStateInfo(st);

        if( stateInfo == null && eState == StateType.STAND )
            stateInfo = mbState.GetStateInfo(StateType.IDLE);

        if (stateInfo == null)
            return 0.0f;

        aniClip = stateInfo.Ani;

        if (!aniClip)
            return 0.0f;

        if (f > 0.0f)
            _CrossFade(aniClip, w, f);
        else
            _PlayAni(aniClip, w);

        if( stateInfo.AniMove != null )
            AniPlayMovePos(stateInfo.AniMove);

        float fAniTime = aniClip.length;

        return fAniTime;
    }

    

    public void ResetIdle()
    {
        fMoveTime = 0f;

        SetState(StateType.IDLE, WrapMode.Loop);

        fMoveTime = Utils.Random(5f, 10f, 1);

        fMoveTime += Time.time;

        transform.LookAt(transform.position + vforward);
    }

    /// <summary>
    /// Colliders are told apart only by name substrings. Entering one is ignored during the
    /// opposite jump. Otherwise the walk stops and the character idles facing vforward.
    /// </summary>
    void OnTriggerEnter(Collider c)
    {
        Dbg.Warning(DbgCat.OPERATOR, c.gameObject.name);

        if (rectInfo == null ) 
            return;

        if (c.transform.name.Contains("jumpLColl"))
        {
            if (eState == StateType.JUMP_R)
                return;

            StopCoroutine("operatorMove");

            SetState(StateType.IDLE, WrapMode.Loop);

            transform.LookAt(transform.position + vforward);

            fMoveTime = 0f;

            // When the roll is below 4, the left jump is skipped. Setting fMoveTime one second in
            // the past makes MoveUpdate start a new walk on the next frame.
            int iRand1 = Utils.Random(1, 10);

            if (iRand1 < 4)
            {
                fMoveTime = Time.time - 1f;
                return;
            }
                

            StartCoroutine("jumpLCorutine", 1f);

        }

        if (c.transform.name.Contains("jumpRColl"))
        {
            if (eState == StateType.JUMP_L)
                return;

            StopCoroutine("operatorMove");

            SetState(StateType.IDLE, WrapMode.Loop);

            transform.LookAt(transform.position + vforward);

            fMoveTime = 0f;

            StartCoroutine("jumpRCorutine", 1f);
        }
    }


    /// <summary>
    /// Clears the tooltip area flag and timer, plays JUMP_L for its length, idles 0.3 s, then walks
    /// to JumpArrivalPos including its height. MoveTowards lands exactly on it, so the loop ends.
    /// It then plays STANDIDLE and walks on to the centre point at floor height; without a centre
    /// point, it hands over to ReturnIdle.
    /// </summary>
    IEnumerator jumpLCorutine(float time)
    {
        yield return new WaitForSeconds(time);

        if (rectInfo.tJumpPos == null)
            yield break;
        
        OperatorController.Inst.bTooltipArea = false;

        fTooltipTime = 0f;

        float fAniTime = SetState(StateType.JUMP_L, WrapMode.Once);

        yield return new WaitForSeconds(fAniTime);
        
        SetState(StateType.IDLE, WrapMode.Loop);

        yield return new WaitForSeconds(0.3f);

        SetState(StateType.WALK, WrapMode.Loop);
        
        Vector3 pos = rectInfo.tJumpPos.position;

        Vector3 direction = pos - transform.position;

        direction.Normalize();

        Vector3 dirextionPos = pos;

        dirextionPos.y = transform.position.y;
        
        transform.LookAt(dirextionPos);

        while (true)
        {
            yield return null;

            float dist = Vector3.Distance(transform.position, pos);

            if (dist < 0.1f)
            {
                SetState(StateType.IDLE, WrapMode.Loop);

                transform.LookAt(transform.position + vforward);

                break;
            }

            transform.position = Vector3.MoveTowards(transform.position, pos, 2.0f * Time.deltaTime);
            
        }

        yield return new WaitForSeconds(0.5f);

        fMoveTime = 0f;

        fAniTime = SetState(StateType.STANDIDLE, WrapMode.Loop);

        if (rectInfo.tCentorPos != null)
        {
            yield return new WaitForSeconds(fAniTime);

            SetState(StateType.IDLE, WrapMode.Loop);

            yield return new WaitForSeconds(1f);

            pos = Vector3.zero;

			pos.x = rectInfo.tCentorPos.position.x + 0.0f;

            pos.y = rectInfo.fMinPosY;

			pos.z = rectInfo.tCentorPos.position.z + 0.0f;

            StartCoroutine("operatorMove", pos);
        }
        else
        {
            StartCoroutine("ReturnIdle", fAniTime);
        }

    }

    /// <summary>
    /// Plays JUMP_R and idles 0.3 s. It then turns the tooltip area back on with a tip due in 15 to
    /// 20 seconds and walks to the centre point; without one, it returns to idle at once.
    /// </summary>
    IEnumerator jumpRCorutine(float time)
    {
        yield return new WaitForSeconds(time);

        if (rectInfo.tJumpPos == null)
            yield break;

        float fAniTime = SetState(StateType.JUMP_R, WrapMode.Once);

        yield return new WaitForSeconds(fAniTime);
        
        SetState(StateType.IDLE, WrapMode.Loop);
        
        yield return new WaitForSeconds(0.3f);

        OperatorController.Inst.bTooltipArea = true;

        fTooltipTime = Utils.Random(15f, 20f, 1) + Time.time;

        if (rectInfo.tCentorPos == null)
        {
            StartCoroutine("ReturnIdle", 0f);
            yield break;
        }

        SetState(StateType.WALK, WrapMode.Loop);

        Vector3 pos = Vector3.zero;

		pos.x = rectInfo.tCentorPos.position.x + 0.0f;

        pos.y = rectInfo.fMinPosY;

		pos.z = rectInfo.tCentorPos.position.z + 0.0f;

        StartCoroutine("operatorMove", pos);

        yield return new WaitForSeconds(1f);

        OperatorController.Inst.bTooltipArea = true;

    }

    public void AniPlayMovePos(AnimationClip moveClip)
    {
        if (!moveClip)
            return;

        if (!MoveAni)
            return;

        StopCoroutine("AniPlayPosCorutine");

        string binderChar = moveClip.name;

        AnimationClip clip = MoveAni[binderChar].clip;

        if (!clip)
            return;
        
        MoveAni.clip = clip;

        MoveAni.Play(clip.name);

        StartCoroutine("AniPlayPosCorutine", eState);
    }

    /// <summary>
    /// Each frame until eState becomes IDLE, sets local x to its starting value minus the Pelvis
    /// bone's local z, and keeps y and z at their start values. For example, starting at x 1.0 with
    /// the pelvis at z 0.3 gives x 0.7. Without a Pelvis child, nothing moves.
    /// </summary>
    public IEnumerator AniPlayPosCorutine(StateType type)
    {
        Vector3 targetVelocity = transform.localPosition;
        
        Transform grid = Utils.FindChildByName("Pelvis", MoveAni.transform);

        if (!grid)
            yield break;
        
        Vector3 jumpMove = transform.localPosition;

        jumpMove.y = 0f;

        jumpMove.z = 0f;
        
        while (true)
        {
            yield return null;

            if (eState == StateType.IDLE)
                yield break;

            jumpMove.x = targetVelocity.x - grid.transform.localPosition.z ;

            jumpMove.y = targetVelocity.y ;

            jumpMove.z = targetVelocity.z ;

            transform.localPosition = jumpMove;
        }
    }

    public void ToolTipShow(float time)
    {
        fMoveTime = 0f;

        StopCoroutine("operatorMove");

        SetState(StateType.TALK, WrapMode.Loop);

        transform.LookAt(transform.position + vforward);

        Invoke("tooltipHide", time);
    }

    /// <summary>
    /// Adds Time.time to fMoveTime, which ToolTipShow left at 0, so the walk time becomes now and
    /// MoveUpdate walks on the next frame. At Time.time 42.5, for example, it becomes 42.5. The
    /// next tip is then scheduled 15 to 20 seconds out.
    /// </summary>
    public void tooltipHide()
    {
        UILobbyPanel.Inst.SetBandiMsg(false, string.Empty);

        fMoveTime += Time.time;

        fTooltipTime = Utils.Random(15f, 20f, 1) + Time.time;
    }
}
