/*
 * One entry of a VIP reward box: an icon, a name, an amount label and a tooltip shown on press.
 * SetItemData or SetMercenaryData look up the table row and its localized name, fill the labels
 * through SetData, and store the matching table id with the tooltip kind. Pressing the icon
 * background creates a Tooltip under it, fills it for the equip item, etc item or mercenary kind
 * at the icon's screen position, and starts an alpha action on it. Item and mercenary ids are kept
 * in separate fields, so only the one matching the current kind is read.
 */
using UnityEngine;

/// <summary>
/// VIP 보상상자 물품 하나에 대한 UI.
/// </summary>

public class VipGitfBoxListItem : BaseBehaviour
{
    /// <summary>
    /// icon
    /// </summary>
    UISprite _spIcon;

    UILabel _lbName;

    UILabel _lbAmount;

    /// <summary>
    /// 아이콘 그라운드.
    /// </summary>
    UISprite _spIconBg;

    /// <summary>
    /// tooltip object
    /// </summary>
    GameObject _goTooltip;

    // Tooltip type
    eTooltipType _eTooltipType;
    /// <summary>
    /// tooltip type 이 equip item 일때 보여줄 item tbl id
    /// </summary>
    int _iItemTblId;
    /// <summary>
    /// tooltip type 이 mercenary 일때 보여줄 merc tbl id
    /// </summary>
    int _iMercTblId;
    /// <summary>
    /// tooltip type
    /// </summary>
    enum eTooltipType
    {
        NONE = 0,
        EQUIP_ITEM,   // 착용가능 아이템
        ETC_ITEM,     // 기타 아이템
        MERCENARY       // 용병
    }

    protected override void onCreate()
    {
        base.onCreate();

        _spIcon = Utils.GetGameObject(obj, "spIcon").GetComponent<UISprite>();
        _lbName = Utils.GetGameObject(obj, "lbName").GetComponent<UILabel>();
        _lbAmount = Utils.GetGameObject(obj, "lbAmount").GetComponent<UILabel>();
        _spIconBg = Utils.GetGameObject(obj, "Base/spIconBg").GetComponent<UISprite>();

        // Press events on the background sprite are the only input; the labels take none.
        UIEventListener.Get(_spIconBg.gameObject).onPress = this.OnPressed;
    }

    public void SetItemData(int tableId, int amount = 0)
    {
        ItemTbl tbl = ItemTblMgr.PTR.Find(tableId);
        // An unknown table id returns before anything changes, so the entry keeps its earlier data
        // and tooltip kind.
        if (tbl == null)
            return;

        string iconName = tbl.srIcon;
        string itemName;
        StringMgr.PTR.GetItemStr(tbl.i_id, out itemName);

        SetData(iconName, itemName, amount);

        // iuse_character 1 or 2 gives the equip tooltip. Any other value, such as 0, gives the
        // etc-item tooltip.
        _iItemTblId = tableId;
        // 사용용병이 있으면 아이템
        if (tbl.iuse_character == 1 || tbl.iuse_character == 2)
            _eTooltipType = eTooltipType.EQUIP_ITEM;
        else
            _eTooltipType = eTooltipType.ETC_ITEM;
    }

    public void SetMercenaryData(int tableId, int amount = 0)
    {
        MercenaryTbl tbl = MercenaryTblMgr.PTR.Find(tableId);
        // As with items, a missing table row leaves the previous content and kind in place.
        if (tbl == null)
            return;

        string iconName = tbl.srIcon;
        string mercName, grade;
        StringMgr.PTR.GetMercenaryStr(tbl.i_id, out mercName, out grade);

        SetData(iconName, mercName, amount);

        _iMercTblId = tableId;
        _eTooltipType = eTooltipType.MERCENARY;
    }

    private void SetData(string srIcon, string name, int amount = 0)
    {
        _spIcon.SetSpriteSet(srIcon);
        _lbName.text = name;
        // The amount shows as X followed by the integer: 3 gives "X3", and the default gives "X0".
        _lbAmount.text = string.Format("X{0:0}", amount);
    }

    /// <summary>
    /// Acts only on the press edge. Each press creates a fresh Tooltip under the background, and
    /// release does nothing.
    /// </summary>
    private void OnPressed(GameObject btn, bool isPressed)
    {
        if (isPressed == true)
        {
            // got tooltip
            _goTooltip = Tooltip.GetObject(_spIconBg.transform).gameObject;
            ShowTooltip();

            // action
            ActionUI.SwitchActionAlpha(_goTooltip, false, 0.2f);
        }
    }

    private void ShowTooltip()
    {
        Tooltip tooltip = _goTooltip.GetComponent<Tooltip>();
        Vector2 bgSize = _spIconBg.localSize;
        Vector3 pos = GetScreenPos();
        // Only the x scale is passed, so the background is taken to be scaled evenly.
        float scale = _spIconBg.transform.localScale.x;

        tooltip.SetParent(_spIconBg.gameObject);

        // A NONE kind, left when no setter has succeeded, matches no case, and the tooltip is left
        // unfilled.
        switch (_eTooltipType)
        {
            case eTooltipType.EQUIP_ITEM:
                tooltip.SetEquipItemInfo(_iItemTblId, bgSize, pos, scale, Tooltip.eShowDirection.BASIC);
                break;
            case eTooltipType.ETC_ITEM:
                tooltip.SetEtcItemInfo(_iItemTblId, bgSize, pos, scale, Tooltip.eShowDirection.BASIC);
                break;
            case eTooltipType.MERCENARY:
                // Mercenaries pass the stored mercenary table id and a fixed 1 before the
                // direction.
                tooltip.SetMercenarytInfo(_iMercTblId, bgSize, pos, scale, 1, Tooltip.eShowDirection.BASIC);
                break;
        }

    }

    /// <summary>
    /// Projects this object's position through the UI camera, found by name out of game and
    /// otherwise PlayMode's. It then moves the origin to the screen center: on a 1920x1080 camera,
    /// pixel (960, 540) becomes (0, 0), with z set to 0.
    /// </summary>
    private Vector3 GetScreenPos()
    {
        Camera cam;
        if (InfoMgr.PTR.gameMode == GameMode.OUT_GAME)
            cam = GameObject.Find("Cam03.UI").GetComponent<Camera>();
        else
            cam = PlayMode.mUi.cam;

        Vector3 pos = cam.WorldToScreenPoint(this.transform.position);
        float x = pos.x - (cam.pixelWidth / 2f);
        float y = pos.y - (cam.pixelHeight / 2f);
        pos = new Vector3(x, y, 0f);

        return pos;
    }
}
