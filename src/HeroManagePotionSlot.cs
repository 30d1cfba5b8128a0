/*
 * Shows the potion equipped on a hero in one slot and lets the player change or clear it. show
 * reads the hero's equipped potion id and draws it through EquipPotion. Clicking the slot
 * background opens the popup with EquipPotion as its callback, so a choice made there updates both
 * the icon and the hero's equipped id. The remove button calls EquipPotion with null, which shows
 * a placeholder icon and sets the equipped id to 0.
 */
using UnityEngine;

public class HeroManagePotionSlot : BaseBehaviour
{
    /// <summary>
    /// Assigned from outside this class; onCreate does not look it up.
    /// </summary>
    public HeroManageMyPotionListPopup _potionListPopup;

    private ItemInfo    _equipItem;
    private HeroInfo    _heroInfo;

    private UISprite    _spIcon;
    private UILabel     _lbPotionCnt;
    private UIAtlas     _atNoneIcon;
    private string      _srNoneIcon;

    protected override void onCreate()
    {
        base.onCreate();

        _spIcon = Utils.GetGameObject(gameObject, "spIcon").GetComponent<UISprite>();
        _lbPotionCnt = Utils.GetGameObject(_spIcon.gameObject, "lbPotionCnt").GetComponent<UILabel>();

       GameObject go = Utils.GetGameObject(gameObject, "spSlotBg");
       UIEventListener.Get(go).onClick = onClickEvent;

       go = Utils.GetGameObject(gameObject, "btnRemovePotion");
       UIEventListener.Get(go).onClick = onClickEvent;

       _atNoneIcon = ResourceMgr.PTR.GetAtlas("PbTeamUI");
       _srNoneIcon = "ui_btn_expplus";
    }

    public void show(HeroInfo info)
    {
        // A null argument keeps the hero from the previous call, so show(null) redraws the same
        // hero.
        if(info != null)
            _heroInfo = info;

        // When no item record matches the equipped id, the slot is drawn empty.
        _equipItem = InfoMgr.PTR.GetItemInfoFromItemId(_heroInfo.pEquip.iPotion);
        if (_equipItem != null)
        {
            EquipPotion(_equipItem);
        }
        else
        {
            EquipPotion(null);
        }
    }

    void onClickEvent(GameObject go)
    {
        switch (go.name)
        {
            case "spSlotBg":
                _potionListPopup.show(EquipPotion);
                break;
            case "btnRemovePotion":
                EquipPotion(null);
                break;
        }
    }

    void EquipPotion(ItemInfo item)
    {
        if (item == null)
        {
            _spIcon.atlas = _atNoneIcon;
            _spIcon.spriteName = _srNoneIcon;

            _heroInfo.pEquip.iPotion = 0;
            _lbPotionCnt.gameObject.SetActive(false);

            return;
        }

        _equipItem = item;

        // If the item has no table row, _equipItem still changes, but the icon, count and the
        // hero's equipped id keep their old values.
        ItemTbl itemTbl = ItemTblMgr.PTR.Find(item.iTableID);
        if (itemTbl != null)
        {
            _spIcon.SetSpriteSet(itemTbl.srIcon);
            _lbPotionCnt.gameObject.SetActive(true);
            _lbPotionCnt.text = item.iCount.ToString();

            if (_heroInfo != null)
            {
                // Stores the table id, the same value show later passes back to
                // GetItemInfoFromItemId.
                _heroInfo.pEquip.iPotion = _equipItem.iTableID;
            }
        }
    }
}
