/*
 * Builds the hero equipment screen: onCreate caches labels, four equipment slots with their
 * empty-slot icons, an exp slider and a 3D model pivot, and wires the click and drag handlers.
 * show clears any item selection left in TeamMgmt, then calls UpdateUI, which reads the playing
 * hero from InfoMgr and fills the name, level, class icon, slots, model, exp bar and battle point.
 * Clicking a slot stores the chosen part in TeamMgmt.Inst.SelectedParts and then calls
 * CheckSelected, which switches between the hero inventory and hero status panels. SelectedItem
 * and SelectedItemServerId on TeamMgmt.Inst are shared state and are always set or cleared
 * together here.
 */
using UnityEngine;


public class HeroEquipments : BaseUI
{
    UILabel _lbName;
    UILabel _lbLevel;


    Transform _tfHelemPivot;
    Transform _tfArmorPivot;
    Transform _tfWeaponePivot;
    Transform _tfShieldPivot;
    ItemSlot _pHelem;
    ItemSlot _pArmor;
    ItemSlot _pWeapone;
    ItemSlot _pShield;
    /// <summary>
    /// Class of the hero last shown; SetEquipSlots sets it by casting the table id, and onClickSlot
    /// reads it to map the weapon slot to a part.
    /// </summary>
    HeroType _eHeroType;

    UISprite _spClassIconNoo;
    UISprite _spClassIconCoon;

    /// <summary>
    /// The pivot holds the shown model and is what dragging rotates.
    /// </summary>
    Transform _3dPivot;
    /// <summary>
    /// The last model created; when it is non-null, Show3DModel first clears the pivot.
    /// </summary>
    Hero _hero3dModel;

    UISlider _slExp;
    UILabel _lbExpValue;

    /// <summary>
    /// Placeholder icons under each pivot, shown only while the matching slot has no item.
    /// </summary>
    GameObject _goHelemIcon;
    GameObject _goArmorIcon;
    GameObject _goWeaponeIcon;
    GameObject _goShieldIcon;

    UILabel _lbBattlePoint;
    protected override void onCreate()
    {
        base.onCreate();

        _lbName = Utils.GetGameObject(gameObject, "HeroSlot/lbName").GetComponent<UILabel>();
        _lbLevel = Utils.GetGameObject(gameObject, "HeroSlot/lbLevel").GetComponent<UILabel>();

        _spClassIconNoo = Utils.GetGameObject(gameObject, "HeroSlot/ClassType/spClassNoo").GetComponent<UISprite>();
        _spClassIconCoon = Utils.GetGameObject(gameObject, "HeroSlot/ClassType/spClassCoon").GetComponent<UISprite>();

        _tfHelemPivot = Utils.GetGameObject(gameObject, "EqipSlotsL/HelmetSlotPivot").transform;
        _tfArmorPivot = Utils.GetGameObject(gameObject, "EqipSlotsR/ArmorSlotPivot").transform;
        _tfWeaponePivot = Utils.GetGameObject(gameObject, "EqipSlotsL/WeaponSlotPivot").transform;
        _tfShieldPivot = Utils.GetGameObject(gameObject, "EqipSlotsR/ShieldSlotPivot").transform;
        _pHelem = ItemSlot.GetObject(_tfHelemPivot, 0.45f);
        _pArmor = ItemSlot.GetObject(_tfArmorPivot, 0.45f);
        _pWeapone = ItemSlot.GetObject(_tfWeaponePivot, 0.45f);
        _pShield = ItemSlot.GetObject(_tfShieldPivot, 0.45f);

        _pHelem.SetPossibleShowTooltip(false);
        _pArmor.SetPossibleShowTooltip(false);
        _pWeapone.SetPossibleShowTooltip(false);
        _pShield.SetPossibleShowTooltip(false);

        // These names are the keys onClickSlot switches on, so renaming one here needs the
        // matching case changed there.
        _pHelem.name = "HelmetSlot";
        _pArmor.name = "ArmorSlot";
        _pWeapone.name = "WeaponSlot";
        _pShield.name = "ShieldSlot";

        _goHelemIcon = Utils.GetGameObject(_tfHelemPivot.gameObject, "spEquipIcon");
        _goArmorIcon = Utils.GetGameObject(_tfArmorPivot.gameObject, "spEquipIcon");
        _goWeaponeIcon = Utils.GetGameObject(_tfWeaponePivot.gameObject, "spEquipIcon");
        _goShieldIcon = Utils.GetGameObject(_tfShieldPivot.gameObject, "spEquipIcon");

        _3dPivot = Utils.GetGameObject(gameObject, "HeroCamera/Pivot").GetComponent<Transform>();

        _slExp = Utils.GetGameObject(gameObject, "slExp").GetComponent<UISlider>();
        _lbExpValue = Utils.GetGameObject(_slExp.gameObject, "lbExpValue").GetComponent<UILabel>();

        // The clipping collider rotates the model on drag; on click it goes through onClickEvent
        // to CheckSelected, which has no ItemSlot to select and so clears the selection.
        GameObject go = Utils.GetGameObject(gameObject, "ClipingCollider");
        UIEventListener.Get(go).onDrag = onDragEvent;
        UIEventListener.Get(go).onJJClick = onClickEvent;

        go = Utils.GetGameObject(gameObject, "btnHeroChange");
        UIEventListener.Get(go).onJJClick = onClickEvent;

        go = Utils.GetGameObject(gameObject, "Base/spBg");
        UIEventListener.Get(go).onJJClick = onClickEvent;

        // 착용 중인 아이템 눌렀을때 아래 활성화    
        UIEventListener.Get(_pHelem.gameObject).onJJClick = onClickSlot;
        UIEventListener.Get(_pArmor.gameObject).onJJClick = onClickSlot;
        UIEventListener.Get(_pWeapone.gameObject).onJJClick = onClickSlot;
        UIEventListener.Get(_pShield.gameObject).onJJClick = onClickSlot;

        _lbBattlePoint = Utils.GetGameObject(obj, "BattlePoint/lbValue").GetComponent<UILabel>();

        obj.SetActive(false);
    }

    public override void show()
    {
        base.show();
        // 다른 탭으로 갔다가 되돌아올 경우 선택 했던 상태가 남아 있음으로 강제로 없앰
        if (TeamMgmt.Inst.SelectedItem != null)
        {
            TeamMgmt.Inst.SelectedItem.SetSelected(false);
            TeamMgmt.Inst.SelectedItem = null;
        }

        // Reset on its own so a leftover id is cleared even when no slot object is held.
        if (TeamMgmt.Inst.SelectedItemServerId != 0)
        {
            TeamMgmt.Inst.SelectedItemServerId = 0;
        }

        UpdateUI();
    }

    public override void hide()
    {
        base.hide();
    }

    public void UpdateUI()
    {

        // With no playing hero the screen keeps whatever it showed before.
        HeroInfo pHero = InfoMgr.PTR.PlayHero();
        if (pHero == null)
        {
            return;
        }

        SetNameLevel(pHero);
        // SetEquipSlots must run before SetBattlePoint, because it recalculates the hero stats
        // that the battle point reads.
        SetEquipSlots(pHero);
        Show3DModel(pHero);

        SetHeroExpBar(pHero);
        SetBattlePoint(pHero);
    }

    private void SetHeroExpBar(HeroInfo info)
    {
        // Exp table row for the hero's current level; its ihero_exp is the denominator. For
        // example, iExp 30 with ihero_exp 120 gives a slider value of 0.25 and the label 30/120.
        ExpTbl tbl = ExpTblMgr.PTR.Find(info.iLv);
        if (tbl == null)
        {
            return;
        }

        int iExp = tbl.ihero_exp;
        _slExp.value = (float)info.iExp / (float)iExp;

        _lbExpValue.text = string.Format("{0:0}/{1:0}", info.iExp, iExp);
    }

    private void SetNameLevel(HeroInfo info)
    {
        int iTableId = info.iTableId;
        int iLv = info.iLv;

        string sName, sTitle;
        // Only the name is used; the title output is discarded.
        StringMgr.PTR.GetHeroStr(iTableId, out sName, out sTitle);

        // Unity's bool check skips a label that was not found or has been destroyed.
        if (_lbName)
        {
            _lbName.text = sName;
        }

        if (_lbLevel)
        {
            _lbLevel.text = string.Format("Lv.{0}", iLv);
        }
    }

    void SetEquipSlots(HeroInfo info)
    {
        if (info == null)
        {
            return;
        }

        // The hero's table id doubles as its HeroType value; ids other than Noo and Coon leave
        // both class icons as they were.
        _eHeroType = (HeroType)info.iTableId;

        if(_eHeroType == HeroType.Noo)
        {
            _spClassIconNoo.gameObject.SetActive(true);
            _spClassIconCoon.gameObject.SetActive(false);
        }else if(_eHeroType == HeroType.Coon)
        {
            _spClassIconNoo.gameObject.SetActive(false);
            _spClassIconCoon.gameObject.SetActive(true);
        }

        ItemInfo pItemInfo = null;
        pItemInfo = InfoMgr.PTR.GetItemInfoFromServerId(info.pEquip.iHelm);
        SetEquipmentSlot(pItemInfo, _pHelem, _goHelemIcon);

        pItemInfo = InfoMgr.PTR.GetItemInfoFromServerId(info.pEquip.iArmor);
        SetEquipmentSlot(pItemInfo, _pArmor, _goArmorIcon);

        // The weapon and shield slots are filled per class: Coon uses the right and left weapons,
        // and Noo reads iWeaponL for both slots.
        if(_eHeroType == HeroType.Coon)
        {
            pItemInfo = InfoMgr.PTR.GetItemInfoFromServerId(info.pEquip.iWeaponR);
            SetEquipmentSlot(pItemInfo, _pWeapone, _goWeaponeIcon);

            pItemInfo = InfoMgr.PTR.GetItemInfoFromServerId(info.pEquip.iWeaponL);
            SetEquipmentSlot(pItemInfo, _pShield, _goShieldIcon);
        }
        else if(_eHeroType == HeroType.Noo)
        {
            pItemInfo = InfoMgr.PTR.GetItemInfoFromServerId(info.pEquip.iWeaponL);
            SetEquipmentSlot(pItemInfo, _pWeapone, _goWeaponeIcon);

            pItemInfo = InfoMgr.PTR.GetItemInfoFromServerId(info.pEquip.iWeaponL);
            SetEquipmentSlot(pItemInfo, _pShield, _goShieldIcon);
        }

        // Stats are recalculated after the slots are refreshed, then InfoMgr updates the
        // transformer stats as well.
        info.CalculateStats();
        InfoMgr.PTR.UpdateTransformerStats();
    }

    /// <summary>
    /// If an item was found for the server id, it shows in the slot and the placeholder icon is
    /// hidden; otherwise the slot is cleared and the icon is shown.
    /// </summary>
    void SetEquipmentSlot(ItemInfo info, ItemSlot slot, GameObject icon)
    {
        if (info != null)
        {
            slot.SetSlotHeroEquipment(info);
            ObjectUtils.SetActive(icon, false);
        }
        else
        {
            slot.ClearAll();
            ObjectUtils.SetActive(icon, true);
        }
    }

    void Show3DModel(HeroInfo info)
    {
        // When a model was shown before, the pivot's children are removed and the pivot is reset
        // to 180 degrees about Y, undoing any drag rotation.
        if (_hero3dModel != null)
        {
            Utils.RemoveChild(_3dPivot);

            _3dPivot.localRotation = Quaternion.AngleAxis(180f, Vector3.up);
        }

        // 3D 모델 출력...
        _hero3dModel = TeamMgr.CreateHero(ref info);
        if (_hero3dModel == null)
        {
            return;
        }

        _hero3dModel.SmUpdateEquip();
        // Equipment is applied to the model first, then its Hero script is stripped from its
        // object before it is attached under the pivot.
        Utils.RemoveScript(_hero3dModel.goMine, typeof(Hero));

        Utils.Attach(_hero3dModel.transform, _3dPivot);
        _hero3dModel.transform.localScale = Vector3.one;
    }

    void onDragEvent(GameObject go, Vector2 vec)
    {
        // Turns the pivot about its local up axis by the negative horizontal drag delta in
        // degrees; a drag of 10 to the right rotates it by -10 degrees.
        Quaternion qat = _3dPivot.localRotation;
        qat *= Quaternion.AngleAxis(-vec.x * 1, Vector3.up);

        _3dPivot.localRotation = qat;
    }

    void onDragOutEvent(GameObject go, Vector2 vec)
    {
        Debug.Log(vec.x);
    }

    void onClickEvent(GameObject go, UIEffectSound sound)
    {
		onJJSoundPlay(sound);

        // Dispatches on the clicked object's name, which must match the object names looked up in
        // onCreate.
        switch(go.name)
        {
            case "btnHeroChange":
                SoundSpeaker.Inst.Play("Sound/UI/sound_basic_button");
                // Opens hero selection and hides the stack behind it; the tutorial advances only
                // while its current group is the hero step.
                LobbyUIController.Inst.setUI(UIKey.HEROSELECT, StackOption.HideBackStack);
                if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.Hero)
                {
                    TutorialMgr.PTR.TutorialNextStep();
                }
                // 방향키 UI 3D일 경우에 2D로 바꿔주고 삭제시킴 
                if (TeamMgmt.Inst._heroSkillManager != null && TeamMgmt.Inst._heroSkillManager.GetActiveState())
                    Utils.Destroy(TeamMgmt.Inst._heroSkillManager.obj);
                break;

            // Background and collider objects have no ItemSlot, so CheckSelected takes its
            // deselect branch.
            case "spBg":
             case "ClipingCollider":
                CheckSelected(go);
                break;
        }
    }

    void onClickSlot(GameObject slot, UIEffectSound sound)
    {
        onJJSoundPlay(sound);
        // 슬롯 선택시 스킬 UI 나와있는 상태에서 바로 슬롯 계속 선택가능하므로 텀둠
        if (TeamMgmt.Inst._heroSkillManager != null && TeamMgmt.Inst._heroSkillManager.GetActiveState())
            Utils.Destroy(TeamMgmt.Inst._heroSkillManager.obj);

        SoundSpeaker.Inst.Play("Sound/UI/sound_select_item");

        // Maps the slot name to the part stored in TeamMgmt.Inst.SelectedParts before the
        // selection is updated.
        switch (slot.name)
        {
            case "HelmetSlot":
                TeamMgmt.Inst.SelectedParts = PartsNew.Helem;
                break;

            case "ArmorSlot":
                TeamMgmt.Inst.SelectedParts = PartsNew.Armor;
                break;

            case "WeaponSlot":
                // For a Noo hero the weapon slot maps to PartsNew.Shield, the same part as the
                // shield slot; any other class gets PartsNew.Weapone.
                if(_eHeroType == HeroType.Noo)
                {
                    TeamMgmt.Inst.SelectedParts = PartsNew.Shield;
                }
                else
                {
                    TeamMgmt.Inst.SelectedParts = PartsNew.Weapone;
                }
                // Only the weapon slot advances the hero tutorial.
                if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.Hero)
                {
                    TutorialMgr.PTR.TutorialNextStep();
                }
                break;

            case "ShieldSlot":
                TeamMgmt.Inst.SelectedParts = PartsNew.Shield;
                break;
        }

        // Runs for every slot click, after the part has been recorded.
        CheckSelected(slot);
    }

    void CheckSelected(GameObject go)
    {
        // Null for the background and collider objects.
        ItemSlot slot = go.GetComponent<ItemSlot>();

        // 다른 아이템 선택시 이전 선택한 아이템을 초기화 시켜 줌
        if (TeamMgmt.Inst.SelectedItem != slot && slot != null)
        {
            ItemSlot prev = TeamMgmt.Inst.SelectedItem;
            if (prev != null)
            {
                prev.SetSelected(false);
            }

            TeamMgmt.Inst.SelectedItem = slot;

            if (slot._pItemInfo == null)
            {
                TeamMgmt.Inst.SelectedItemServerId = 0;
            }
            else
            {
                TeamMgmt.Inst.SelectedItemServerId = slot._pItemInfo.iServerId;
            }

            TeamMgmt.Inst.HeroStatus.hide();
            TeamMgmt.Inst.HeroInventory.show();
            TeamMgmt.Inst.SelectedItem.SetSelected(true);
        }
        else // 같은 아이템 슬롯 눌렀을때 또는 선택 해지 시킬수 있는 값
        {
            if (slot != null)
            {
                slot.SetSelected(false);
            }
            // 명시적으로 넘어오지 않아도 됨, 이 함수에서 다른 슬롯 선택했는지 여부 확인하는 부분에서 처리
            if (TeamMgmt.Inst.SelectedItem != null)
            {
                TeamMgmt.Inst.SelectedItem.SetSelected(false);
                TeamMgmt.Inst.SelectedItem = null;
                TeamMgmt.Inst.SelectedItemServerId = 0;
            }

            TeamMgmt.Inst.HeroInventory.hide();
            TeamMgmt.Inst.HeroStatus.show();
        }
    }

    void SetBattlePoint(HeroInfo heroInfo)
    {
        // Battle point comes from the stats recalculated in SetEquipSlots, the level, a fixed 0
        // and the hero's total skill level-up count, and is shown without decimals.
        int lvUpTotalCount = InfoMgr.PTR.GetSkillLevelUpTotalCount(heroInfo);
        int bp = heroInfo.pStats.GetBattlePoint(heroInfo.iLv, 0, lvUpTotalCount);
        _lbBattlePoint.text = string.Format("{0:0}", bp);
    }
}
