/*
 * Once SmStartCountTime starts the coroutine by name, checks every half second and returns its
 * object to EffectPool when its particles stop, so the return can lag by up to 0.5 s.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(ParticleSystem))]
public class SelfReturnAtShuriken : BaseBehaviour
{
    void SmStartCountTime()
    {
        StartCoroutine("CheckIfAlive");
    }

    IEnumerator CheckIfAlive()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.5f);
            if (!particleSystem.isPlaying)
            {
                EffectPool.Inst.Return(this.obj);
                break;
            }
        }
    }
}
