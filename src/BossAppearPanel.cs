/*
 * Plays the panel's child animation once when shown, then after the clip's length runs the stored
 * callback and hides the panel.
 */
using UnityEngine;
using System.Collections;

public class BossAppearPanel : BaseBehaviour
{
    private Animation _mAnimation;
    private System.Action mFinished;

    protected override void onCreate()
    {
        base.onCreate();
        _mAnimation = GetComponentInChildren<Animation>();
    }

    public void show(System.Action cb)
    {
        mFinished = cb;

        obj.SetActive(true);

        _mAnimation.Play();
        
        var length = _mAnimation.clip.length;

        StartCoroutine(_FinishCoroutine(length));
    }

    private IEnumerator _FinishCoroutine(float length)
    {
        yield return new WaitForSeconds(length);

        // The callback runs before the panel is deactivated.
        if (mFinished != null)
            mFinished();

        obj.SetActive(false);
	}
}
