/*
 * Runs the mercenary management screen as a sub-stack main panel whose child views (list, detail,
 * enchant, evolve) are pushed and popped by mStackController. registerUI builds the child views
 * and registers them under their stack keys; onAddStack then always starts at the list. The panel
 * also hosts the shared 3D model under trfModelRoot and a front camera for overlay views, and
 * keeps per-visit state (selected team position, item being equipped) that onPopStack resets. Back
 * presses walk the child stack first and then return to the lobby home screen.
 */
using UnityEngine;

public class UIRootMercManagePanel : UIBase.SubStackMainPanel<UIRootMercManagePanel.MercUIStack, UIRootMercManagePanel.MercManageChildPanel>
{
    [SerializeField] UnityEngine.Camera mModelCamera;
    [SerializeField] UnityEngine.Camera mFrontCamera;
    /// <summary>
    /// Parent for the single displayed mercenary model; registerModel and ClearModel empty it
    /// before use.
    /// </summary>
    Transform trfModelRoot;

    MercStateView mMercStateView;
    MercDetailView mMercDetailView;
    MercEvolveView mEvolveView;
    MercEnchantView mEnchantView;

    public SelectedMerc eTeamPosition
    {
        get { return _eSelMerc; }
    }
    /// <summary>
    /// Set by setMercSettingView and reset to NONE when the panel is popped.
    /// </summary>
    private SelectedMerc _eSelMerc = SelectedMerc.NONE;

    protected override void onCreate()
    {
        base.onCreate();
        trfModelRoot = ObjectUtils.GetChild(this, "Character/Pivot");
        GameObject tabsGo = Utils.GetGameObject(gameObject, "Tabs");
        foreach (Transform child in tabsGo.transform)
        {
            // Every child of "Tabs" gets the same handler, which tells the tabs apart by object
            // name.
            UIEventListener.Get(child.gameObject, UIEffectSound.NONE).onJJClick = onClickTabs;
        }
    }

    public enum MercUIStack
    {
        MercList,
        MercDetail,
        Enchant,
        Evolve,
		Rebirth,
    }

    public override void onAddStack(UIKey topPanel)
    {
        // The base is always given UIKey.Home, whatever topPanel was passed in.
        base.onAddStack(UIKey.Home);
        // ClearStack makes each visit start from the mercenary list with no earlier child views
        // left.
        mStackController.setUI(MercUIStack.MercList, StackOption.ClearStack);

        // Records where the model root appears in the model camera's viewport when the panel
        // opens.
        baseViewport = mModelCamera.WorldToViewportPoint(trfModelRoot.position);
    }

    public override void onPopStack(UIKey topPanel)
    {
        base.onPopStack(topPanel);
        // Clearing the child stack and the equip/selection state means the next visit does not
        // carry over this one's mode.
        mStackController.clearStack();

		lEquipItemId = 0;
		_eSelMerc = SelectedMerc.NONE;
    }

    public override bool onBackPressed()
    {
        // During the team tutorial, a back press also advances the tutorial by one step before
        // normal handling.
        if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.Team)
        {
            TutorialMgr.PTR.TutorialNextStep();
        }

        // With more than one child view stacked, back only returns to the previous child and
        // reports the press as handled.
        if (mStackController.count > 1)
        {
            mStackController.goPrev();
            return true;
        }
        else if (mStackController.count == 1)
        {
            // When the panel was reached from one of these screens, back goes straight to the home
            // screen and returns false.
            if(LobbyUIController.Inst.prevKey == UIKey.TEAMMANAGE ||
                LobbyUIController.Inst.prevKey == UIKey.Team ||
                LobbyUIController.Inst.prevKey == UIKey.TRANSFORMERDETAIL ||
                LobbyUIController.Inst.prevKey == UIKey.TRANSFORMERMANAGE ||
                LobbyUIController.Inst.prevKey == UIKey.Merc)
            {
                LobbyUIController.Inst.setUI(UIKey.Home, StackOption.ClearStack);
                InfoMgr.PTR.ClearNewAddMercenaryList();
                LobbyUIController.Inst.CheckMainLobbyAlarm();
                return false;
            }

            MercManageChildPanel pPanel = mStackController.topValue;
            if (pPanel != null)
            {
                LobbyUIController.Inst.setUI(UIKey.Home, StackOption.ClearStack);
                InfoMgr.PTR.ClearNewAddMercenaryList();
                LobbyUIController.Inst.CheckMainLobbyAlarm();
            }
            // The top child decides the result; when it returns false the child stack is cleared
            // too.
            bool ret = pPanel.onBackPressed();

            if (!ret)
                mStackController.clearStack();
            return ret;
        }
        return false;
    }

    public override void onSetClosed(MercUIStack key, MercManageChildPanel uiPanel)
    {
        base.onSetClosed(key, uiPanel);
        uiPanel.hide();
    }

    public override void onSetOpened(MercUIStack key, MercManageChildPanel uiPanel)
    {
        base.onSetOpened(key, uiPanel);

        uiPanel.show(this);
    }

    public void setItemEquipMode(long itemId)
    {
        lEquipItemId = itemId;
        // The item id is stored before the list is shown, so the list view can read it when it
        // opens.
        setUI(MercUIStack.MercList, StackOption.ClearStack);
    }

    public void setMercSettingView(SelectedMerc value)
    {
        _eSelMerc = value;
    }

    #region 카메라 뷰

    public Vector3 baseViewport;
    #endregion

    //--------------------------------------------------------------------------------

    public long lEquipItemId = 0;

    //--------------------------------------------------------------------------------

    private void onClickTabs(GameObject go, UIEffectSound sound)
    {
        onJJSoundPlay(sound);
        switch (go.name)
        {
            case "tabTeamManage":
                LobbyUIController.Inst.setUI(UIKey.Team, StackOption.HideBackStack);
                break;

            case "tabHero":
                LobbyUIController.Inst.setUI(UIKey.TEAMMANAGE, StackOption.HideBackStack);
                break;

            case "tabTransformer":
                LobbyUIController.Inst.setUI(UIKey.TRANSFORMERMANAGE, StackOption.HideBackStack);
                break;

            case "tabRebirth":
                LobbyUIController.Inst.setUI(UIKey.Rebirth, StackOption.HideBackStack);
                break;

        }
    }

    void loadChildViews()
    {
        // The state view is added as a component on the list view's object rather than loaded from
        // its own prefab.
        MercListView mercListView = ResourceMgr.PTR.CreateObject<MercListView>("Prefab/UINew/MercListView", trf, Vector3.zero);
        mMercStateView = ObjectUtils.AddComponent<MercStateView>(mercListView.gameObject);
        
        mMercDetailView = ResourceMgr.PTR.CreateObject<MercDetailView>("Prefab/UINew/MercDetailView", trf, Vector3.zero);
        // Evolve and enchant views sit under the front camera at z 1000, the same placement
        // registerFrontCamera uses.
        mEvolveView = ResourceMgr.PTR.CreateObject<MercEvolveView>("Prefab/UINew/MercEvolveView", mFrontCamera.transform, new Vector3(0, 0, 1000));
        mEnchantView = ResourceMgr.PTR.CreateObject<MercEnchantView>("Prefab/UINew/MercEnchantView", mFrontCamera.transform, new Vector3(0, 0, 1000));

        int iDepth = 2;
        mMercStateView.setDepth(iDepth);
        mMercDetailView.setDepth(iDepth);
        mEvolveView.setDepth(iDepth);
        mEnchantView.setDepth(iDepth);

        // All views start hidden; onSetOpened shows only the one the stack controller opens.
        mMercStateView.hide();
        mMercDetailView.hide();
        mEvolveView.hide();
        mEnchantView.hide();
    }


    protected override void registerUI()
    {
        // The views must exist before registration, since each stack key is bound to an instance
        // created here.
        loadChildViews();

        // Four keys are registered here; the Rebirth tab instead switches the lobby to a separate
        // screen.
        mStackController.registerUI(MercUIStack.MercList, mMercStateView);
        mStackController.registerUI(MercUIStack.MercDetail, mMercDetailView);
        mStackController.registerUI(MercUIStack.Enchant, mEnchantView);
        mStackController.registerUI(MercUIStack.Evolve, mEvolveView);
    }

    public void registerFrontCamera(GameObject go)
    {
        go.transform.parent = mFrontCamera.transform;
        go.transform.localPosition = new Vector3(0, 0, 1000);

        // Anchors are pointed at the front camera and enabled so they lay out against that camera.
        UIAnchor[] anchors = go.GetComponentsInChildren<UIAnchor>();
        foreach (var anchor in anchors)
        {
            anchor.uiCamera = mFrontCamera;
            anchor.enabled = true;
        }
    }

    public GameObject registerModel(int svrId)
    {
        // The old model is removed even when the lookups below fail, so a null return leaves the
        // root empty.
        ObjectUtils.ClearChilds(trfModelRoot);

        MercenaryInfo info = InfoMgr.PTR.GetMercenaryInfo(svrId);
        if(info == null)
        {
            return null;
        }
        GameObject mercGo = TeamMgr.CreateMercenaryGo(ref info, svrId);
        if(mercGo == null)
        {
            return null;
        }
        Utils.Attach(mercGo.transform, trfModelRoot);
        ObjectUtils.ResetTransform(mercGo);
        ObjectUtils.SetLayerAllChildren(mercGo, 13);
        // Reset to the pivot and then turned half a turn around Y, as in the info popup's model
        // setup.
        mercGo.transform.Rotate(0, 180, 0);

        return mercGo;
    }

    public void ClearModel()
    {
        ObjectUtils.ClearChilds(trfModelRoot);
    }

    public class MercManageChildPanel : BaseBehaviour, UIBase.IActiveControlable<UIRootMercManagePanel>, 
                                    UIStackNamespace.IUIStackable<UIRootMercManagePanel.MercUIStack>, UIBase.IClosable
    {
        /// <summary>
        /// Set by show, so it is only available after the child has been shown once.
        /// </summary>
        protected UIRootMercManagePanel mRoot;

        public virtual void show(UIRootMercManagePanel root)
        {
            ObjectUtils.SetActive(obj, true);
            mRoot = root;
        }

        public virtual void hide()
        {
            ObjectUtils.SetActive(obj, false);
        }

        public virtual bool onBackPressed()
        {
            return false;
        }

        public virtual void setDepth(int depth)
        {
            // Requires a UIPanel on the same object; without one GetComponent returns null and
            // this line throws.
            GetComponent<UIPanel>().depth = depth;
        }

        public virtual void onAddStack(MercUIStack topPanel) { }
        public virtual void onPopStack(MercUIStack topPanel) { }
        public virtual void onTopRegistered(MercUIStack topPanel) { }
        public virtual void onTopReleased(MercUIStack topPanel) { }

        public virtual void onClickEvent(GameObject btn) { }
    }

}
