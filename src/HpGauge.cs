/*
 * Drives a health bar made of two sliders: a main slider that jumps straight to the new value, and
 * a second slider that trails it down through a coroutine. It also drives an inverted boss skill
 * gauge. The sliders are found by child name on first use.
 */
using UnityEngine;
using System.Collections;

public class HpGauge : MonoBehaviour {
    private UISlider _slHp;
    private UISlider _slSubHp;
    private UISlider _slBossSkillCoolTimeGuage;

    // 체력 바 속도
    public float _fSpeed = 1.0f;

    private float _fDamageRate = 0.0f;
    private float _fHpBalanceRate = 1.0f;

    private bool _bIsActiveCoroutine = false;

    /// <summary>
    /// Disabling the object stops the trailing coroutine, so the flag is cleared to let the next
    /// SetHpSlider start a new one.
    /// </summary>
    void OnDisable() {
        StopAllCoroutines();
        _bIsActiveCoroutine = false;
    }

    void LoadObject() {
        _slHp = Utils.GetGameObject(this.gameObject, "HpSlider").GetComponent<UISlider>();
        _slSubHp = Utils.GetGameObject(this.gameObject, "SubHpSlider").GetComponent<UISlider>();
        _slBossSkillCoolTimeGuage = Utils.GetGameObject(this.gameObject, "SkillSlider").GetComponent<UISlider>();
    }

    public void SetBossSkillCoolTimeGuage(float ratio)
    {
        if (_slBossSkillCoolTimeGuage == null)
        {
            LoadObject();
        }
        // The gauge fills as the ratio falls: a ratio of 0.25 shows 0.75.
        _slBossSkillCoolTimeGuage.value = 1.0f - ratio;
    }

    public void SetHpSlider(float ratio){
        // Unity cannot start a coroutine on an inactive object, so updates are ignored while it is
        // hidden.
        if (!this.gameObject.activeSelf)
            return;

        if (_slHp == null || _slSubHp == null) {
            LoadObject();
        }
        
        _slHp.value = ratio;
        _fDamageRate = _fHpBalanceRate - ratio;
        _fHpBalanceRate = ratio;

        if (!_bIsActiveCoroutine)
        {
            _bIsActiveCoroutine = true; 
            StartCoroutine(DecreaseSubHpSlider());
        }
    }


    IEnumerator DecreaseSubHpSlider()
    {
        float time = 0.0f;

        while (true)
        {
            // Uses unscaled time, so the trail keeps moving when the time scale is zero. The lerp
            // factor grows each tick until the gap closes.
            time += 0.8f * Time.unscaledDeltaTime;

            // A gap of 0.005 or less, or a negative gap after healing, makes the sub slider snap
            // to the main value and resets the lerp factor.
            float fGabHP = _slSubHp.value - _slHp.value;

            //hp절대차이가 0.5%이하인 경우 그냥 이동
            if (fGabHP > 0.005f)
            {
                _slSubHp.value = Mathf.Lerp(_slSubHp.value, _slHp.value, time);
            }
            else
            {
                //값을 일치시키고 연산을 끝.
                _slSubHp.value = _slHp.value;
                time = 0.0f;
            }

            // 0이 되면 코루틴을 나간다.
            if(_slHp.value <= 0.0f)
            {
                // The coroutine ends only at zero health; otherwise it keeps polling about thirty
                // times a second.
                _bIsActiveCoroutine = false;
                yield break;
            }

            yield return new WaitForSeconds(0.0333f);
        }
    }
}
