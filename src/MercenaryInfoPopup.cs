/*
 * Builds a read-only popup describing one mercenary from its table row: material counts, level-1
 * stats, skills, team-buff text, battle point, name, grade stars and a rotatable 3D model.
 * onCreate must run first to find the child widgets by path and wire the click and drag handlers.
 * Show then stores the table row and calls UpdateUI, and every Set* step reads that stored row.
 * pStats is filled by SetStatus through CalcBaseStats and read again by SetBattlePoint. The model
 * built by CreateMercModel is kept in m_goModel so drag events can turn it.
 */
using UnityEngine;

public class MercenaryInfoPopup : BaseBehaviour
{
    /// <summary>
    /// Holds the level-1 stats computed by CalcBaseStats; it is public, so other code can read the
    /// last values shown.
    /// </summary>
    public Stats pStats = new Stats();

    /// <summary>
    /// The table row passed to Show; every Set* method dereferences it, so Show must run before
    /// UpdateUI.
    /// </summary>
    private MercenaryTbl m_pMercTbl;

    private UILabel m_lbMahonCount;
    private ItemSlot m_pMahonSlot;

    /// <summary>
    /// Four material slots, filled in the order of the "EnchantMaterial" children; index 0 is the
    /// grow table's base item and 1 to 3 are the needed items.
    /// </summary>
    private ItemSlot[] m_arrEnchantMatetials = new ItemSlot[4];

    /// <summary>
    /// Six value labels in the order HP, dodge, physical attack, physical defense, magic attack,
    /// magic defense, as written by SetStatus.
    /// </summary>
    private UILabel[] m_arrStatus = new UILabel[6];

    private SkillSlot[] m_arrSkillSlots = new SkillSlot[3];

    private UILabel m_lbSupporterSkill;

    private UILabel m_lbBattlePoint;

    private UILabel m_lbName;

    private UnityEngine.GameObject m_goEvenGrade;
    private UnityEngine.GameObject m_goOddGrade;
    /// <summary>
    /// Odd grades use a five-star row and even grades a four-star row, so each grade's stars can be
    /// centered.
    /// </summary>
    private UnityEngine.GameObject[] m_arrEvenGradeStars = new UnityEngine.GameObject[4];
    private UnityEngine.GameObject[] m_arrOddGradeStars = new UnityEngine.GameObject[5];

    private UnityEngine.Transform m_tfModelPivot;
    // 모델 회전을 위해 모델이 생성되면 모델을 캡쳐한다.
    private UnityEngine.GameObject m_goModel;

    protected override void onCreate()
    {
        base.onCreate();
        // Each lookup below uses a fixed hierarchy path under obj, so renaming a child in the
        // prefab breaks the matching field.
        m_lbMahonCount = Utils.GetGameObject(obj, "MercMahon/lbCount").GetComponent<UILabel>();
        UnityEngine.Transform tfMahonSlotPanel = Utils.GetGameObject(obj, "MercMahon/SlotPivot").transform;
        m_pMahonSlot = ItemSlot.GetObject(tfMahonSlotPanel, 0.3f);
        m_pMahonSlot.SetDepth(10);
        // The slot's depth and camera name set here are also set on each enchant slot, so the
        // popup's slots are set up alike.
        m_pMahonSlot.SetCameraName("Cam06.Message");
        m_pMahonSlot.SetTooltipShowDirection(Tooltip.eShowDirection.LEFT_DOWN);

        UnityEngine.Transform tfEnchantPool = Utils.GetGameObject(obj, "EnchantMaterial").transform;
        int index = 0;
        // Children fill the array in hierarchy order; more than four children would index past the
        // array and throw.
        foreach (UnityEngine.Transform tfTemp in tfEnchantPool)
        {
            m_arrEnchantMatetials[index] = ItemSlot.GetObject(tfTemp, 0.3f);
            m_arrEnchantMatetials[index].SetDepth(10);
            m_arrEnchantMatetials[index].SetCameraName("Cam06.Message");
            m_arrEnchantMatetials[index].SetTooltipShowDirection(Tooltip.eShowDirection.LEFT_DOWN);
            index++;
        }

        UnityEngine.Transform tfStatusPool = Utils.GetGameObject(obj, "Status/Values").transform;
        index = 0;
        // More than six children under "Status/Values" would overrun m_arrStatus; fewer leave
        // trailing entries null and SetStatus would then fail.
        foreach (UnityEngine.Transform tfTemp in tfStatusPool)
        {
            m_arrStatus[index] = tfTemp.GetComponent<UILabel>();
            index++;
        }

        UnityEngine.Transform tfEquipSkillPool = Utils.GetGameObject(obj, "EquipSkills").transform;
        index = 0;
        foreach (UnityEngine.Transform tfTemp in tfEquipSkillPool)
        {
            m_arrSkillSlots[index] = tfTemp.GetComponent<SkillSlot>();
            index++;
        }

        m_lbSupporterSkill = Utils.GetGameObject(obj, "lbSupporterSkill").GetComponent<UILabel>();
        m_lbBattlePoint = Utils.GetGameObject(obj, "ButtlePoint/lbValue").GetComponent<UILabel>();
        m_lbName = Utils.GetGameObject(obj, "Name/lbTxt").GetComponent<UILabel>();

        m_tfModelPivot = Utils.GetGameObject(obj, "Character/Pivot").transform;
        m_goEvenGrade = Utils.GetGameObject(obj, "EvenGrade");
        index = 0;
        foreach (UnityEngine.Transform tfTemp in m_goEvenGrade.transform)
        {
            m_arrEvenGradeStars[index] = tfTemp.gameObject;
            index++;
        }

        m_goOddGrade = Utils.GetGameObject(obj, "OddGrade");
        index = 0;
        foreach (UnityEngine.Transform tfTemp in m_goOddGrade.transform)
        {
            m_arrOddGradeStars[index] = tfTemp.gameObject;
            index++;
        }

        UnityEngine.GameObject goFrontArea = Utils.GetGameObject(obj, "Base/spFade");
        // Only the fade sprite gets a click handler, so clicking the dimmed background closes the
        // popup through OnClickButton.
        UIEventListener.Get(goFrontArea).onClick = OnClickButton;

        UnityEngine.GameObject goDragArea = Utils.GetGameObject(obj, "ModelArea/DragArea");
        // Drag events on this area turn the model; see OnDragModel.
        UIEventListener.Get(goDragArea).onDrag = OnDragModel;
    }

    private enum eGrowVariableTblIndex
    {
        STATUS_COEFFICIENT_HP = 1,
        STATUS_COEFFICIENT_PATK = 2,
        STATUS_COEFFICIENT_MATK = 3,
        STATUS_COEFFICIENT_PDEF = 4,
        STATUS_COEFFICIENT_MDEF = 5,
        CLASS_CONSTANT_TANKER = 6,
        CLASS_CONSTANT_DEALER = 7,
        CLASS_CONSTANT_SUPPORTER = 8,
    }

    private enum eStatusType
    {
        HP,
        PATK,
        MATK,
        PDEF,
        MDEF,
    }

    public void Show(MercenaryTbl tbl)
    {
        // Stored before UpdateUI because every step of the refresh reads m_pMercTbl.
        m_pMercTbl = tbl;

        // The whole popup is rebuilt on every Show, so reopening it for another mercenary replaces
        // all labels, slots and the model.
        UpdateUI();

        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");

        // Activated after the content is filled, so the popup opens already showing the new
        // mercenary.
        ObjectUtils.SetActive(obj, true);
    }

    public void Hide()
    {
        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");

        ObjectUtils.SetActive(obj, false);
    }

    /// <summary>
    /// SetStatus must run before SetBattlePoint, since it refills pStats with the level-1 values
    /// that SetBattlePoint reads from.
    /// </summary>
    private void UpdateUI()
    {
        SetMahon();
        SetEnchantMaterial();
        SetStatus();
        SetEquipSkill();
        SetSupporterSkill();
        SetBattlePoint();
        SetName();
        SetGrade();
        CreateMercModel();
    }

    //--------------------------------------------------------------------------------

    private void OnClickButton(UnityEngine.GameObject go)
    {
        // The switch is keyed on the clicked object's name; only "spFade" is handled, so clicks
        // from any other object do nothing.
        switch (go.name)
        {
            case "spFade":
                {
                    Hide();
                }
                break;
        }
    }

    private void SetMahon()
    {
        // A missing item info means the player holds none, so the owned count stays 0.
        ItemInfo TempItemInfo = InfoMgr.PTR.GetItemInfoFromItemId(m_pMercTbl.iEvoStoneId);

        int iCount = 0;
        int iValue = m_pMercTbl.iinfo_need_mahon;

        if (TempItemInfo != null)
            iCount = TempItemInfo.iCount;

        // Shown as owned over needed, e.g. 3 owned and 10 needed gives "3/10".
        string strText = string.Format("{0:0}/{1:0}", iCount, iValue);
        m_lbMahonCount.text = strText;

        m_pMahonSlot.SetSlotMahon(m_pMercTbl.iEvoStoneId, 0);
    }

    private void SetEnchantMaterial()
    {
        // The grow table is found by the mercenary's grow table id and supplies four item ids with
        // their needed amounts.
        MercenaryGrowTbl pGrowTbl = MercenaryGrowTblMgr.PTR.Find(m_pMercTbl.iinfo_grow_table_id);

        int[] arrId = new int[4];
        int[] arrCount = new int[4];

        arrId[0] = pGrowTbl.iitem_base_id;
        arrId[1] = pGrowTbl.iitem_need_id_1;
        arrId[2] = pGrowTbl.iitem_need_id_2;
        arrId[3] = pGrowTbl.iitem_need_id_3;

        arrCount[0] = pGrowTbl.iitem_base_amount;
        arrCount[1] = pGrowTbl.iitem_need_amount_1;
        arrCount[2] = pGrowTbl.iitem_need_amount_2;
        arrCount[3] = pGrowTbl.iitem_need_amount_3;

        // Each slot gets its id, owned count (0 when no item info exists) and needed amount from
        // the same index of the two arrays.
        for (int i = 0; i < m_arrEnchantMatetials.Length; ++i)
        {
            ItemInfo TempItemInfo = InfoMgr.PTR.GetItemInfoFromItemId(arrId[i]);

            int iCount = 0;
            int iValue = arrCount[i];
            if (TempItemInfo != null)
                iCount = TempItemInfo.iCount;

            m_arrEnchantMatetials[i].SetSlotMaterial(arrId[i], iCount, iValue);
        }
    }

    private void SetStatus()
    {
        // 스탯 계산
        CalcBaseStats();
        // The labels below are written from pStats.pBase, which CalcBaseStats has just refilled.
        StatsType pStatsType = pStats.pBase;

        m_arrStatus[0].text = string.Format("{0:0}", pStatsType.iHp);
        // Dodge is a float but is formatted with "{0:0}", so it is rounded to a whole number on
        // screen.
        m_arrStatus[1].text = string.Format("{0:0}", pStatsType.fDodge);
        m_arrStatus[2].text = string.Format("{0:0}", pStatsType.iPatk);
        m_arrStatus[3].text = string.Format("{0:0}", pStatsType.iPdef);
        m_arrStatus[4].text = string.Format("{0:0}", pStatsType.iMatk);
        m_arrStatus[5].text = string.Format("{0:0}", pStatsType.iMdef);
    }

    private void SetEquipSkill()
    {
        int[] arrSkillId = new int[3];
        arrSkillId[0] = m_pMercTbl.iskill_auto_active;
        arrSkillId[1] = m_pMercTbl.iskill_user_active;
        // The third slot always receives skill id 0; only the auto and user active skills come
        // from the table.
        arrSkillId[2] = 0;

        // Each of the three slots is given its skill id and the same equip-skill popup option.
        for (int i = 0; i < m_arrSkillSlots.Length; ++i)
        {
            m_arrSkillSlots[i].SetSkillSlotSet(arrSkillId[i], true);
            m_arrSkillSlots[i].SetOption(SkillSlot.SlotOption.EquipSkill, SkillSlot.eSKILL_TYPE.POPUP);
        }
    }

    private void SetSupporterSkill()
    {
        // When the team-buff skill id has no table entry, the method returns early and the label
        // keeps whatever text it had before.
        SkillTbl skillTbl = SkillTblMgr.PTR.Find(m_pMercTbl.iskill_teambuff);
        if (skillTbl == null)
            return;

        string strHeroAblilityName = string.Empty;
        float fHeroAblilityValue = 0.0f;
        string strMercAblilityName = string.Empty;
        float fMercAblilityValue = 0.0f;

        // Only the first nonzero hero field in this fixed order is used: HP, physical attack,
        // physical defense, magic attack, magic defense, dodge, critical rate, critical damage.
        if (skillTbl.fh_status_hp != 0.0f)
        {
            strHeroAblilityName = Localize.Get("txt_health_point");
            fHeroAblilityValue = skillTbl.fh_status_hp;
        }
        else if (skillTbl.fh_status_attack_physical != 0.0f)
        {
            strHeroAblilityName = Localize.Get("txt_physical_attack");
            fHeroAblilityValue = skillTbl.fh_status_attack_physical;
        }
        else if (skillTbl.fh_status_defense_physical != 0.0f)
        {
            strHeroAblilityName = Localize.Get("txt_physical_defence");
            fHeroAblilityValue = skillTbl.fh_status_defense_physical;
        }
        else if (skillTbl.fh_status_attack_magic != 0.0f)
        {
            strHeroAblilityName = Localize.Get("txt_magic_attack");
            fHeroAblilityValue = skillTbl.fh_status_attack_magic;
        }
        else if (skillTbl.fh_status_defense_magic != 0.0f)
        {
            strHeroAblilityName = Localize.Get("txt_magic_defence");
            fHeroAblilityValue = skillTbl.fh_status_defense_magic;
        }
        else if (skillTbl.fh_status_dodge != 0.0f)
        {
            strHeroAblilityName = Localize.Get("txt_dodge_rate");
            fHeroAblilityValue = skillTbl.fh_status_dodge;
        }
        else if (skillTbl.fh_status_critical_rate != 0.0f)
        {
            strHeroAblilityName = Localize.Get("txt_critical_rate");
            fHeroAblilityValue = skillTbl.fh_status_critical_rate;
        }
        else if (skillTbl.fh_status_critical_damage != 0.0f)
        {
            strHeroAblilityName = Localize.Get("txt_critical_damage");
            fHeroAblilityValue = skillTbl.fh_status_critical_damage;
        }

        // The mercenary fields are picked by the same order as the hero fields above,
        // independently of them.
        if (skillTbl.fm_status_hp != 0.0f)
        {
            strMercAblilityName = Localize.Get("txt_health_point");
            fMercAblilityValue = skillTbl.fm_status_hp;
        }
        else if (skillTbl.fm_status_attack_physical != 0.0f)
        {
            strMercAblilityName = Localize.Get("txt_physical_attack");
            fMercAblilityValue = skillTbl.fm_status_attack_physical;
        }
        else if (skillTbl.fm_status_defense_physical != 0.0f)
        {
            strMercAblilityName = Localize.Get("txt_physical_defence");
            fMercAblilityValue = skillTbl.fm_status_defense_physical;
        }
        else if (skillTbl.fm_status_attack_magic != 0.0f)
        {
            strMercAblilityName = Localize.Get("txt_magic_attack");
            fMercAblilityValue = skillTbl.fm_status_attack_magic;
        }
        else if (skillTbl.fm_status_defense_magic != 0.0f)
        {
            strMercAblilityName = Localize.Get("txt_magic_defence");
            fMercAblilityValue = skillTbl.fm_status_defense_magic;
        }
        else if (skillTbl.fm_status_dodge != 0.0f)
        {
            strMercAblilityName = Localize.Get("txt_dodge_rate");
            fMercAblilityValue = skillTbl.fm_status_dodge;
        }
        else if (skillTbl.fm_status_critical_rate != 0.0f)
        {
            strMercAblilityName = Localize.Get("txt_critical_rate");
            fMercAblilityValue = skillTbl.fm_status_critical_rate;
        }
        else if (skillTbl.fm_status_critical_damage != 0.0f)
        {
            strMercAblilityName = Localize.Get("txt_critical_damage");
            fMercAblilityValue = skillTbl.fm_status_critical_damage;
        }

        string strSupporterAblility = string.Empty;
        string HERO_TEXT = Localize.Get("txt_hero");
        string MERCENARY_TEXT = Localize.Get("txt_mercenary");
        string INCREASE_TEXT = Localize.Get("txt_increase");
        // A hero bonus takes priority; the mercenary bonus is shown only when no hero field is
        // nonzero. With neither, the label ends up empty.
        if (strHeroAblilityName != null && fHeroAblilityValue != 0.0f)
        {
            // The bracketed hex codes are color tags for the label, and "%" is appended to the
            // value, e.g. hero, physical attack and 5 give "hero physical attack increase 5%" in
            // two colors.
            strSupporterAblility = string.Format("[B9C4D3]{0} {1} {2}[-] [3CD717]{3}%[-] ",
                HERO_TEXT, strHeroAblilityName, INCREASE_TEXT, fHeroAblilityValue);
        }
        else if (strMercAblilityName != null && fMercAblilityValue != 0.0f)
        {
            strSupporterAblility = string.Format("[B9C4D3]{0} {1} {2}[-] [3CD717]{3}%[-] ",
                MERCENARY_TEXT, strMercAblilityName, INCREASE_TEXT, fMercAblilityValue);
        }

        m_lbSupporterSkill.text = string.Format(strSupporterAblility);
    }

    private void SetBattlePoint()
    {
        // Runs after SetStatus in UpdateUI, so pStats already holds the level-1 values computed
        // for this mercenary.
        int iValue = pStats.GetBattlePoint(1, m_pMercTbl.iinfo_grade, 1);
        string strValue = string.Format("{0:0}", iValue);

        m_lbBattlePoint.text = strValue;
    }

    private void SetName()
    {
        string strName;
        string strTitle;

        StringMgr.PTR.GetMercenaryStr(m_pMercTbl.i_id, out strName, out strTitle);

        m_lbName.text = strName;
        // The name is colored by the mercenary's grade; the title returned alongside it is not
        // shown.
        m_lbName.color = Const.GetGradeColor(m_pMercTbl.iinfo_grade);
    }

    private void CreateMercModel()
    {
        // May be null when the model cannot be created; OnDragModel checks for that.
        m_goModel = GetMercenaryModel(m_pMercTbl.i_id);
    }

    public UnityEngine.GameObject GetMercenaryModel(int iTableId)
    {
        // Any model from an earlier Show is removed first, so only one model sits under the pivot.
        ObjectUtils.ClearChilds(m_tfModelPivot);

        UnityEngine.GameObject goTemp = null;

        goTemp = TeamMgr.CreateMercenaryGo(iTableId);
        if (goTemp == null)
            return null;

        Utils.Attach(goTemp.transform, m_tfModelPivot);
        ObjectUtils.ResetTransform(goTemp);
        // The layer is set on the whole hierarchy so every part of the model is drawn with the
        // same layer.
        ObjectUtils.SetLayerAllChildren(goTemp, 13);
        // After the transform is reset, the model is turned half a turn around Y.
        goTemp.transform.Rotate(0.0f, 180.0f, 0.0f);

        return goTemp;
    }

    private void OnDragModel(UnityEngine.GameObject btn, UnityEngine.Vector2 delta)
    {
        if (m_goModel == null)
            return;

        // Horizontal drag turns the model around Y in the opposite sign, e.g. a drag with delta.x
        // of 10 turns it by -10 degrees.
        m_goModel.transform.Rotate(0.0f, -delta.x, 0.0f);
    }

    private void SetGrade()
    {
        // Grade parity picks the star row: odd grades use the five-star row, even grades the
        // four-star row.
        int iOdd = m_pMercTbl.iinfo_grade % 2;
        // 홀수 용병
        if (iOdd != 0)
        {
            ObjectUtils.SetActive(m_goOddGrade, true);
            ObjectUtils.SetActive(m_goEvenGrade, false);

            // Stars are lit symmetrically from the middle: grade 1 lights only the center star, 3
            // the middle three, 5 all five; other odd grades leave the stars as they were.
            switch (m_pMercTbl.iinfo_grade)
            {
                case 1:
                    {
                        ObjectUtils.SetActive(m_arrOddGradeStars[0], false);
                        ObjectUtils.SetActive(m_arrOddGradeStars[1], false);
                        ObjectUtils.SetActive(m_arrOddGradeStars[2], true);
                        ObjectUtils.SetActive(m_arrOddGradeStars[3], false);
                        ObjectUtils.SetActive(m_arrOddGradeStars[4], false);
                    }
                    break;
                case 3:
                    {
                        ObjectUtils.SetActive(m_arrOddGradeStars[0], false);
                        ObjectUtils.SetActive(m_arrOddGradeStars[1], true);
                        ObjectUtils.SetActive(m_arrOddGradeStars[2], true);
                        ObjectUtils.SetActive(m_arrOddGradeStars[3], true);
                        ObjectUtils.SetActive(m_arrOddGradeStars[4], false);
                    }
                    break;
                case 5:
                    {
                        ObjectUtils.SetActive(m_arrOddGradeStars[0], true);
                        ObjectUtils.SetActive(m_arrOddGradeStars[1], true);
                        ObjectUtils.SetActive(m_arrOddGradeStars[2], true);
                        ObjectUtils.SetActive(m_arrOddGradeStars[3], true);
                        ObjectUtils.SetActive(m_arrOddGradeStars[4], true);
                    }
                    break;
            }
        }
        // 짝수 용병
        else
        {
            ObjectUtils.SetActive(m_goOddGrade, false);
            ObjectUtils.SetActive(m_goEvenGrade, true);

            // Grade 2 lights the two middle stars and grade 4 all four; other even grades leave
            // the stars unchanged.
            switch (m_pMercTbl.iinfo_grade)
            {
                case 2:
                    {
                        ObjectUtils.SetActive(m_arrEvenGradeStars[0], false);
                        ObjectUtils.SetActive(m_arrEvenGradeStars[1], true);
                        ObjectUtils.SetActive(m_arrEvenGradeStars[2], true);
                        ObjectUtils.SetActive(m_arrEvenGradeStars[3], false);
                    }
                    break;
                case 4:
                    {
                        ObjectUtils.SetActive(m_arrEvenGradeStars[0], true);
                        ObjectUtils.SetActive(m_arrEvenGradeStars[1], true);
                        ObjectUtils.SetActive(m_arrEvenGradeStars[2], true);
                        ObjectUtils.SetActive(m_arrEvenGradeStars[3], true);
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// 기본 스탯을 계산한다
    /// </summary>
    private void CalcBaseStats()
    {
        if (pStats == null)
            return;

        MercenaryTbl tbl = m_pMercTbl;
        // Level is fixed at 1, so each pBase value below is computed with the same arguments as
        // its 1Lv counterpart.
        int level = 1;

        // 1레벨 HP
        pStats.pBase.iHp = Formula.GetHp_Merc(tbl.istatus_hp, tbl.iinfo_grade, level);
        // HP recovery and attack speed are set to 1 rather than taken from the table.
        pStats.pBase.iHpRecover = 1;

        // 1레벨 패시브 스택 스탯
        pStats.iStatPatk1Lv = Formula.GetPAtk_Merc(tbl.istatus_patk, tbl.iinfo_grade, 1);
        // 기본 스탯 물리 공격력
        pStats.pBase.iPatk = Formula.GetPAtk_Merc(tbl.istatus_patk, tbl.iinfo_grade, level);

        // 1레벨 패시브 스택 스탯
        pStats.iStatPdef1Lv = Formula.GetPDef_Merc(tbl.istatus_pdef, tbl.iinfo_grade, 1);
        // 기본 스탯 물리 방어력
        pStats.pBase.iPdef = Formula.GetPDef_Merc(tbl.istatus_pdef, tbl.iinfo_grade, level);

        // 1레벨 패시브 스택 스탯
        pStats.iStatMatk1Lv = Formula.GetMAtk_Merc(tbl.istatus_matk, tbl.iinfo_grade, 1);
        // 기본 스탯 마법 공격력
        pStats.pBase.iMatk = Formula.GetMAtk_Merc(tbl.istatus_matk, tbl.iinfo_grade, level);

        // 1레벨 패시브 스택 스탯
        pStats.iStatMdef1Lv = Formula.GetMDef_Merc(tbl.istatus_mdef, tbl.iinfo_grade, 1);
        // 기본 스탯 마법 방어력
        pStats.pBase.iMdef = Formula.GetMDef_Merc(tbl.istatus_mdef, tbl.iinfo_grade, level);

        // 스탯 공격속도
        pStats.pBase.iAtkSpeed = 1;

        // 스탯 회피율
        pStats.pBase.fDodge = tbl.fstatus_dodge;

        // 스탯 치명타 확률
        pStats.pBase.fCriticalRatio = tbl.fstatus_cri_probability;

        // 스탯 치명타 계수
        pStats.pBase.fCriticalDamage = tbl.fstatus_cri_damage;
    }
}
