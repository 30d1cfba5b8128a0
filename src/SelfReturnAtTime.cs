/*
 * After SmStartCountTime, waits time seconds and then returns its object to EffectPool. While
 * bMove is set, Update also moves the object forward at fSpeed units per second, e.g. 0.25 units
 * in a 0.05 s frame at the default 5.
 */
using UnityEngine;
using System.Collections;

public class SelfReturnAtTime : BaseBehaviour
{
    public float time;
    public bool bMove = false;
    public float fSpeed = 5f;

    // Update is called once per frame
    void Update()
    {
        if (bMove)
        {
            Move();
        }
    }

    public void SmStartCountTime()
    {
        StartCoroutine(_CoCountTime());
    }

    IEnumerator _CoCountTime()
    {

        yield return new WaitForSeconds(time);
        bMove = false;
        EffectPool.Inst.Return(this.obj);
    }

    protected virtual void Move()
    {
        float fTemp = fSpeed * Time.deltaTime;
        transform.position += transform.forward * fTemp;
    }
}
