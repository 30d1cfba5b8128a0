/*
 * Animates a slider and two labels from an experience state before a reward to the state after it,
 * for a hero or a mercenary. Calls go through the lazily created singleton Inst, whose Calc
 * methods start a coroutine on that component. Each coroutine reads the before and after level and
 * exp, copies the after values into the before object at once, then advances the bar each frame:
 * it fills to 1 and rolls over one level at a time until the levels match, then eases to the final
 * ratio. When it finishes, it calls the callback stored by SetCallBack, which is shared by both
 * animations.
 */
using UnityEngine;
using System.Collections;
using System;

public class ExpCalculator : MonoBehaviour {

    /// <summary>
    /// Level at which the hero animation is skipped and "MAX" is shown; mercenaries use their
    /// table's iMaxLevel instead.
    /// </summary>
    const int HERO_MAX_LEVEL = 99;

    /// <summary>
    /// Each frame the timer gets the frame delta added and is then divided by this value, so with a
    /// steady delta d it settles near d/(value-1): here 2d, about 0.033 per frame at 60 fps, while
    /// levels are still rolling over.
    /// </summary>
    private const float EXP_INCRESE_SPEED = 1.5f;
    /// <summary>
    /// Same divisor for the last level's segment: d/(3-1) = 0.5d, about 0.008 per frame at 60 fps,
    /// so the final fill moves about four times slower than a level-up.
    /// </summary>
    private const float EXP_INCRESE_LAST_SPEED = 3f;
    /// <summary>
    /// Refreshed to the singleton's GameObject on every Inst access.
    /// </summary>
    private static GameObject _go;

    /// <summary>
    /// Invoked by whichever animation reaches its end rate; SetCallBack never clears it, so it
    /// stays set for later animations.
    /// </summary>
    private System.Action _callBack;
    private static ExpCalculator _instance = null;
    /// <summary>
    /// Creates a new "ExpCalculator" GameObject only when no instance is registered; Awake also
    /// registers any component already in a scene, and a later Awake replaces the earlier instance.
    /// </summary>
    public static ExpCalculator Inst
    {
        get
        {
            if (_instance == null)
            {
                _go = new GameObject("ExpCalculator");
                _instance = _go.AddComponent<ExpCalculator>();
            }
            else
            {
                _go = _instance.gameObject;
            }
            return _instance;
        }
    }

    void Awake()
    {
        _instance = this;
    }

    /// <summary>
    /// Returns at once; the ref arguments are only read here, so the coroutine keeps the slider and
    /// labels passed at this moment.
    /// </summary>
    public void CalcHeroExpBar(HeroInfo heroInfo, HeroInfo rewardInfo, ref UISlider slExpBar, ref UILabel lbExp, ref UILabel lbLevel)
    {
        StartCoroutine(HeroExpBar(heroInfo, rewardInfo, slExpBar, lbExp, lbLevel));
    }

    IEnumerator HeroExpBar(HeroInfo beforeInfo, HeroInfo afterInfo, UISlider slExpBar, UILabel lbExp, UILabel lbLevel)
    {
        // The before values must be read before the copy below, or the start and end states would
        // be identical.
        int beforeLv = beforeInfo.iLv;          //성공까지 기준
        int beforeExp = beforeInfo.iExp;
        ExpTbl hero_exp_table = ExpTblMgr.PTR.Find(beforeLv);
        int beforeMaxExp = (int)hero_exp_table.ihero_exp;

        int afterLv = afterInfo.iLv;        // 서버참조까지. 
        int afterExp = afterInfo.iExp;
        hero_exp_table = ExpTblMgr.PTR.Find(afterLv);
        int afterMaxExp = (int)hero_exp_table.ihero_exp;

        // The caller's before object already holds the new level and exp while the bar is still
        // animating.
        beforeInfo.iLv = afterInfo.iLv;        //서버 참조 이후 정보 대입      
        beforeInfo.iExp = afterInfo.iExp;

        int maxLevel = HERO_MAX_LEVEL;
        // Stops before any ratio is computed; the bar is emptied and the label reads "MAX".
        if (maxLevel <= beforeLv)
        {
            lbExp.text = "MAX";
            slExpBar.value = 0;
            yield break;
        }

        // Fill ratios, e.g. 30 of 120 exp gives 0.25 and an after state of 60 of 200 gives 0.3.
        float startRate = (float)beforeExp / (float)beforeMaxExp;
        float beforeEndRate = startRate;
        float afterEndRate = (float)afterExp / (float)afterMaxExp;
        float time = 0f;
        while (true)
        {
            if (time > 1f)
            {
                time = 0f;
            }
            // While levels remain to roll over, the bar aims at 1. Each time the previous frame
            // left the slider at or above 1, the start resets to 0 and the level, its max exp and
            // the level label advance by one.
            if (afterLv > beforeLv)
            {
                time += Time.unscaledDeltaTime;
                time /= EXP_INCRESE_SPEED;
                startRate += time;
                if (slExpBar.value >= 1f)
                {
                    startRate = 0f;
                    beforeLv++;
                    hero_exp_table = ExpTblMgr.PTR.Find(beforeLv);
                    beforeMaxExp = (int)hero_exp_table.ihero_exp;
                    lbLevel.text = string.Format("LV.{0:0}", beforeLv);
                }
                // The shown exp is derived from the slider, e.g. 0.5 of a 120 max gives "60/120".
                int exp = (int)((beforeMaxExp) * slExpBar.value);
                lbExp.text = string.Format("{0:0}/{1:0}", exp, beforeMaxExp);
                slExpBar.value = Mathf.Lerp(startRate, 1f, time);
            }
            else
            {
                time += Time.unscaledDeltaTime;
                time /= EXP_INCRESE_LAST_SPEED;
                startRate += time;
                // Ends on the previous frame's slider value: callback first, then the exact after
                // numbers, then the bar is snapped to the final ratio.
                if (slExpBar.value >= afterEndRate)
                {
                    if (_callBack != null)
                    {
                        _callBack();
                    }
                    // By this point beforeLv has been stepped up to the after level by the
                    // rollover branch.
                    if (maxLevel <= beforeLv)
                    {
                        lbExp.text = string.Format("MAX");
                    }
                    else
                    {
                        lbExp.text = string.Format("{0:0}/{1:0}", afterExp, afterMaxExp);
                    }
                    slExpBar.value = afterEndRate;
                    yield break;

                }
                int exp = (int)((beforeMaxExp) * slExpBar.value);
                lbExp.text = string.Format("{0:0}/{1:0}", exp, afterMaxExp);
                slExpBar.value = Mathf.Lerp(startRate, afterEndRate, time);
            }
            // Waits one frame per step, so the animation follows the frame rate through
            // Time.unscaledDeltaTime and ignores timeScale.
            yield return null; ;
        }
    }

    public void CalcMercExpBar(MercenaryInfo mercInfo, MercenaryInfo rewardInfo, ref UISlider slExpBar, ref UILabel lbExp, ref UILabel lbLevel)
    {
        StartCoroutine(MercExpBar(mercInfo, rewardInfo, slExpBar, lbExp, lbLevel));
    }

    /// <summary>
    /// Mercenary variant of HeroExpBar; max exp comes from a grade and level lookup, and the level
    /// cap comes from the mercenary's table row.
    /// </summary>
    IEnumerator MercExpBar(MercenaryInfo pBeforeInfo, MercenaryInfo pAfterInfo, UISlider slExpBar, UILabel lbExp, UILabel lbLevel)
    {
        int iMercGrade = pBeforeInfo.iGrade;
        int iBeforeLv = pBeforeInfo.iLv;          //성공까지 기준
        int iBeforeExp = pBeforeInfo.iExp;

        // Looks up level+1 first and falls back to the current level when that lookup gives 0 or
        // less.
        int iBeforeMaxExp = ExpMercenaryTblMgr.PTR.GetMaxExpValue(iMercGrade, iBeforeLv + 1);
        if (iBeforeMaxExp <= 0)
        {
            iBeforeMaxExp = ExpMercenaryTblMgr.PTR.GetMaxExpValue(iMercGrade, iBeforeLv);
        }

        int iAfterLv = pAfterInfo.iLv;        // 서버참조까지. 
        int iAfterExp = pAfterInfo.iExp;

        int iAfterMaxExp = ExpMercenaryTblMgr.PTR.GetMaxExpValue(iMercGrade, iAfterLv + 1);
        if (iAfterMaxExp <= 0)
        {
            iAfterMaxExp = ExpMercenaryTblMgr.PTR.GetMaxExpValue(iMercGrade, iAfterLv);
        }

        pBeforeInfo.iLv = pAfterInfo.iLv;        //서버 참조 이후 정보 대입      
        pBeforeInfo.iExp = pAfterInfo.iExp;

        // The table row is found by the before object's table id, which the copy above does not
        // change.
        MercenaryTbl pMercTbl = MercenaryTblMgr.PTR.Find(pBeforeInfo.iTableId);
        int iMaxLevel = pMercTbl.iMaxLevel;
        if (iMaxLevel <= iBeforeLv)
        {
            lbExp.text = "MAX";
            slExpBar.value = 0;
            yield break;
        }

        float fStartRate = (float)iBeforeExp / (float)iBeforeMaxExp;
        float fBeforeEndRate = fStartRate;
        float fAfterEndRate = (float)iAfterExp / (float)iAfterMaxExp;
        float fTime = 0f;
        while (true)
        {
            if (fTime > 1f)
            {
                fTime = 0f;
            }

            if (iAfterLv > iBeforeLv)
            {
                fTime += Time.unscaledDeltaTime;
                fTime /= EXP_INCRESE_SPEED;
                fStartRate += fTime;
                if (slExpBar.value >= 1f)
                {
                    fStartRate = 0f;

                    iBeforeLv++;
                    // The same level+1 lookup with a fallback as at the start, repeated for each
                    // level rolled over.
                    iBeforeMaxExp = ExpMercenaryTblMgr.PTR.GetMaxExpValue(iMercGrade, iBeforeLv + 1);
                    if (iBeforeMaxExp <= 0)
                    {
                        iBeforeMaxExp = ExpMercenaryTblMgr.PTR.GetMaxExpValue(iMercGrade, iBeforeLv);
                    }
                    lbLevel.text = string.Format("LV.{0:0}", iBeforeLv);
                }
                int exp = (int)((iBeforeMaxExp) * slExpBar.value);
                lbExp.text = string.Format("{0:0}/{1:0}", exp, iBeforeMaxExp);
                slExpBar.value = Mathf.Lerp(fStartRate, 1f, fTime);
            }
            else
            {
                fTime += Time.unscaledDeltaTime;
                fTime /= EXP_INCRESE_LAST_SPEED;
                fStartRate += fTime;
                if (slExpBar.value >= fAfterEndRate)
                {
                    if (_callBack != null)
                    {
                        _callBack();
                    }
                    if (iMaxLevel <= iBeforeLv)
                    {
                        lbExp.text = string.Format("MAX");
                    }
                    else
                    {
                        lbExp.text = string.Format("{0:0}/{1:0}", iAfterExp, iAfterMaxExp);
                    }
                    slExpBar.value = fAfterEndRate;
                    yield break;
                }
                int exp = (int)((iBeforeMaxExp) * slExpBar.value);
                lbExp.text = string.Format("{0:0}/{1:0}", exp, iAfterMaxExp);
                slExpBar.value = Mathf.Lerp(fStartRate, fAfterEndRate, fTime);
            }

            yield return null;
        }
    }

    /// <summary>
    /// A null argument is ignored, so the previous callback stays in place.
    /// </summary>
    public void SetCallBack(System.Action cb)
    {
        if (cb == null)
            return;
        _callBack = cb;
    }
}
