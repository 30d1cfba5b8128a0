/*
 * Drives the world boss HP bar: a main slider that jumps to the new HP ratio on each hit, and an
 * effect slider that trails it. SetDamage subtracts damage from the shared BossStageMgr HP and
 * records it as boss damage. On the first hit while the UI is shown, it starts the trailing
 * coroutine. At zero HP it notifies BossStageMgr once and then ignores further damage.
 */
using UnityEngine;
using System.Collections;

public class WorldBossHpGauge : MonoBehaviour
{
    private int _iBossMaxHp;
    private int _iBossHp;
    private UILabel _lbHp;
    private UISlider _slHp;
    private UISlider _slHpEffect;
    private bool _bIsActiveCoroutine = false;
    private bool _bGetOk = false;
    private bool _bIsDie = false;
    private float _fDecreaseSpeed = 0.001f;

    void Awake()
    {
        _lbHp = Utils.GetGameObject(gameObject, "lbHp").GetComponent<UILabel>();
        _slHp = Utils.GetGameObject(gameObject, "HpSlider").GetComponent<UISlider>();
        _slHpEffect = Utils.GetGameObject(gameObject, "HpEffectSlider").GetComponent<UISlider>();
        _iBossMaxHp = BossStageMgr.iHpMax;
        _iBossHp = BossStageMgr.iHpNow;

        // Both sliders start at the current ratio, e.g. 750 of 1000 HP gives 0.75.
        _slHp.value = (float)_iBossHp / (float)_iBossMaxHp;
        _slHpEffect.value = (float)_iBossHp / (float)_iBossMaxHp;
    }

    public void SetDamage(int dam, int MaxHp, bool isActiveUI)
    {
		// Hits while the gauge is hidden are dropped entirely: they are neither subtracted from
		// BossStageMgr HP nor counted as damage.
		if (!gameObject.activeSelf)
		{
			return;
		}
		
        if (_bIsDie)
            return;

        BossStageMgr.iHpNow -= dam;
        BossStageMgr.PTR.SetBossDamagePoint(dam);
        _iBossHp = BossStageMgr.iHpNow;

        _slHp.value = (float)_iBossHp / (float)_iBossMaxHp;

        if (isActiveUI && !_bIsActiveCoroutine)
        {
            _bIsActiveCoroutine = true;
            StartCoroutine(DecreaseHpEffect());
        }

        if (_iBossHp <= 0)
        {
            BossStageMgr.PTR.BossHpIsZero();
            _bIsDie = true;
        }
    }

    void OnEnable()
    {
        // Hiding the gauge stops the trailing coroutine; it resumes when the gauge shows again.
        if (_bIsActiveCoroutine)
            StartCoroutine(DecreaseHpEffect());
    }

    void InitBossHp(int MaxHp)
    {
        if (_bGetOk)
            return;

        _iBossMaxHp = BossStageMgr.iHpNow;
        _iBossHp = _iBossMaxHp;
        _bGetOk = true;
    }

    void SetGuageValue()
    {
        if (_iBossHp <= 0)
            _iBossHp = 0;

        // Negative HP is shown as 0, e.g. -40 of 1000 displays 0/1000.
        _lbHp.text = string.Format("{0:0}/{1:0}", _iBossHp, _iBossMaxHp);
    }

    IEnumerator DecreaseHpEffect()
    {
        while (true)
        {
            // time restarts at zero each frame, so the lerp factor is the last frame's unscaled
            // duration. At 60 fps, about 0.017 of the remaining gap is closed per frame.
            float time = 0f;
            time += Time.unscaledDeltaTime;
            if (time >= _fDecreaseSpeed)
            {
                _slHpEffect.value = Mathf.Lerp(_slHpEffect.value, _slHp.value, time);
            }
			
			if (!gameObject.activeSelf)
			{
				yield break;	
			}

            yield return null;
        }
    }

}
