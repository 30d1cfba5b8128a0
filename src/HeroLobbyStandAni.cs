/*
 * Runs a lobby character's idle cycle. On start it finds the model, the effect anchor, the state
 * component and the Animation, then switches back and forth between a looping STAND state and a
 * one-shot STANDIDLE state. StandIdleCoroutine waits for a loop boundary and cross-fades into
 * STANDIDLE. It passes that clip's length to StandCoroutine, which goes back to STAND and
 * schedules the next idle after a random delay. OutGameSetState is the shared switch: it clears
 * the old state's effects, plays the new clip and schedules its effects and sounds. eState and
 * nowAniName are shared by these coroutines.
 */
using UnityEngine;
using System.Collections;

public class HeroLobbyStandAni : CAnimation
{

    private GameObject gModel;                              // 모델 게임 오브젝트
    private Transform tModel;
    private Transform tGeneralPos;

    private StateTarget mbState;                            // 상태 스크립트

    /// <summary>
    /// Starts as STAND, so a STAND request is ignored by OutGameSetState until some other state has
    /// been set.
    /// </summary>
    private StateType eState = StateType.STAND;

    private string nowAniName;

    // Use this for initialization
    void Start()
    {
        FindModel();
        FindGeneralPos();
        FindState();

        FindAni();

        // Seeds nowAniName from the default clip so the first idle wait has a clip to check before
        // any state is set.
        if (_Ani.clip)
        {
            nowAniName = _Ani.clip.name;
        }

        // The first idle starts after 1 second; stateStart starts the same cycle with a 5 second
        // delay.
        StartCoroutine(StandIdleCoroutine(1));

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void FindModel()
    {
        Transform tFind = tfMine.Find("Model");
        if (!tFind)
        {
            return;
        }
        tModel = tFind;
        gModel = tFind.gameObject;
    }

    protected void FindGeneralPos()
    {
        Transform tFind = tfMine.Find("GeneralPosition");
        if (!tFind)
        {
            return;
        }
        tGeneralPos = tFind;
    }

    private void FindState()
    {
        Transform tFind = transform.Find("State");
        if (!tFind)
        {
            return;
        }
        mbState = tFind.GetComponent<StateTarget>();
    }

    private void FindAni()
    {
        _Ani = animation;
        if (!_Ani)
        {
            _Ani = gameObject.GetComponentInChildren<Animation>() as Animation;
        }
    }

    protected void stateStart()
    {
        StartCoroutine(StandIdleCoroutine(5));
    }

    /// <summary>
    /// 게임내 상태 설정 함수
    /// </summary>
    /// <param name="st"></param>
    /// <param name="w"></param>
    /// <param name="f"></param>
    protected float OutGameSetState(StateType st, WrapMode w, float f = 0f)
    {
        // Returns the played clip's length in seconds, or 0 when nothing plays: no state
        // component, same state, no info or no clip. The caller uses the result as a wait time.
        if (!(bool)mbState)
        {
            return 0.0f;
        }

        if (eState == st)
        {
            return 0.0f;
        }

        // Effects are cleared before eState changes, because stateEffectReset looks them up by the
        // outgoing state type.
        stateEffectReset(eState);
        eState = st;

        AnimationClip ani = null;
        StateInfo statevar = mbState.GetStateInfo(st);
        // eState already equals st here, so only a missing STAND entry falls back to the IDLE
        // info.
        if (statevar == null && eState == StateType.STAND)
        {
            statevar = mbState.GetStateInfo(StateType.IDLE);
        }
        if (statevar == null)
        {
            return 0.0f;
        }
        ani = statevar.Ani;
        if (!ani)
        {
            return 0.0f;
        }

        // A positive f cross-fades over f seconds; otherwise the clip plays directly.
        if (f > 0f)
        {
            _CrossFade(ani, w, f);
        }
        else
        {
            _PlayAni(ani, w);
        }

        nowAniName = ani.name;
        for (int i = 0; i < statevar.lsFx.Count; i++)
        {
            StateEffect fx = statevar.lsFx[i];
            // Effects whose prefab is not tagged StateEffect are skipped. Entries with no prefab
            // are still scheduled, so their sound can play.
            if (fx.gFx != null)
            {
                if (fx.gFx.tag != "StateEffect")
                {
                    continue;
                }
            }

            // Converts the effect's frame into a delay in seconds, scaled by animation speed; for
            // example, frame 30 at 30 fps and speed 2 gives 0.5 s.
            float t = fx.iFrame / statevar.Ani.frameRate / (float)statevar.fAnimSpd;
            // Started by name, which takes a single argument, so all effect fields are packed into
            // one object.
            StartCoroutine("_StateEffectCoroutine", new B1F3G1T1A1
            {
                b = fx.isAttach
               ,
                f1 = t
               ,
                f2 = fx.fVolume
               ,
                f3 = statevar.fAnimSpd
               ,
                g = fx.gFx
               ,
                t = fx.tPos
               ,
                a = fx.ac
            });
        }

        if (statevar.acSound)
        {
            SoundMgr.PTR.Play(goMine, SoundType.EFFECT, statevar.acSound, false, statevar.fSoundVolume);
        }

        return ani.length;    // 몸체의 길이 반환.        
    }

    public IEnumerator StandCoroutine(float time)
    {
        yield return new WaitForSeconds(time);

        OutGameSetState(StateType.STAND, WrapMode.Loop);

        // The next idle comes after a random interval from Utils.Random(2, 8) seconds.
        int interval = Utils.Random(2,8);
        StartCoroutine(StandIdleCoroutine(interval));
    }

    public IEnumerator StandIdleCoroutine(float time)
    {
        yield return new WaitForSeconds(time);

        // If the current clip is playing, waits frame by frame until its time lands on frame 0 of
        // a loop. For a 60-frame clip at 30 fps, time 2.0 s gives frame 60, and 60 % 60 = 0
        // breaks. The frame rate comes from the default clip.
        if (_Ani.IsPlaying(nowAniName))
        {
            for (;;)
            {
                yield return null;

                int nowFrame = (int)(_Ani[nowAniName].time*_Ani.clip.frameRate);
                int endFrame = (int)(_Ani[nowAniName].length * _Ani.clip.frameRate);

                int realFrame = nowFrame % endFrame;

                if (realFrame == 0)
                {
                    break;
                }
            }
        }

        // The 0.5 s cross-fade returns the clip length, or 0 if nothing played, and that value is
        // StandCoroutine's delay.
        float standIdle = OutGameSetState(StateType.STANDIDLE, WrapMode.Once, 0.5f);

        StartCoroutine(StandCoroutine(standIdle));
    }

    protected IEnumerator _StateEffectCoroutine(B1F3G1T1A1 p)
    {
        yield return new WaitForSeconds(p.f1);
        GameObject g = EffectPool.Inst.Get(p.g);

        if (g)
        {
            g.SetActive(true);
            g.transform.localScale = Vector3.one * 1.5f;
            // With an anchor, the effect is attached to it if b is set, otherwise only moved to
            // its position. With no anchor, it copies this object's position and forward.
            if ((bool)p.t)
            {
                if (p.b == true)
                {
                    Utils.Attach(g.transform, p.t);
                }
                else
                {
                    g.transform.position = p.t.position;
                }
            }
            else
            {
                Utils.CopyPosForward(g.transform, transform);
            }

            SelfReturnAtEffectFinished effect = g.GetComponent<SelfReturnAtEffectFinished>();
            SelfReturnAtShuriken shuriken = g.GetComponent<SelfReturnAtShuriken>();
            SelfReturnAtTime time = g.GetComponent<SelfReturnAtTime>();
            bool check = false;
            if (effect)
            {
                check = true;
            }
            if (shuriken)
            {
                check = true;
            }
            if (time)
            {
                check = true;
            }

            // The countdown message is sent only when one of the three self-return components is
            // present.
            if(check)
                g.SendMessage("SmStartCountTime");
        }
        // Plays on the effect object when one was spawned; otherwise it plays on goMine.
        if (p.a)
        {
            if (g)
            {
                SoundMgr.PTR.Play(g, SoundType.EFFECT, p.a, false, p.f2);
            }
            else
            {
                SoundMgr.PTR.Play(goMine, SoundType.EFFECT, p.a, false, p.f2);
            }
        }
    }

    protected void stateEffectReset(StateType type)
    {
        // Called only from OutGameSetState, after that method has checked mbState.
        StateInfo statevar = mbState.GetStateInfo(type);
        //ex. stand만 쓰고 다른 idle이나 attack이 없으면 널이 뜸. null 예외처리
        if (statevar == null)
        {
            return;
        }

        if (statevar.lsFx.Count == 0)
        {
            return;
        }

        if (tModel == null)
        {
            return;
        }

        if (tGeneralPos == null)
        {
            return;
        }

        bool find = false;

        for (int i = 0; i < statevar.lsFx.Count; i++)
        {
            StateEffect fx = statevar.lsFx[i];

            if (fx.gFx)
            {
                // Looks under each direct child of GeneralPosition for an object with the effect
                // prefab's name.
                for (int j = 0, count = tGeneralPos.childCount; j < count; j++)
                {
                    Transform tObj = tGeneralPos.GetChild(j).Find(fx.gFx.name);
                    if (tObj)
                    {
                        find = true;
                        EffectPool.Inst.Return(tObj.gameObject);
                    }
                }
            }

            if (fx.ac)
            {
                // Sounds are stopped by clip name.
                SoundMgr.PTR.Stop(fx.ac.name);
            }
        }

        // Runs only when no effect was found by name. Every active transform under the model
        // tagged StateEffect, the model itself included, goes back to the pool.
        if (!find)
        {
            Transform[] arr = tModel.GetComponentsInChildren<Transform>();
            foreach (var tTarget in arr)
            {
                if (tTarget == null)
                {
                    continue;
                }

                if (!tTarget.gameObject.activeSelf)
                {
                    continue;
                }

                if (tTarget.tag == "StateEffect")
                {
                    EffectPool.Inst.Return(tTarget.gameObject);
                }
            }
        }


    }
}
