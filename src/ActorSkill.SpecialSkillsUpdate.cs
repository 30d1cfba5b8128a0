/*
 * Special-skill behaviour for ActorSkill. Coroutines wait a delay derived from animation frames,
 * take an effect object from EffectPool and look up the SkillInfo and SkillTbl for the id they
 * were given. They then turn the effect into a hit volume: a ShotCollider, BompCollider,
 * RangeBompCollider or trigger sphere with an AtkCollider, mostly configured through _SetAtk.
 * Scheduling methods such as _DeepInpact, _FinalDestination, _TripleShot and _Spe compute
 * per-entry delays as frame / frameRate (most also divide by AnimationSpeed) and start one
 * coroutine per entry. Shield, target-transform and summon skills run timed coroutines gated by
 * OnShieldSkill, _tTarget or list contents, and the SmInvokeSkill entry points check actor state
 * before calling _InvokeSkill2.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class ActorSkill : Actor
{
    #region Coroutine
    #region Coroutine_Util
    /// <summary>
    /// Waits p.f1 seconds, then needs the pooled effect p.g1, the skill p.i from _mbSkillInfoTarget
    /// and its table row; if any of the three is missing the coroutine ends quietly and no shot is
    /// fired.
    /// </summary>
    protected	IEnumerator		_ChargingShotCorutn(I1F3G3A1 p)
    {
        yield return new WaitForSeconds(p.f1);
		
        GameObject		g		= EffectPool.Inst.Get( p.g1 );
        if( !g )			yield break;

        SkillInfo skillInfo	= _mbSkillInfoTarget.GetSkill( p.i );
        if (skillInfo == null) 	yield break;

        SkillTbl		tbl		= SkillTblMgr.PTR.Find( skillInfo.iTblId );
        if (tbl == null)	yield break;       

        // p.g2 is an optional spawn anchor; without it the effect keeps whatever position the pool
        // gave it.
        if( p.g2 )			Utils.CopyPosForward( g.transform, p.g2.transform );


        Rigidbody		R		= g.GetComponent< Rigidbody >();
        if( !R )			R = g.AddComponent< Rigidbody >();

        // Kinematic and gravity-free so physics does not move the effect, while the Rigidbody
        // still lets the trigger sphere report collisions.
        R.isKinematic = true;
        R.useGravity = false;

        // 콜라이더로 샷 당사자 대행
        SphereCollider	sphere	= g.GetComponent< SphereCollider >();
        if( null == sphere )	sphere = g.AddComponent< SphereCollider >();

        ShotCollider _sc = g.GetComponent< ShotCollider >();
        if( _sc == null )		
            _sc = g.AddComponent< ShotCollider >();

        _sc.shotRadius = tbl.fShotHitRange;
        _sc.Init();

        // A p.f3 of 0 means no speed was supplied, so 30 is used: p.f3 = 0 gives 30, p.f3 = 12
        // gives 12. Lifetime is fixed at 2 seconds and reach comes from the table.
        _sc._fSpeed = p.f3 == 0 ? 30f : p.f3;
        _sc._fLife = 2.0f;
        _sc.maxDist = tbl.fShotRange;
        // Substring test on the lowercased GameObject name; "Tank01" matches as well as "tan".
        // Matching actors take speed and penetration count from the table instead of the values
        // above.
        if (this.name.ToLower().ToString().Contains("tan"))
        {
            _sc._fSpeed = tbl.fShotSpeed;
            _sc._iPassCnt = tbl.iPenetrateNumber;
            _sc.maxDist = tbl.fShotRange;
        }
        // The collider must be fully configured before this call, because _ChargingShot receives
        // it together with the hit effect p.g3, clip p.a and p.f2.
        _ChargingShot(_sc, skillInfo, p.g3, p.a, p.f2 );
      

        // The sphere becomes a trigger and gains an AtkCollider on the same object, whose layer
        // follows this actor's _eAtkLayer before _SetAtk fills in damage, hit effect and sound.
        if( sphere )
        {
            sphere.isTrigger = true;

            AtkCollider	_pAtkCollider	= sphere.gameObject.GetComponent< AtkCollider >();
            if( _pAtkCollider == null )			_pAtkCollider = sphere.gameObject.AddComponent< AtkCollider >();

            _pAtkCollider.goMine.layer	= ( int )_eAtkLayer;
            _SetAtk( _pAtkCollider, skillInfo, (AtkSkillType)tbl.iAtkSkillType, skillInfo.gHitEffect, skillInfo.acHitSound, skillInfo.fSoundVolume, false, false );
        }
    }

    #region 스페셜 스킬
    /// <summary>
    /// Runs only for skills with bSpeInfo. The delay is nFrame / frameRate with no AnimationSpeed
    /// term, so nFrame 15 at 30 fps gives 0.5 s.
    /// </summary>
    protected void _Spe(SkillInfo info	, int skillId)
    {
        if( !info.bSpeInfo )		return;

        I2F1	a	= new I2F1();
        a.i1	= skillId;
        a.f		= info.nFrame / info.AnimClip.frameRate;
        StartCoroutine( _InsanityStateCoroutine(a) );
    }

    /// <summary>
    /// After the delay, in STAGE and INFINITY_D it collects monsters within iCircleRange of this
    /// actor and sends each active one an SpeInfo. PVP and every other mode do nothing.
    /// </summary>
    protected IEnumerator		_InsanityStateCoroutine(I2F1 p)
    {
        yield return new WaitForSeconds(p.f);

        List< GameObject >	_ls	= new List< GameObject >();
        switch( PlayMode.eGameMode )
        {
            case GameMode.STAGE:
            case GameMode.INFINITY_D:
                SkillTbl skillinfo = SkillTblMgr.PTR.Find(p.i1);
                if (skillinfo == null)
                { yield break; }
                // MonMgr fills _ls through the ref parameter; an empty result ends the coroutine.
                MonMgr.PTR.Mons( ref _ls, transform.position, skillinfo.iCircleRange );
                if (_ls.Count == 0) yield break;
                for( int i = 0; i < _ls.Count; ++i )
                {
                    GameObject	g	= _ls[ i ];
                    if( g == null )		continue;
                    if (!g.activeSelf) continue;

                    SpeInfo	info		= new SpeInfo();
                    info.tOwner			= transform;
                    info.strSpeTypeName	= skillinfo.srSpecialAction;
                    info.fKeepTime		= skillinfo.iTime;

                    info.skillId = p.i1;

                    // SendMessage calls SmInsanityState by name on the monster's components,
                    // passing this actor as owner and iTime as the keep time.
                    g.SendMessage( "SmInsanityState", info );
                }
                break;
            case GameMode.PVP:
                break;
        }
    }
    #endregion

    #endregion
    #region Coroutine_NewDeepImpact
    // 딥 임팩트
    public bool OnShieldSkill
    {
       get { return _bOnShieldSkill; }
       // The setter forwards to SetUseShieldSkill on every assignment, including assignments that
       // do not change the value.
       set { _bOnShieldSkill = value; SetUseShieldSkill(_bOnShieldSkill); }
    }
	/// <summary>
	/// Empty hook here; derived actors override it to react when the shield flag changes.
	/// </summary>
	protected virtual void SetUseShieldSkill(bool IsUse){ }

    /// <summary>
    /// Does nothing when info is null, bMeteor is false or lsMeteor is empty. Otherwise it
    /// schedules one _DeepInpactCorutn per entry.
    /// </summary>
    protected void _DeepInpact(SkillInfo info, float shotSpd)
    {
        // 딥 임팩트 정보가 없으면 스킵
        if (info == null || !info.bMeteor)  return;

        if (info.lsMeteor.Count == 0)       return;

        I2F1G4A2 i = info.lsMeteor[0];

        // Start and end frames come from lsMeteor[0] only, whatever order the loop later visits
        // entries in.
        int startFrame = i.i, endFrame = i.i2;
        arryList.Clear();
        // arryList is cleared and refilled by Utils.RandomSuffle over 0..Count; the loop walks
        // lsMeteor in the order it leaves there.
        Utils.RandomSuffle(0, info.lsMeteor.Count, ref arryList);
        float delay = 0f;
        float plusdelay = 0f;

        for (int n = 0; n < arryList.Count; n++)
        {
            I2F1G4A2 c = info.lsMeteor[arryList[n]];
            I1F2G4A2 param = new I1F2G4A2();
            param.i = info.iTblId;

            // Only the first pass computes the base delay; later entries add 0.4 s each. For
            // example, startFrame 30 at 30 fps and speed 1 gives delays 1.0, 1.4 and 1.8 for three
            // entries.
            if (n == 0)
            {
                delay =  startFrame / info.AnimClip.frameRate / info.AnimationSpeed;
                plusdelay = endFrame / info.AnimClip.frameRate / info.AnimationSpeed;
            }
            param.f1 = delay;
            param.f2 = shotSpd;
            param.g1 = c.g1;
            param.a1 = c.a1;

            // In world boss mode the landing point comes from BossStageMgr by the entry's index,
            // otherwise from the entry's own g2.
            if (PlayMode.bIsWorldboss)
            {
                param.g2 = BossStageMgr.PTR._DeepPos(arryList[n]);
            }
            else
            {
                param.g2 = c.g2;
            }

            param.g3 = c.g3;
            param.a1 = c.a2;
            param.g4 = c.g4;
            
            // Started by method name, so the string must match _DeepInpactCorutn exactly.
            _SwitchCoroutine("_DeepInpactCorutn", param);
            delay += 0.4f;
            plusdelay += 0.3f;
        }

        if(IsMyWorldBoss())
            BossStageMgr.PTR.StagestandardCameraAni(BossStageMgr.PTR._gGCamera, "Dijini_Skill_Deepimpact", WrapMode.Once);
    }
    /// <summary>
    /// Empty overridable hook with a shot-style signature; this class does not call it.
    /// </summary>
    protected virtual void		_DeepInpact(ShotCollider p, SkillInfo info, GameObject fx, AudioClip ac, float volume )
    {   }
    /// <summary>
    /// After p.f1 the effect is placed at p.g2 and set to self-destruct after 3 s. 1.9 s later,
    /// only in world boss mode, a 7.5-radius trigger sphere deals damage for 0.3 s; in other modes
    /// the effect is visual only.
    /// </summary>
    protected IEnumerator _DeepInpactCorutn(I1F2G4A2 p)
    {
        yield return new WaitForSeconds(p.f1);

        GameObject g = EffectPool.Inst.Get(p.g1);
        if (!g) yield break;
        
        SkillInfo info = _mbSkillInfoTarget.GetSkill(p.i);
        if (info == null) yield break;

        SkillTbl tbl = SkillTblMgr.PTR.Find(info.iTblId);
        if (tbl == null)	yield break;       

        if (p.g2) Utils.CopyPosForward(g.transform, p.g2.transform);
        
        Rigidbody R = g.GetComponent<Rigidbody>();
        if (!R) R = g.AddComponent<Rigidbody>();

        R.isKinematic = true;
        R.useGravity = false;

        SelfDestructFx self = g.GetComponent<SelfDestructFx>();
        if (null == self) self = g.AddComponent<SelfDestructFx>();
        // The 3 s lifetime outlasts the 1.9 s + 0.3 s = 2.2 s damage window, so the hit volume
        // ends before the object goes away.
        self._fTime = 3.0f;
        self.Init();

        
        yield return new WaitForSeconds(1.9f);

        if (PlayMode.bIsWorldboss)
        {
            SphereCollider sphere = g.GetComponent<SphereCollider>();
            if (null == sphere) sphere = g.AddComponent<SphereCollider>();

            // sphere.transform is the effect's own transform, so this moves the whole effect onto
            // p.g2.
            sphere.transform.position = p.g2.transform.position;
            
            if (sphere)
            {
                sphere.isTrigger = true;
                sphere.enabled = true;
                sphere.radius = 7.5f;
            }

            AtkCollider _pAtkCollider = sphere.gameObject.GetComponent<AtkCollider>();
            if (_pAtkCollider == null) _pAtkCollider = sphere.gameObject.AddComponent<AtkCollider>();

            _pAtkCollider.goMine.layer = (int)_eAtkLayer;
            if (_pAtkCollider)
            {
                _SetAtk(_pAtkCollider, info, (AtkSkillType)tbl.iAtkSkillType, info.gHitEffect, info.acHitSound, info.fSoundVolume, true, false);
            }

            BossStageMgr.PTR.StageCameraAniType(CameraAniType.CAMERA_SHACK_L, false);

            yield return new WaitForSeconds(0.3f);
            // After the 0.3 s hit window the sphere is turned off and shrunk to 0.1, so it no
            // longer registers hits.
            if (sphere)
            {
                sphere.isTrigger = false;
                sphere.enabled = false;
                sphere.radius = 0.1f;
            }
        }

    }
    #endregion
    #region Coroutine_FinalDestination
    /// <summary>
    /// Schedules one _FinalDestinationCorutn per projectile entry, each delayed by its frame c.i /
    /// frameRate / AnimationSpeed. Nothing runs for a null info, bProjectile false or an empty
    /// list.
    /// </summary>
    protected void _FinalDestination(SkillInfo info)
    {
        if (info == null || !info.bProjectile) return;
        if (info.lsProjectiles.Count == 0) return;
        for (int i = 0; i < info.lsProjectiles.Count; i++)
        {
            I1F1G2 c = info.lsProjectiles[i];
            I1F1G2A1 param = new I1F1G2A1();
            param.f = c.i / info.AnimClip.frameRate / info.AnimationSpeed;
            param.i = info.iTblId;
            param.g1 = c.g1;

            if (PlayMode.bIsWorldboss)
            {
                // World boss mode lands every projectile on the stage point named "FINAL_POS"
                // instead of each entry's g2.
                param.g2 = BossStageMgr.PTR._BossStagePos("FINAL_POS");
            }
            else
            {
                param.g2 = c.g2;
            }

            _SwitchCoroutine("_FinalDestinationCorutn", param);

            // Only the first entry also starts slow motion and the white screen, using the same
            // delay so they line up with the first impact.
            if(i == 0)
            {
                _SwitchCoroutine("_FinalDestinationCorutn2", param.f);
                _SwitchCoroutine("_WhiteScreen", param.f);
            }
            
        }

        if(TeamMgr.PTR.ISTRANSFORMER)
            TeamMgr.PTR.BeTransformer();


        // Sent whatever the game mode, so BossStageMgr.PTR and its UI connector must exist when
        // this skill is used.
        BossStageMgr.PTR._BossUiConnector.SendMessage("SmTransformerPointIsZero");

        if (IsMyWorldBoss())
            BossStageMgr.PTR.StagestandardCameraAni(BossStageMgr.PTR._gGCamera, "Dijini_Skill_Finaldestination", WrapMode.Once);
       
    }

    /// <summary>
    /// Two damage paths. When IsMyWorldBoss holds, the hit is applied straight through this actor's
    /// existing attack collider and forwarded to every playing team member. Otherwise the effect
    /// becomes an expanding BompCollider.
    /// </summary>
    protected IEnumerator _FinalDestinationCorutn(I1F1G2A1 p)
    {

        yield return new WaitForSeconds(p.f);

        GameObject g = EffectPool.Inst.Get(p.g1);
        if (!g) yield break;


        SkillInfo info = _mbSkillInfoTarget.GetSkill(p.i);
        if (info == null) yield break;

        SkillTbl tbl = SkillTblMgr.PTR.Find(info.iTblId);
        if (tbl == null) yield break;

        if (p.g2) Utils.CopyPosForward(g.transform, p.g2.transform);


        if (IsMyWorldBoss())
        {
            if (TeamMgr.PTR.ISTRANSFORMER)
                TeamMgr.PTR.BeTransformer();

            // ac ends up as _pAtkColliderR when it exists, otherwise _pAtkColliderL.
            AtkCollider ac = new AtkCollider();
            if(_pAtkColliderR)
                ac = _pAtkColliderR;
            else
                ac = _pAtkColliderL;
            ac.Atk(this, (AtkSkillType)tbl.iAtkSkillType, info, info.gHitEffect, info.acHitSound, info.fSoundVolume, true, true);

            List<Transform> _ls = TeamMgr.PTR.PlayingTeam();
            for (int i = 0; i < _ls.Count; i++)
            {
                // Each transform from PlayingTeam receives sendMgrOneKill with the collider that
                // just attacked, by name through SendMessage.
                _ls[i].SendMessage("sendMgrOneKill", ac);
            }

        }
        else
        {
            BompCollider bomb = g.GetComponent<BompCollider>();
            if (bomb == null) bomb = g.AddComponent<BompCollider>();

            bomb.goMine.layer = (int)_eAtkLayer;
            // Bomb grows to radius 40 at size speed 110; Init runs after these fields are set and
            // before _SetAtk.
            bomb._fMaxRadius = 40.0f;
            bomb._fSizeSpeed = 110.0f;
            bomb.bBomp = true;
            bomb.Init(this, null);
            _SetAtk(bomb, info, (AtkSkillType)tbl.iAtkSkillType, info.gHitEffect, info.acHitSound, info.fSoundVolume, true, false);

            Rigidbody R = g.GetComponent<Rigidbody>();
            if (!R) R = g.AddComponent<Rigidbody>();
            R.isKinematic = true;
            R.useGravity = false;
        }
    }

    // True while _FinalDestinationCorutn2 holds timeScale at 0.1; ActorUi.OnDisable puts it back to 1
    // when disabling or destroying the actor cuts the coroutine off.
    protected bool _bFinalDestinationSlow = false;

    /// <summary>
    /// WaitForSeconds counts scaled time, so at timeScale 0.1 the 0.3 s wait lasts about 3 real
    /// seconds before normal speed and camera return.
    /// </summary>
    protected IEnumerator _FinalDestinationCorutn2(float time)
    {
        yield return new WaitForSeconds(time);
        BossStageMgr.PTR.StageCameraAni(BossStageCameraAni.CAMERA_ANI_SHAKE_SS, WrapMode.Loop);
        Time.timeScale = 0.1f;  
        _bFinalDestinationSlow = true;
        yield return new WaitForSeconds(0.3f);
        BossStageMgr.PTR.StageCameraAniStop(BossStageMgr.PTR._gGCamera);
        Time.timeScale = 1f;
        _bFinalDestinationSlow = false;
    }

    /// <summary>
    /// Waits the same delay as the first projectile; outside world boss mode it only waits.
    /// </summary>
    protected IEnumerator _WhiteScreen(float time)
    {
        yield return new WaitForSeconds(time);

        if(PlayMode.bIsWorldboss)
            BossStageMgr.PTR._BossUiConnector.SendMessage("SmFinalDestinyEffect");    
    }

    #endregion
    #region Coroutine_MoveDirection
    /// <summary>
    /// Measures the angle between the attacker's forward and the direction to this actor. The
    /// attack name picks an angle window: the method returns false inside it and true outside. For
    /// Attack02 (45..225), an angle of 100 returns false and 300 returns true.
    /// </summary>
    public bool dijiniRollDiretion(Transform attacker, string attackName)
    {
        bool b = false;

        float triangularangle = Utils.ContAngle(attacker.forward, this.transform.position - attacker.position);
        float attackright = 0.0f;
        float attackleft = 0.0f;
        Vector3 _attackVector = Vector3.zero;
        // If no name matches, both bounds stay 0, so only an angle of exactly 0 returns false.
        if (attackName.ToString().Contains("Attack01"))
        {
            attackright = 90.0f;
            attackleft = 270.0f;
        _attackVector = (Vector3.forward + Vector3.right * Mathf.Tan(0.017453294f)).normalized;
        }
        else if (attackName.ToString().Contains("Attack02"))
        {
            attackright = 45.0f;
            attackleft = 225.0f;
            _attackVector = (Vector3.forward + Vector3.right * Mathf.Tan(5.4977875f)).normalized;
        }
        else if (attackName.ToString().Contains("Attack03"))
        {
            attackright = 135.0f;
            attackleft = 315.0f;
        _attackVector = (Vector3.forward + Vector3.right * Mathf.Tan(0.7853982f)).normalized;
        }

        if (triangularangle >= attackright && triangularangle <= attackleft)
        {
            b = false;
        }
        else
        {
            b = true;
        }
        // The actor is turned to face against the chosen vector whatever the result.
        this.transform.forward = -_attackVector;

        return b;
    }
    #endregion

    #region Coroutine_ShieldSkill
    /// <summary>
    /// Ignored while a shield is already up, so only one shield coroutine can run per actor via
    /// this path.
    /// </summary>
    public void ShileldSkill(SkillInfo info)
    {
        if( info == null )		return;
        if( OnShieldSkill )		return;

        StartCoroutine( "CorShileldSkill", info );
    }

    /// <summary>
    /// Plays the start animation and effects, sets the flag, and after 0.8 s switches to the loop
    /// set. The loop holds until a random duration from Utils.Random(8, 10) elapses or
    /// OnShieldSkill is cleared elsewhere, then the end set plays.
    /// </summary>
    private IEnumerator CorShileldSkill(SkillInfo info)
    {
        _AniSettingEffectrSound( info, AniSetExSound.TYPE_ANI_START, false );
        OnShieldSkill = true;
        yield return new WaitForSeconds( 0.8f );

        _AniSettingEffectrSound( info, AniSetExSound.TYPE_ANI_LOOP, true );
        int rand = Utils.Random( 8, 10 );
        Dbg.Warning( 4, string.Format( "눈사람 지속 시간 {0}", rand ) );

        float time = 0f;
        // Time.deltaTime is scaled time, so slow motion stretches the shield. Clearing
        // OnShieldSkill from outside ends it early but still plays the end effects.
        while( OnShieldSkill )
        {
            time += Time.deltaTime;
            if( rand <= time )		break;
            yield return null;
        }

        EffectPoolReturn( info, "GeneralPosition/Point_Bottom", AniSetExSound.TYPE_ANI_LOOP );
        _AniSettingEffectrSound( info, AniSetExSound.TYPE_ANI_END, true );
        OnShieldSkill = false;
    }

    public void SupportShieldSkill(SkillInfo info)
    {
        if( info == null )		return;
        if( OnShieldSkill )		return;

        StartCoroutine( "CorSupportShieldSkill", info );
    }

    /// <summary>
    /// Same flow as CorShileldSkill, but effects and sounds come from SkillInfo fields and the
    /// duration from nRandomMinTime..nRandomMaxTime. The 0.8 s start wait happens only when a start
    /// effect exists.
    /// </summary>
    private IEnumerator CorSupportShieldSkill(SkillInfo info)
    {
        OnShieldSkill = true;

        if( info.gStartShieldEffect != null )
        {
            PlaySkillEffect( info.gStartShieldEffect, info.gSupportShieldPos, false, 0f );
            PlaySkillSound( info.aStartShieldSound );
            yield return new WaitForSeconds( 0.8f );
        }

        int rand = Utils.Random( info.nRandomMinTime, info.nRandomMaxTime );
        if( info.gLoopShieldEffect != null )
        {
            // The random duration is also handed to UpdateHeightEffect as its end time when
            // bHeightEffect is set.
            PlaySkillEffect( info.gLoopShieldEffect, info.gSupportShieldPos, info.bHeightEffect, rand );
            PlaySkillSound( info.aLoopShieldSound );
        }

        float time = 0f;
        while( OnShieldSkill )
        {
            time += Time.deltaTime;
            if( rand <= time )		break;
            yield return null;
        }

        EffectReturn( "GeneralPosition/Point_Bottom", info.gLoopShieldEffect );

        if( info.gEndShieldEffect != null )
        {
            PlaySkillEffect( info.gEndShieldEffect, info.gSupportShieldPos, info.bHeightEffect, 0f );
            PlaySkillSound( info.aEndShieldSound );
        }

        OnShieldSkill = false;
    }

    /// <summary>
    /// Takes a pooled copy, gives it a SelfDestructFx with _fTime 0, parents it under pos when
    /// given, and optionally adds height tracking bound to this actor.
    /// </summary>
    private void PlaySkillEffect(GameObject effect, GameObject pos, bool height = false, float endTime = 0)
    {
        GameObject g = EffectPool.Inst.Get( effect );
        if( g == null )			return;

        SelfDestructFx self = g.GetComponent< SelfDestructFx >();
        if( !self )				self = g.AddComponent< SelfDestructFx >();
        self._fTime = 0f;
        self.Init();

        if( pos )				Utils.Attach( g.transform, pos.transform );

        if( height )
        {
            UpdateHeightEffect he = g.GetComponent< UpdateHeightEffect >();
            if( he == null )		he = g.AddComponent< UpdateHeightEffect >();
            he.Init( this, endTime );
        }
    }

    private void PlaySkillSound(AudioClip sound)
    {
        if( sound == null )		return;

        // Plays on this actor's GameObject as an EFFECT sound at volume 1.
        SoundMgr.PTR.Play( goMine, SoundType.EFFECT, sound, false, 1f );
    }

    /// <summary>
    /// Finds the attached instance under the named anchor by the prefab's name, so it only returns
    /// an instance whose name equals effect.name. If the anchor or child is not found, nothing is
    /// returned.
    /// </summary>
    private void EffectReturn(string name, GameObject effect)
    {
        if( effect == null )		return;

        Transform parent = tfMine.FindChild( name );
        if( parent == null )		return;

        Transform child = parent.FindChild( effect.name );
        if( child == null )		return;

        EffectPool.Inst.Return( child.gameObject );
    }
    #endregion

    #region Coroutine_TransformerTarget
    /// <summary>
    /// Skipped for world boss and PVP modes. Non-monster actors search for the nearest enemy within
    /// 50; when none is found the previous _tTarget is kept, and with no target at all nothing
    /// starts.
    /// </summary>
    public void TransformerTarget(SkillInfo info)
    {
        if( info == null )								return;
        if( !info.bTargetTransform )					return;
        if( PlayMode.eGameMode == GameMode.WORLDBOSS )	return;
        if( PlayMode.eGameMode == GameMode.PVP )		return;

        Transform target = null;
        if( _eActorType != ActorType.MON )
            MonMgr.PTR.EnemysDist( ref target, tfMine.position, null, 50f, AttackTarget.ATTACK_NEAR );

        if( target != null )		_tTarget = target;
        if( _tTarget == null )		return;

        StartCoroutine( "CorTransformerTarget", info );
    }

    private IEnumerator CorTransformerTarget(SkillInfo info)
    {
        SkillTbl tbl = SkillTblMgr.PTR.Find( info.iTblId );
        if( tbl == null )			yield break;
        if( _tTarget == null )		yield break;

        // Compares squared values to avoid a square root: fShotHitRange 10 allows sqrMagnitude up
        // to 100, so a target 12 away (144) aborts.
        float dist = ( transform.position - _tTarget.position ).sqrMagnitude;
        if( tbl.fShotHitRange * tbl.fShotHitRange < dist )	yield break;

        float time = info.nTransformFrame / info.AnimClip.frameRate / info.AnimationSpeed;
        yield return new WaitForSeconds( time );

        if( info.gTransformStartEffect != null )
        {
            GameObject gStartEffect = EffectPool.Inst.Get( info.gTransformStartEffect );
            if( gStartEffect != null )
            {
                SelfDestructFx self = gStartEffect.GetComponent< SelfDestructFx >();
                if( !self )				self = gStartEffect.AddComponent< SelfDestructFx >();
                if( self._fTime <= 0f )	self._fTime = 0f;
                self.Init();

                // The start effect is parented to the target and faces the same way.
                Utils.Attach( gStartEffect.transform, _tTarget );
                gStartEffect.transform.forward = _tTarget.forward;
            }
        }

        yield return new WaitForSeconds( 0.8f );
        // Re-checked after the wait because the target may have been destroyed meanwhile.
        if( _tTarget == null )		yield break;

        _tTarget.SendMessage( "SendmgrTransformStart", info );
        // Only holds the coroutine for iTime seconds; nothing follows it.
        yield return new WaitForSeconds( tbl.iTime );
    }
    #endregion

    #region Coroutine_Summons
    public void SummonsMonster(SkillInfo info)
    {
        if( !info.bSummons )		return;

        StartCoroutine( "CorSummonMon", info );
    }

    /// <summary>
    /// After the summon frame delay it summons just the first entry that is non-null and has an
    /// EnemyTbl row, 5 units ahead. The entry is removed from the shared info.lsSummons, so each
    /// cast consumes one entry; the immediate break keeps the removal from disturbing the loop.
    /// </summary>
    private IEnumerator CorSummonMon(SkillInfo info)
    {
        SkillTbl tbl = SkillTblMgr.PTR.Find( info.iTblId );
        if( tbl == null )			yield break;

        float time = info.fSummonsFrame / info.AnimClip.frameRate / info.AnimationSpeed;
        yield return new WaitForSeconds( time );

        int count = info.lsSummons.Count;
        for( int i = 0; i < count; ++i )
        {
            cSummonsMon mon = info.lsSummons[ i ];
            if( mon == null )			continue;

            EnemyTbl enemyTbl = EnemyTblMgr.PTR.Find( mon.nTblId );
            if( enemyTbl == null )		continue;

            Vector3 pos = transform.position + transform.forward * 5f;
            MonMgr.PTR.SummonMonShow( mon.nTblId, pos );
            info.lsSummons.Remove( mon );
            break;
        }
    }
    #endregion

    #region Coroutine_TripleShot
    /// <summary>
    /// Schedules one _TripleShotCorutn per projectile. The loop index goes into i1 and later picks
    /// shot or bomb behaviour.
    /// </summary>
    protected void _TripleShot(SkillInfo info)
    {
        if( info == null )			return;
        if( !info.bProjectile )		return;

        for( int i = 0; i < info.lsProjectiles.Count; i++ )
        {
            I1F1G2 c = info.lsProjectiles[ i ];
            float delay = c.i / info.AnimClip.frameRate / info.AnimationSpeed;

            I3F2G3A1 param = new I3F2G3A1();
            param.i1 = i;
            param.i2 = info.iTblId;
            param.i3 = 40;
            param.f1 = delay;
            param.f2 = c.f;
            param.g1 = c.g1;
            param.g2 = c.g2;
            param.g3 = info.gHitEffect;
            param.a = info.acHitSound;
            _SwitchCoroutine( "_TripleShotCorutn", param );
        }
    }
    /// <summary>
    /// Empty overridable hook; this class does not call it.
    /// </summary>
    protected virtual void		_TripleShot(ShotCollider p, SkillInfo info, GameObject fx, AudioClip ac, float volume )
    {   }
    /// <summary>
    /// Indices 0 and 1 become straight shots with a 2-radius trigger. Index 2 and up become a
    /// RangeBompCollider aimed at a ground point, so three projectiles give two shots and one bomb.
    /// </summary>
    protected IEnumerator _TripleShotCorutn(I3F2G3A1 p)
    {
        yield return new WaitForSeconds( p.f1 );

        GameObject g = EffectPool.Inst.Get( p.g1 );
        if( !g )					yield break;

        SkillTbl tbl = SkillTblMgr.PTR.Find( p.i2 );
        if( tbl == null )			yield break;

        SkillInfo info = _mbSkillInfoTarget.GetSkill( p.i2 );
        if( info == null )			yield break;

        // When both direction flags are set, the effect's layers are switched from SkillDirection
        // to Default throughout its hierarchy.
        if( info.bSkillDirection && info.bSkillDirectionPercent )
            ChangeLayersRecursively( g.transform, LayerType.SkillDirection, LayerType.Default );

        Rigidbody R = g.GetComponent< Rigidbody >();
        if( !R )					R = g.AddComponent< Rigidbody >();

        R.isKinematic = true;
        R.useGravity = false;

        if( p.g2 )					Utils.CopyPosForward( g.transform, p.g2.transform );

        SphereCollider sphere = g.GetComponent< SphereCollider >();
        if( sphere == null )		sphere = g.AddComponent< SphereCollider >();
        sphere.isTrigger = true;

        if( p.i1 < 2 )
        {
            ShotCollider sc = g.GetComponent< ShotCollider >();
            if( sc == null )		sc = g.AddComponent< ShotCollider >();
            _Shot( sc, info, p.g3, p.a, p.f2 );
            sphere.radius = 2f;
        }
        else
        {
            RangeBompCollider bomb = g.GetComponent< RangeBompCollider >();
            if( !bomb )				bomb = g.AddComponent< RangeBompCollider >();

            bomb.goMine.layer = (int)_eAtkLayer;
            // Computed from the effect's current position, already moved to p.g2 when that exists,
            // then flattened to y = 0 as the bomb's target.
            Vector3 pos = bomb.transform.position + transform.forward * 10f;
            pos.Set( pos.x, 0f, pos.z );

            if( p.g2 != null )
                Utils.CopyPosForward( g.transform, p.g2.transform );
            else
                Utils.CopyPosForward( g.transform, transform );

            bomb.Init( this, pos, Vector3.zero );
            _SetAtk( bomb, info, (AtkSkillType)tbl.iAtkSkillType, info.gHitEffect, info.acHitSound, info.fSoundVolume, false, false );
        }
    }
    #endregion
    #endregion

    #region MonoFunction
    /// <summary>
    /// Replaces SkillContext with a fresh one on every Init, after _FindSkill has located the skill
    /// component.
    /// </summary>
    public override void Init()
    {
        base.Init();
        _FindSkill();
        SkillContext = new SkillContext();

    }

    /// <summary>
    /// Caches the top, bottom and centre anchors under GeneralPosition, clears interval settings
    /// and zeroes movement.
    /// </summary>
    protected override void _Awake()
    {
        base._Awake();

        // 몸통위치
        _tfTopPosition			= tfMine.FindChild( "GeneralPosition/Point_Top" );

        // 버프위치
        _tfBuffPosition			= tfMine.FindChild( "GeneralPosition/Point_Bottom" );

        // 센터위치
        _tfCenterPosition		= tfMine.FindChild( "GeneralPosition/Point_Center" );

        IntervalSetting.AllClear();
        moveDirection			= Vector3.zero;
    }

    protected override void _Update()
    {
        base._Update();

        // Counts the ice-stop timer down in scaled time and clamps it at 0, where the check stops
        // it.
        if( bIceAniStop == true && fMinIceAniStopTime != 0 )
        {
            fMinIceAniStopTime -= Time.deltaTime;
            if( fMinIceAniStopTime < 0.0f )
                fMinIceAniStopTime = 0.0f;
        }

        // Counts down in real time, so it still advances while timeScale is lowered. It relies on
        // fSkillDirectionlastTime holding the previous tick; 0.5 s left with 0.1 s frames restores
        // timeScale 1 after five frames.
        if( fTransSkillDirection != 0 )
        {
            float ll = Time.realtimeSinceStartup - fSkillDirectionlastTime;
            fTransSkillDirection -= ll;
            if( fTransSkillDirection < 0.0f )
            {      
              Time.timeScale = 1.0f;
              fTransSkillDirection = 0.0f;
            }
            fSkillDirectionlastTime = Time.realtimeSinceStartup;
        }
    }
    #endregion
    #region Coroutine_AutoAttack
    /// <summary>
    /// StopCoroutine with the string stops coroutines that were started with the same string name.
    /// </summary>
    public void SmSetComboPressState(bool isComboPress)
    {
        _bIsAtkPressed		= isComboPress;
        if (_bIsAtkPressed)
        {
            StartCoroutine("AutoAttackLoop");
        }
        else
        {
            StopCoroutine("AutoAttackLoop");
        }
    }
    #endregion
    public void SmInitValues()
    {
        bDirectionSkillMove		= false;
        _bStateIsApproachRun	= false;
        _bIsAtkPressed			= false;
    }

    /// <summary>
    /// A true result clears the pending base skill id.
    /// </summary>
    public void callback(bool result)
    {
        if (result) _iBaseSkillId = 0;
    }

    public virtual void SmRandomSkill()
    {
        if (_mbSkillInfoTarget)
            _iBaseSkillId = _mbSkillInfoTarget.RandomSkill();
    }
    /// <summary>
    /// Looks for a child named "Skill"; if absent, _gSkill and _mbSkillInfoTarget keep their
    /// previous values. The coroutines above read skills through _mbSkillInfoTarget, so they depend
    /// on it being found here.
    /// </summary>
    protected virtual void _FindSkill()
    {
        Transform tf	= tfMine.Find("Skill");
        if( !tf )		return;
        _gSkill			= tf.gameObject;
        _mbSkillInfoTarget= _gSkill.GetComponent< SkillInfoTarget >();
        if (_mbSkillInfoTarget)
        {
            _mbSkillInfoTarget.Init(_CbUpdateCooltime);
        }
    }


    #region InvokeSkill
    /// <summary>
    /// Rejected while frozen, dashing, dead, down, standing up or stunned. The requested id is
    /// stored as origin and the table's ibase_id as base; camera direction starts only when
    /// _InvokeSkill2 succeeds.
    /// </summary>
    public void SmInvokeSkill(int skillId)
    {
        if( bIceAniStop == true )											return;
        if( bDashMoveResult == true )										return;
        if( _eState == StateType.DEATH || _eState == StateType.DOWN || _eState == StateType.STANDUP || _eState == StateType.STUN)	return;
		
        SkillTbl	a = SkillTblMgr.PTR.Find( skillId );
        if (a == null)	return;
        _iOriginSkillId			= skillId;
        _iBaseSkillId			= a.ibase_id;
        _bCancleApproachRun		= true;
		
        if( _eActorType == ActorType.HERO )		SendMessage( "SmMoveFrame", false );
		
        bool result				= _InvokeSkill2( skillId );
        if (result == true)
            StartCameraSkillDirection( skillId );
    }
	
    public void SmInvokeSkill3(int skillId)
    {

        if( bIceAniStop == true )											return;
        if( _eState == StateType.DEATH || _eState == StateType.DOWN || _eState == StateType.STANDUP || _eState == StateType.STUN || _eState == StateType.APPEAR)	return;

        // Random.Range with ints excludes the upper bound, so 0..2 maps 10030 to one of 10030,
        // 10031 or 10032.
        if (skillId == 10030)
        {
            int a = UnityEngine.Random.Range(0, 3);
            switch (a)
            {
                case 0:
                    skillId = 10030;
                    break;
                case 1:
                    skillId = 10031;
                    break;
                case 2:
                    skillId = 10032;
                    break;
                default:
                    skillId = 10032;
                    break;
            }
        }
        _iBaseSkillId = skillId;		
        SkillInfo info			= _mbSkillInfoTarget.GetSkill( _iBaseSkillId );
        if( info == null )											return;

        // Finds a target within 20; the target decides below whether an approach run happens
        // first.
        _tTarget = TeamMgr.PTR.FindTarget((ActorAi)this, 20f);

        //타겟을 찾음
        if (info.bApproachAttackRange && !MoveDirectionResult && _tTarget)
        {           
            StartCoroutine(ApproachAtackRange(_iBaseSkillId, info));
            return;
        }

        if (DashMove(info, _iBaseSkillId))
        {
            return;
        }
          

        if (Teleport(info))
        {
            return;
        }


        // Skips when a skill activation is already running and it is not a combo.
        if (SkillContext.HasSkillActivation == true && SkillContext.bCombo == false)
            return;


        _InvokeSkill2(_iBaseSkillId);
    }
    #endregion
}
