/*
 * Shows a popup of three potion slots with their counts, lets the player pick one, and reports the
 * choice through the callback given to show. onCreate caches the labels and overlays and sends
 * every click target, including the fade background, to one handler that dispatches on the clicked
 * object's name. Selection state lives in _ePotionType and _pSelectedPotion. After each click the
 * handler redraws the selection marks, looks the selected item up again and works out which of the
 * Equip and Release buttons are dimmed. hide clears that state, so each opening starts with
 * nothing selected.
 */
using UnityEngine;

public class HeroManageMyPotionListPopup : BaseAlert
{
    /// <summary>
    /// Item looked up from the selected potion type; null when nothing is selected or no item
    /// record exists for that type, which dims both buttons.
    /// </summary>
    private ItemInfo            _pSelectedPotion;
    private UILabel             _lbBigPotionCnt;    
    private UILabel             _lbMediumPotionCnt; 
    private UILabel             _lbSmallPotionCnt;

    private GameObject          _goBigPotionSelected;
    private GameObject          _goMediumPotionSelected;   
    private GameObject          _goSmallPotionSelected;

    PotionType                  _ePotionType;

    private GameObject          _goBigPotionDim;
    private GameObject          _goMediumPotionDim;   
    private GameObject          _goSmallPotionDim;

    private GameObject          _goBtnEquipDim;
    private GameObject          _goBtnReleaseDim;

    /// <summary>
    /// Replaced on every show; Equip passes the selected item and Release passes null.
    /// </summary>
    System.Action<ItemInfo>     _cbEqupPotion;

    protected override void onCreate()
    {
        base.onCreate();

        _lbBigPotionCnt = Utils.GetGameObject(gameObject, "Slots/BigPotion/lbCnt").GetComponent<UILabel>();
        _lbMediumPotionCnt = Utils.GetGameObject(gameObject, "Slots/MediumPotion/lbCnt").GetComponent<UILabel>();
        _lbSmallPotionCnt = Utils.GetGameObject(gameObject, "Slots/SmallPotion/lbCnt").GetComponent<UILabel>();

        _goBigPotionSelected = Utils.GetGameObject(gameObject, "Slots/BigPotion/spSelected");
        _goMediumPotionSelected = Utils.GetGameObject(gameObject, "Slots/MediumPotion/spSelected");
        _goSmallPotionSelected = Utils.GetGameObject(gameObject, "Slots/SmallPotion/spSelected");

        _goBigPotionDim = Utils.GetGameObject(gameObject, "Slots/BigPotion/spDim");
        _goMediumPotionDim = Utils.GetGameObject(gameObject, "Slots/MediumPotion/spDim");
        _goSmallPotionDim = Utils.GetGameObject(gameObject, "Slots/SmallPotion/spDim");

        _goBtnEquipDim = Utils.GetGameObject(gameObject, "Buttons/btnEquip/spDim");
        _goBtnReleaseDim = Utils.GetGameObject(gameObject, "Buttons/btnRelease/spDim");

        // All six targets share OnClickSelectPotion, which tells them apart only by GameObject
        // name, so renaming one of these nodes in the hierarchy silently disconnects its action.
        GameObject go = Utils.GetGameObject(gameObject, "Base/spFadeBg");
        UIEventListener.Get(go).onClick = OnClickSelectPotion;

        go = Utils.GetGameObject(gameObject, "Slots/BigPotion");
        UIEventListener.Get(go).onClick = OnClickSelectPotion;

        go = Utils.GetGameObject(gameObject, "Slots/MediumPotion");
        UIEventListener.Get(go).onClick = OnClickSelectPotion;

        go = Utils.GetGameObject(gameObject, "Slots/SmallPotion");
        UIEventListener.Get(go).onClick = OnClickSelectPotion;

        go = Utils.GetGameObject(gameObject, "Buttons/btnEquip");
        UIEventListener.Get(go).onClick = OnClickSelectPotion;

        go = Utils.GetGameObject(gameObject, "Buttons/btnRelease");
        UIEventListener.Get(go).onClick = OnClickSelectPotion;

        obj.SetActive(false);
    }

    public void show(System.Action<ItemInfo> cbEquip)
    {
        gameObject.SetActive(true);
        // Counts and dim overlays are refreshed on every opening, so they reflect inventory
        // changes made while the popup was closed.
        UpdatePotionInfo();
        SetButtonDim();

        _cbEqupPotion = cbEquip;
    }

    public override void hide()
    {
        base.hide();

        obj.SetActive(false);

        // Clearing both selection fields and the marks means the next show starts with no potion
        // selected, and its SetButtonDim call then dims both buttons.
        _pSelectedPotion = null;

        _ePotionType = PotionType.NONE;
        SetPotionSeletedIcon(_ePotionType);
    }

    void UpdatePotionInfo()
    {
        SetPotionCount();
    }

    void SetPotionCount()
    {
        // Counts default to zero when no item record exists, so a missing item shows 0 and gets
        // its dim overlay.
        int iBigPotionCnt = 0;
        int iMediumPotionCnt = 0;
        int iSmallPotionCnt = 0;

        ItemInfo pItemInfo = InfoMgr.PTR.GetItemInfoFromItemId(1);
        if (pItemInfo != null)
            iBigPotionCnt = pItemInfo.iCount;

        pItemInfo = InfoMgr.PTR.GetItemInfoFromItemId(2);
        if (pItemInfo != null)
            iMediumPotionCnt = pItemInfo.iCount;

        pItemInfo = InfoMgr.PTR.GetItemInfoFromItemId(3);
        if (pItemInfo != null)
            iSmallPotionCnt = pItemInfo.iCount;

        _lbBigPotionCnt.text = string.Format("{0}", iBigPotionCnt);
        _lbMediumPotionCnt.text = string.Format("{0}", iMediumPotionCnt);
        _lbSmallPotionCnt.text = string.Format("{0}", iSmallPotionCnt);

        // 포션의 모프가 없는 경우.
        if (iBigPotionCnt <= 0)
            _goBigPotionDim.SetActive(true);
        else
            _goBigPotionDim.SetActive(false);

        if (iMediumPotionCnt <= 0)
            _goMediumPotionDim.SetActive(true);
        else
            _goMediumPotionDim.SetActive(false);

        if (iSmallPotionCnt <= 0)
            _goSmallPotionDim.SetActive(true);
        else
            _goSmallPotionDim.SetActive(false);
    }

    void OnClickSelectPotion(GameObject go)
    {
        // Potion slots only change the selected type, while Equip, Release and the background
        // close the popup. The code after the switch runs in every case, including those that
        // called hide, so it then redraws using the NONE type that hide set.
        switch(go.name)
        {
            case "spFadeBg":
                hide();
                break;
            case "BigPotion":
                _ePotionType = PotionType.Max;
                break;
            case "MediumPotion":
                _ePotionType = PotionType.Medium;
                break;
            case "SmallPotion":
                _ePotionType = PotionType.Small;
                break;
            case "btnEquip":
                // Equip does nothing until the lookup below has found an item for the selected
                // type, so choosing a slot with no item record leaves Equip inert.
                if (_pSelectedPotion == null)
                    break;
                _cbEqupPotion(_pSelectedPotion);
                hide();
                break;
            case "btnRelease":
                // Release reports null to the callback whether or not anything is selected.
                _cbEqupPotion(null);
                hide();
                break;
        }

        SetPotionSeletedIcon(_ePotionType);

        // The enum's integer value is used directly as the item id, in the same id space
        // SetPotionCount queries; selecting Medium, for example, looks up the item whose id equals
        // (int)PotionType.Medium.
        _pSelectedPotion = InfoMgr.PTR.GetItemInfoFromItemId((int)_ePotionType);

        SetButtonDim();
    }

    /// <summary>
    /// Shows at most one selection mark; NONE hides all three, and any unlisted value leaves the
    /// marks as they were.
    /// </summary>
    void SetPotionSeletedIcon(PotionType ePotionType)
    {
        switch(ePotionType)
        {
            case PotionType.Max:
                _goBigPotionSelected.SetActive(true);
                _goMediumPotionSelected.SetActive(false);
                _goSmallPotionSelected.SetActive(false);
                break;
            case PotionType.Medium:
                _goBigPotionSelected.SetActive(false);
                _goMediumPotionSelected.SetActive(true);
                _goSmallPotionSelected.SetActive(false);
                break;
            case PotionType.Small:
                _goBigPotionSelected.SetActive(false);
                _goMediumPotionSelected.SetActive(false);
                _goSmallPotionSelected.SetActive(true);
                break;
            case PotionType.NONE:
                _goBigPotionSelected.SetActive(false);
                _goMediumPotionSelected.SetActive(false);
                _goSmallPotionSelected.SetActive(false);
                break;
        }
    }

    void SetButtonDim()
    {
        // Reads the equipped potion id of the currently played hero on every call, so an equip
        // made through the callback is seen the next time this runs.
        HeroInfo pHeroInfo = InfoMgr.PTR.PlayHero();
        int iEquipPotionItemId = pHeroInfo.pEquip.iPotion;
        
        // If the selected potion is already equipped, Equip dims and Release stays active. If it
        // is selected but not equipped, Equip is active and Release dims. If nothing is selected,
        // both dim.
        if (_pSelectedPotion != null)
        {
            if (_pSelectedPotion.iTableID == iEquipPotionItemId)
            {
                _goBtnEquipDim.SetActive(true);
                _goBtnReleaseDim.SetActive(false);
            }
            else if(_pSelectedPotion != null)
            {
                _goBtnEquipDim.SetActive(false);
                _goBtnReleaseDim.SetActive(true);
            }               
        }
        else
        {
            if (_pSelectedPotion == null)
            {
                _goBtnEquipDim.SetActive(true);
                _goBtnReleaseDim.SetActive(true);
            }
        }
    }
}
