/*
 * Base for in-game HUD controllers. On creation it tags itself, caches the child camera in a
 * static field and builds a hidden message box and loading panel under that camera. Damage,
 * guard-revenge and damage-over-time text share one setup path: get a DamageText, bind the
 * cameras, parent it under the damage root and reset its scale. Each is then handed to a virtual
 * hook that subclasses fill in. Combo queries go through a ComboCalculation created by
 * MakeComboUI, and Escape routes to the abstract pause handler.
 */
using UnityEngine;

public abstract class BaseIngameUI : BaseBehaviour
{
    protected GameObject _gMgr;

    /// <summary>
    /// Static, so every instance shares it and the last one created overwrites it; the cam property
    /// returns this same value.
    /// </summary>
    public static Camera camera;
    protected bool _bIsActiveRevivalPopup = false;
    protected abstract void _OnPause();
    protected abstract void _OnResume();

    protected abstract void SetGuardDamage(I2F1 data);
    protected abstract void SetShieldTypeHpBar(I2B1 data);

    /// <summary>
    /// Left null in PVP, if the combo prefab fails to load, or until MakeComboUI runs;
    /// GetComboCount then reports 0.
    /// </summary>
    protected ComboCalculation ComboCalculation;

    public Camera cam { get { return camera; } }
    public bool ActiveRevivalPopupState { get { return _bIsActiveRevivalPopup; } }

    private Transform _tfGaugeRoot;
    protected MessageBox _mMsgBox;
    public MessageBox MsgBox { get { return _mMsgBox; } }

    public UILoadingPanel mLoading;

    /// <summary>
    /// Subclasses may override this accessor, but SmAddChildGuageUI reads the private field
    /// directly, so the root must be stored through the base setter.
    /// </summary>
    protected virtual Transform tfGaugeRoot { get { return _tfGaugeRoot; } set { _tfGaugeRoot = value; } }

    private NoticeMessagePanel _pNoticeMessagePanel;

    private Transform _tfDamageRoot;
    protected virtual Transform tfDamageRoot { get { return _tfDamageRoot;} set { _tfDamageRoot = value; } }

    protected override void onCreate()
    {
        base.onCreate();

        if (!this.CompareTag("UIController"))
            tag = "UIController";

        // The camera must be resolved first, because MakeMessageBox and MakeLoadingPanel both
        // parent their objects under camera.transform.
        camera = GetComponentInChildren<Camera>();

        DamageUIManager.PTR.Init();
        MakeMessageBox();
        MakeLoadingPanel();
    }

    private void MakeMessageBox()
    {
        _mMsgBox = ResourceMgr.PTR.CreateObject<MessageBox>("Prefab/UINew/MessageBox", camera.transform, new Vector3(0, 0, 500));
        UIPanel panel = _mMsgBox.GetComponent<UIPanel>();
        if (panel != null)
        {
            // Depth 100 keeps the message box below the loading panel at depth 1101, since NGUI
            // draws higher-depth panels on top.
            panel.depth = 100;
        }

        _mMsgBox.hide();
    }

    private void MakeLoadingPanel()
    {
        mLoading = ResourceMgr.PTR.CreateObject<UILoadingPanel>("Prefab/UINew/UILoadingPanel", camera.transform, new Vector3(0, 0, 500));
        UIPanel panel = mLoading.GetComponent<UIPanel>();
        if (panel != null)
        {
            panel.depth = 1101;
        }

        mLoading.hide();
    }

    public void ShowNoticeMessagePanel(string srMsg)
    {
        // Created lazily on first use at z 600, rather than the 500 used by the message box and
        // loading panel, and reused on later calls.
        if (_pNoticeMessagePanel == null)
        {
            _pNoticeMessagePanel = ResourceMgr.PTR.CreateObject<NoticeMessagePanel>("Prefab/UINew/NoticeMessagePanel", camera.transform, new Vector3(0, 0, 600));
        }

        _pNoticeMessagePanel.Show(srMsg);
    }

    protected virtual void OnApplicationPause(bool isPause)
    {
    }

    private void SmSetMgr(GameObject go)
    {
        _gMgr = go;
    }

    protected void MakeComboUI(GameObject parent)
    {
        GameObject comboPrefab = ResourceMgr.PTR.LoadObject("Prefab/UINew/ComboCalulatuion");
        if (comboPrefab == null)
        {
            Debug.LogError("Load Error/" + "Prefab/UINew/ComboCalulatuion");
            return;
        }

        GameObject obj = Instantiate(comboPrefab) as GameObject;

        if (obj == null)
            return;

        Utils.AddChild(parent, obj);

        // In PVP the combo object is still attached to parent but not tracked, so combo queries
        // return 0 there.
        if (PlayMode.eGameMode != GameMode.PVP)
            ComboCalculation = obj.GetComponent<ComboCalculation>();
    }

    public virtual void SmPlayerHitEnemyEvent()
    { }

    public int GetComboCount()
    {
        if (ComboCalculation == null)
        {
            return 0;
        }
        return ComboCalculation.Combo;
    }

    public bool CheckComboActiv()
    {
        return ComboCalculation.ComboCheck;
    }

    public void setComboActiv(bool result)
    {
        ComboCalculation.ComboCheck = result;
    }

    /// <summary>
    /// Each call gets a new DamageText and sets an upward drift of 300 per second. It binds the
    /// world and UI cameras, reparents the text under _tfDamageRoot with unit scale, then passes it
    /// to the _OnPrintDmg hook, which does nothing in the base class.
    /// </summary>
    public void SmPrintDmg(Actor actor, int dmg, bool critical = false, Actor attaker = null)
    {
        DamageText dText = DamageUIManager.PTR.NewDamgeUI();

        if (dText == null)
            return;

        GameObject god = dText.gameObject;
        if (god == null)
            return;

        dText.upSpeedPreSec = 300f;
        dText.SetCamera(Camera.main, cam);
        god.transform.parent = _tfDamageRoot.transform;
        // Setting transform.parent keeps world scale, so local scale is forced back to one under
        // the new root.
        god.transform.localScale = Vector3.one;
        _OnPrintDmg(actor, dmg, critical, dText, attaker);
    }

    public void SmPrintGuardRevenge(Actor actor)
    {
        DamageText dText = DamageUIManager.PTR.NewDamgeUI();

        if (dText == null)
            return;

        Transform t = dText.transform;

        if (t == null)
            return;

        dText.upSpeedPreSec = 300f;
        dText.SetCamera(Camera.main, cam);
        t.parent = _tfDamageRoot.transform;
        t.localScale = Vector3.one;
        OnPrintGuardRevenge(actor, dText);
    }

    protected virtual void _OnPrintDmg(Actor actor, int dmg, bool critical, DamageText dText, Actor attaker = null)
    { }

    protected virtual void OnPrintGuardRevenge(Actor actor, DamageText dText)
    { }

    public void SmPrintDot(Actor actor, int dmg, DotType type)
    {
        // Unlike SmPrintDmg, damage-over-time text is loaded through ResourceMgr.LoadUIGo on each
        // call rather than taken from DamageUIManager, and no upward speed is set.
        GameObject res = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/DamageText");
        if (res == null)
            return;

        DamageText dText = res.GetComponent<DamageText>();
        if (dText == null)
            return;

        dText.SetCamera(Camera.main, cam);
        res.transform.parent = _tfDamageRoot.transform;
        res.transform.localScale = Vector3.one;
        _OnPrintDot(actor, dmg, type, dText);
    }

    protected virtual void _OnPrintDot(Actor actor, int dmg, DotType type, DamageText dText)
    { }

    public virtual void SwitchUIVisible(bool isOn)
    {
        ActionUI.SwitchActionAlpha(obj, !isOn);
    }

    public virtual void SmUpdateHpUi(Actor actor)
    { }

    public void SmAddChildGuageUI(Transform gauge)
    {
        if (gauge == null)
            return;

        // A null gauge is ignored; otherwise the parent is set, Utils.Attach is called with the
        // same root, and ResetTransform is applied last.
        gauge.parent = _tfGaugeRoot;
        Utils.Attach(gauge, _tfGaugeRoot);
        gauge.ResetTransform();
    }

    public virtual void ReceiveBuff(Actor actor, int skillId)
    { }
    public virtual void RemoveBuff(Actor actor, int skillId)
    { }

    public virtual void SmVisibleActor(Actor obj)
    { }

    public virtual void SmInVisibleActor(Actor obj)
    { }

    public void Update()
    {
        // Unity also reports the Android back button as Escape, so key-up on either pauses through
        // the subclass's _OnPause.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            _OnPause();
        }
    }
}
