/*
 * Shows one enchant material as an item slot icon, a have/need amount label and a dim overlay.
 * onCreate finds the children and builds a 0.6-scale ItemSlot with its BoxCollider disabled, so
 * the slot takes no clicks. setItem fills the slot at depth 30 and writes the amount. reset hides
 * the selection sprite, the slot and the label until the next setItem.
 */
using UnityEngine;

public class MercEnchantMaterials : BaseBehaviour
{

	private UISprite sprActive;

	private Transform _tfItemSlotPivot;
	private ItemSlot _pItemSlot;
	private UILabel _lbAmount;
	private UISprite _spDim;

	protected override void onCreate()
	{
		base.onCreate();
		sprActive = ObjectUtils.GetChild<UISprite>(this.trf, "spr_selected");

		
		_tfItemSlotPivot = Utils.GetGameObject(this.gameObject, "ItemSlotPivot").transform;
		_pItemSlot = ItemSlot.GetObject(_tfItemSlotPivot, 0.6f);
		_pItemSlot.GetComponent<BoxCollider>().enabled = false;
        
        _lbAmount = Utils.GetGameObject(obj, "lbAmount").GetComponent<UILabel>();
        _spDim = Utils.GetGameObject(obj, "spDim").GetComponent<UISprite>();
	}

	public void reset()
	{
		ObjectUtils.SetActive(this.sprActive, false);
		ObjectUtils.SetActive(this._pItemSlot, false);
		ObjectUtils.SetActive(this._lbAmount, false);
	}

	public void setItem(ItemInfo info, int amount)
	{
		setItem(info.iTableID, info.iEnchant, info.iCount, info.iLv, amount);
	}

	public void setItem(int itemTblId, int grade, int count, int itemLv, int needAmount)
	{
		// Returns before touching anything if onCreate has not built the slot yet.
		if (_pItemSlot == null)
			return;
        _pItemSlot.SetSlotItem(itemTblId, 0, grade, itemLv);
        _pItemSlot.SetDepth(30);

        SetAmount(count, needAmount);

		ObjectUtils.SetActive(_pItemSlot, true);
	}

    /// <summary>
    /// A need of zero or less hides the dim sprite and shows only the held count. Otherwise it
    /// shows held/need, coloring the held part red when short: held 3 and need 5 gives
    /// [A30D0D]3[-]/5, while held 5 and need 5 uses the light E6E6F4 color.
    /// </summary>
    private void SetAmount(int havingAmount, int needAmount)
    {
        if (needAmount <= 0)
        {
            _spDim.gameObject.SetActive(false);
            _lbAmount.text = string.Format("[E6E6F4]{0}[-]", havingAmount);
            return;
        }

        if (havingAmount < needAmount)
        {
            _lbAmount.text = string.Format("[A30D0D]{0}[-]/{1}", havingAmount, needAmount);
        }
        else
        {
            _lbAmount.text = string.Format("[E6E6F4]{0}[-]/{1}", havingAmount, needAmount);
        }
    }

    public void SetActiveDimIcon(bool isActive)
    {
        ObjectUtils.SetActive(_spDim, isActive);
    }
}
