/*
 * Hero management panel that caches its equipment, status and inventory subpanels, holds the
 * currently selected item, and routes tab clicks and the back button to other lobby screens.
 * onCreate sets the static Inst, finds the subpanels and hooks each child of Tabs to onClickTabs.
 * Becoming the top panel shows equipment and status and hides inventory. GetParts and GetCategory
 * read the selected item's table row to classify it.
 */
using UnityEngine;

public class TeamMgmt : UIBase.MainPanel
{
    public enum TeamMgmtKey
    {
        NONE,
        HERO_EQUIPMENT,
        HERO_STATUS,
        HERO_INVENTORY,
        HERO_SKILL,
        POTION_POPUP,
    }

    const string _strPath = "TeamMgmt/";
    /// <summary>
    /// Assigned in onCreate, so it refers to the most recently created panel.
    /// </summary>
    public static TeamMgmt Inst;

    HeroEquipments _heroEquipments;
    HeroStatus _heroStatus;
    HeroInventory _heroInventory;

    public HeroEquipments HeroEquipment { get { return _heroEquipments; } }
    public HeroStatus HeroStatus { get { return _heroStatus; } }
    public HeroInventory HeroInventory { get { return _heroInventory; } }


	[SerializeField] PartsNew _pSelectedParts;
	[SerializeField] ItemSlot _pSelectedItem;
    [SerializeField] int _iSeletedItemServerId;

    public PartsNew SelectedParts { get { return _pSelectedParts; } set { _pSelectedParts = value; } }
    public ItemSlot SelectedItem { get { return _pSelectedItem; } set { _pSelectedItem = value; } }
    public int SelectedItemServerId { get { return _iSeletedItemServerId; } set { _iSeletedItemServerId = value; } }

    public HeroSkillManager _heroSkillManager;

    Vector3 _vecLeft = new Vector3(-333f, 0, 0);
    Vector3 _vecRight = new Vector3(288f, -71f, 0);

    protected override void onCreate()
    {
        base.onCreate();

        Inst = this;

        _heroEquipments = Utils.GetGameObject(obj, "HeroEquipments").GetComponent<HeroEquipments>();
        _heroStatus = Utils.GetGameObject(obj, "HeroStatus").GetComponent<HeroStatus>();
        _heroInventory = Utils.GetGameObject(obj, "HeroInventory").GetComponent<HeroInventory>();

        GameObject tabs = Utils.GetGameObject(base.gameObject, "Tabs");

        foreach (Transform t in tabs.transform)
        {
            UIEventListener.Get(t.gameObject).onJJClick = onClickTabs;
        }
    }

    public override void onTopRegistered(UIKey topPanel)
    {
        base.onTopRegistered(topPanel);

		_heroEquipments.show();
		_heroStatus.show();
		_heroInventory.hide();
    }

    public override bool onBackPressed()
    {
        // The skill manager is destroyed before either back branch, so it is gone whether back
        // returns to the inventory screen or goes home.
        if ( _heroSkillManager != null )
            Utils.Destroy(_heroSkillManager);


		//탐색창에서 넘어온 경우 탐색창 으로 이동.
        if (LobbyUIController.Inst.prevKey == UIKey.Inven)
        {
            return base.onBackPressed();
        }

        // tutorial check
        if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.Hero)
            TutorialMgr.PTR.TutorialNextStep();

        // Every other back press clears the UI stack, opens Home and reports the press as handled.
        LobbyUIController.Inst.setUI( UIKey.Home, StackOption.ClearStack );
        return true;
    }

    void onClickTabs(GameObject btn, UIEffectSound sound)
    {
        onJJSoundPlay(sound);

        // The skill manager is hidden first; if GetEmptySkillSlotState returns false the click
        // stops here, after the click sound but before the button sound and navigation.
        if ( _heroSkillManager != null )
            _heroSkillManager.hide();

        if (_heroSkillManager != null && !_heroSkillManager.SkillSwap.GetEmptySkillSlotState())
            return;

        SoundSpeaker.Inst.Play("Sound/UI/sound_basic_button");

        // Tabs are matched by GameObject name and opened with HideBackStack; a child of Tabs with
        // any other name plays the sound but changes nothing.
        switch (btn.name)
        {
            case "tabMercenary":
                LobbyUIController.Inst.setUI(UIKey.Merc, StackOption.HideBackStack);
                break;

            case "tabTransformer":
                LobbyUIController.Inst.setUI(UIKey.TRANSFORMERMANAGE, StackOption.HideBackStack);
                break;

            case "tabTeamManage":
                LobbyUIController.Inst.setUI(UIKey.Team, StackOption.HideBackStack);
                break;

            case "tabRebirth":
                LobbyUIController.Inst.setUI(UIKey.Rebirth, StackOption.HideBackStack);
                break;
        }
    }

    /// <summary>
    /// Returns Invalid when nothing is selected or the item's table id has no row; otherwise casts
    /// the row's iParts to PartsNew.
    /// </summary>
    public PartsNew GetParts()
    {
        if (_pSelectedItem == null)
        {
            return PartsNew.Invalid;
        }

        int itemTblId = _pSelectedItem._iItemTblId;

        ItemTbl _tbldata = ItemTblMgr.PTR.Find(itemTblId);

        if (_tbldata == null)
        {
            return PartsNew.Invalid;
        }

        return (PartsNew)_tbldata.iParts;
    }
    /// <summary>
    /// Same lookup as GetParts, casting iinfo_category and falling back to NONE.
    /// </summary>
    public ItemCategory GetCategory()
    {
        if (_pSelectedItem == null)
        {
            return ItemCategory.NONE;
        }

        int itemTblId = _pSelectedItem._iItemTblId;

        ItemTbl _tbldata = ItemTblMgr.PTR.Find(itemTblId);

        if (_tbldata == null)
        {
            return ItemCategory.NONE;
        }

        return (ItemCategory)_tbldata.iinfo_category;
    }
}
