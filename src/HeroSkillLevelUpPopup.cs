/*
 * Popup that shows one skill's current and next level, its stat rate at both levels and the cost
 * of the next level, and runs the caller's upgrade callback on confirm. Show activates the object,
 * looks up every label and wires both buttons, then fills the labels from the skill table and from
 * HeroSkillManager's static level-table helpers. The OK button runs the stored callback and then
 * hides the popup; tapping the faded background only hides it.
 */
using UnityEngine;

public class HeroSkillLevelUpPopup : BaseBehaviour
{
    public delegate void SkillUpgrade();

    public NetSkillData _pSkillData;
    /// <summary>
    /// Set by Show only when it is given a non-null callback, so a null cbOk keeps the callback
    /// from an earlier Show.
    /// </summary>
    public SkillUpgrade _cbSkillUpgrade;

    UILabel _lbSkillName;
    UILabel _lbPrevLv;
    UILabel _lbAfterLv;
    UILabel _lbPrevStat1;
    UILabel _lbPrevStat2;
    UILabel _lbAfterStat1;
    UILabel _lbAfterStat2;
    UISprite _spPriceIcon;
    UILabel _lbPrice;
    UISprite _spSkillIcon;

    /// <summary>
    /// Called from every Show, so labels are looked up again and the click handlers are assigned
    /// again, not added, each time.
    /// </summary>
    void Load()
    {
        _lbSkillName = Utils.GetGameObject(obj, "lbSkillName").GetComponent<UILabel>();
        _lbPrevLv = Utils.GetGameObject(obj, "lbPrevLv").GetComponent<UILabel>();
        _lbAfterLv = Utils.GetGameObject(obj, "lbAfterLv").GetComponent<UILabel>();
        _lbPrevStat1 = Utils.GetGameObject(obj, "lbPrevStat01").GetComponent<UILabel>();
        _lbPrevStat2 = Utils.GetGameObject(obj, "lbPrevStat02").GetComponent<UILabel>();
        _lbAfterStat1 = Utils.GetGameObject(obj, "lbAfterStat01").GetComponent<UILabel>();
        _lbAfterStat2 = Utils.GetGameObject(obj, "lbAfterStat02").GetComponent<UILabel>();
        _lbPrice = Utils.GetGameObject(obj, "spPrice").GetComponent<UILabel>();
        _spPriceIcon = Utils.GetGameObject(obj, "spPriceIcon").GetComponent<UISprite>();
        _spSkillIcon = Utils.GetGameObject(obj, "spSkillIcon").GetComponent<UISprite>();


        GameObject btn = Utils.GetGameObject(obj, "btnOk");
        UIEventListener.Get(btn, UIEffectSound.NONE).onJJClick = onClickEvent;

        btn = Utils.GetGameObject(obj, "Base/spFadeBg");
        UIEventListener.Get(btn, UIEffectSound.NONE).onJJClick = onClickEvent;
    }

    public void Show(NetSkillData data, SkillUpgrade cbOk)
    {
        ObjectUtils.SetActive(obj, true);

        Load();

        if (cbOk != null)
        {
            _cbSkillUpgrade = cbOk;
        }
        _pSkillData = data;

        SkillTbl skillTbl = SkillTblMgr.PTR.Find(data.iTableID);
        // For an unknown table ID the labels keep whatever the previous Show wrote, although the
        // new data and callback are already stored.
        if (skillTbl == null)
        {
            return;
        }

        _spSkillIcon.SetSpriteSet(skillTbl.srIcon);

        string strName, strDesc;
        StringMgr.PTR.GetSkillStr(skillTbl.iString, out strName, out strDesc);
        if (_lbSkillName != null)
        {
            _lbSkillName.text = strName;
        }

        _lbPrevLv.text = string.Format("LV{0}", data.iLevel);
        _lbAfterLv.text = string.Format("LV{0}", data.iLevel + 1);

        float upgradeRate = HeroSkillManager.GetSkillLevelUpStatRate(data);
        string strStateValue = Localize.Get("skill_page_skill_atk_stat");
        // The localized text is used as a format string, with the rate filling {0}.
        _lbPrevStat1.text = string.Format(strStateValue, upgradeRate);

        // A separate NetSkillData is initialised from the current data and raised one level, so
        // the next-level rate and cost can be read without touching _pSkillData. At level 3, for
        // example, the after label reads LV4 and the cost comes from the level-4 row.
        NetSkillData nextLvData = new NetSkillData();
        nextLvData.Init(_pSkillData);
        nextLvData.iLevel++;
        float upgradeRateNextLv = HeroSkillManager.GetSkillLevelUpStatRate(nextLvData);
        _lbAfterStat1.text = string.Format(strStateValue, upgradeRateNextLv);

        int iCost = 0;
        if (data != null)
        {
            // Returns the gold cost on the next level's row, so the label shows what it costs to
            // reach that level, or 0 when there is no such row.
            iCost = HeroSkillManager.GetSkillLevelUpCost(nextLvData);
        }

        string strCost = data == null ? "-" : string.Format("{0}", iCost);
        _lbPrice.text = strCost;


    }
    public void hide()
    {
        ObjectUtils.SetActive(obj, false);
    }

    void onClickEvent(GameObject btn, UIEffectSound sound)
    {
        onJJSoundPlay(sound);

        switch (btn.name)
        {
            case "btnOk":
                // Invoked without a null check, so Show must have received a non-null cbOk at
                // least once before OK is pressed.
                _cbSkillUpgrade();
                hide();
                break;

            case "spFadeBg":
                hide();
                break;
        }
    }
}
