/*
 * Confirmation popup for buying an item or mercenary. Each show overload activates the popup and
 * fills in a name and either a sprite icon or a lazily created ItemSlot. It also sets the price
 * text and currency icon, and keeps the callbacks for the buttons. Ok calls the parameterless ok
 * callback and the int callback with the stored index, and Cancel calls the cancel callback. After
 * either button the popup is hidden, which clears all three callbacks. onCreate looks up the
 * widgets and wires both buttons, so it has to run before any show call.
 */
using UnityEngine;
using System;

// - 문의 창 
public class BuyQuestionBox : BaseAlert
{
	/// <summary>
	/// Created on first need by CreateItemSlot under ItemSlotPivot and reused for every later show.
	/// </summary>
	ItemSlot    _itemSlot;
	UISprite	_spIcon;
	UILabel	    _lbName;
	UISprite    _spPriceIcon;
	UILabel	    _lbPrice;
	UILabel		_lbMsg;

	System.Action _cbBuyOk;
	System.Action _cbBuyCancle;
	
	/// <summary>
	/// Value handed to _cbIBuyOk on Ok: an item index from most overloads, a server id from the
	/// mercenary overload.
	/// </summary>
	int _iBuyIdx;
	Action<int> _cbIBuyOk;

	protected override void onCreate()
	{
		base.onCreate();

		_spIcon = Utils.GetGameObject( gameObject, "spIcon" ).GetComponent<UISprite>();
		_lbName = Utils.GetGameObject( gameObject, "lbItemName" ).GetComponent<UILabel>();
		_spPriceIcon = Utils.GetGameObject( gameObject, "spPriceIcon" ).GetComponent<UISprite>();
		_lbPrice = Utils.GetGameObject( gameObject, "lbPrice" ).GetComponent<UILabel>();
		_lbMsg = Utils.GetGameObject(gameObject,"lbMsg").GetComponent<UILabel>();

		GameObject go = Utils.GetGameObject( gameObject, "btnOk" );
        // Both buttons go to onJJSoundClick, which tells them apart by GameObject name.
        UIEventListener.Get(go).onJJClick = this.onJJSoundClick;
        go = Utils.GetGameObject( gameObject, "btnCancle" );
        UIEventListener.Get(go).onJJClick = this.onJJSoundClick;
	}
    /// <summary>
    /// Callbacks are cleared only here; each show overload sets only the ones it takes, and
    /// onJJSoundClick calls hide after every click.
    /// </summary>
    public override void hide()
	{
		base.hide();
		
		_cbBuyOk = null;
		_cbBuyCancle = null;
		_cbIBuyOk = null;
        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
	}
    public bool ActiveState()
    {
        // activeSelf reports obj's own flag and stays true even when a parent is inactive.
        return obj.activeSelf;
    }

	public void showBuyItemMsgBox(int ItemId,int itemIdx, Action<int> cbOk, System.Action cbCancle)
	{
        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
		// The popup is activated before the lookup, so an unknown ItemId leaves it visible without
		// updating its contents or callbacks.
		ObjectUtils.SetActive(obj, true );

		ItemTbl table = ItemTblMgr.PTR.Find(ItemId);

		if( table == null )
		{
			return;
		}

		if(!_itemSlot)
		{
			CreateItemSlot();
		}

		if(!_itemSlot.gameObject.activeSelf)
		{
			_itemSlot.gameObject.SetActive(true);
		}
		_itemSlot.SetSlotItem( table.i_id, 0, 0, 0 );
		// Overrides the starting depth of 10 set in CreateItemSlot.
		_itemSlot.SetDepth(10001);

		string strName = null;
		StringMgr.PTR.GetItemStr(table.i_id, out strName);
		_lbName.text = strName;
		// This path hides the sprite icon directly rather than through SiwtchItemIconType.
		_spIcon.gameObject.SetActive(false);

		// 전달 받은 idx와 함수를 받는다.
		_iBuyIdx = itemIdx;
		_cbIBuyOk = cbOk;
		_cbBuyCancle = cbCancle;
	}

	public void showBuyItemMsgBox(int ItemId,int count,int itemIdx, Action<int> cbOk, System.Action cbCancle)
	{
        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
		ObjectUtils.SetActive(obj, true );
		
		ItemTbl table = ItemTblMgr.PTR.Find(ItemId);
		
		if( table == null )
		{
			return;
		}
		
		if(!_itemSlot)
		{
			CreateItemSlot();
		}
		
		if(!_itemSlot.gameObject.activeSelf)
		{
			_itemSlot.gameObject.SetActive(true);
		}
		// Same as the overload above except that count reaches SetSlotItem instead of 0.
		_itemSlot.SetSlotItem( table.i_id, count, 0 , 0 );
		_itemSlot.SetDepth(10001);
		
		string strName = null;
		StringMgr.PTR.GetItemStr(table.i_id, out strName);
		_lbName.text = strName;
		_spIcon.gameObject.SetActive(false);
		
		// 전달 받은 idx와 함수를 받는다.
		_iBuyIdx = itemIdx;
		_cbIBuyOk = cbOk;
		_cbBuyCancle = cbCancle;
	}
	public void show( string icon_atlas_sprite, string itemName, MoneyType priceType, int price , Action cbOk, System.Action cbCancle)
	{
        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
		ObjectUtils.SetActive(obj, true );

		// Returns early only when all five widgets are missing; a single missing widget still
		// reaches the lines below.
		if( _spIcon == false
		   && _lbName == false
		   && _spPriceIcon == false
		   && _lbPrice == false
			&& _lbMsg == false)
		{
			return;
		}
				
		// Sprite-icon mode: hides the slot (creating it first if needed) and shows _spIcon.
		SiwtchItemIconType(false);

		_spIcon.SetSpriteSet( icon_atlas_sprite );
		_lbName.text = itemName;
		_lbPrice.text = price.ToString();
		
		SetPriceType( priceType );
		
		// This overload stores the parameterless ok callback, so Ok passes no index to it.
		_cbBuyOk = cbOk;
		_cbBuyCancle = cbCancle;
	}

	public void show( string icon_atlas_sprite, string itemName, MoneyType priceType, int price ,  int itemIdx, Action<int> cbOk, System.Action cbCancle)
	{
        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
		ObjectUtils.SetActive(obj, true);
		
		if( _spIcon == false
		   && _lbName == false
		   && _spPriceIcon == false
		   && _lbPrice == false
		   && _lbMsg == false)
		{
			return;
		}
		
		SiwtchItemIconType( false );
		
		_spIcon.SetSpriteSet( icon_atlas_sprite );
		_lbName.text = itemName;
		_lbPrice.text = price.ToString();
		
		SetPriceType( priceType );
		
		_cbIBuyOk = cbOk;
		_cbBuyCancle = cbCancle;
		
		_iBuyIdx = itemIdx;
	}

	// 아이템 정보,가격 정보,콜백 정보만 받고 
	public void show( int itemId, MoneyType priceType, int price,int itemIdx, Action<int> cbOk)
	{
        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
		ObjectUtils.SetActive(obj, true);
		
		if( _spIcon == false
		   && _lbName == false
		   && _spPriceIcon == false
		   && _lbPrice == false
		   && _lbMsg == false)
		{
			return;
		}
		
		// Slot mode is set before the table lookup, so an unknown itemId still leaves the slot
		// shown and the icon hidden.
		SiwtchItemIconType(true);
		
		ItemTbl table = ItemTblMgr.PTR.Find(itemId);
		
		if( table == null )
		{
			return;
		}

		if(!_itemSlot)
		{
			CreateItemSlot();
		}
		
		if(!_itemSlot.gameObject.activeSelf)
		{
			_itemSlot.gameObject.SetActive(true);
		}
		
		_itemSlot.SetSlotItem(table.i_id,1,table.iInfoGrade,1);
		
		string strName = null;
		// The name comes from table.iString here, while showBuyItemMsgBox passes table.i_id.
		StringMgr.PTR.GetItemStr(table.iString, out strName);
		_lbName.text = strName;
		_lbPrice.text = price.ToString();
		_iBuyIdx = itemIdx;
		
		SetPriceType( priceType );
		// No cancel callback is taken, so Cancel only closes the popup.
		_cbIBuyOk = cbOk;
	}
	
	public void show( int itemId, string itemName, MoneyType priceType, int price,int itemIdx, Action<int> cbOk)
	{
        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
		ObjectUtils.SetActive(obj, true);
		
		if( _spIcon == false
		   && _lbName == false
		   && _spPriceIcon == false
		   && _lbPrice == false
		   && _lbMsg == false)
		{
			return;
		}
		
		SiwtchItemIconType(true);
		
		ItemTbl table = ItemTblMgr.PTR.Find(itemId);
		
		if( table == null )
		{
			return;
		}
		
		if(!_itemSlot)
		{
			CreateItemSlot();
		}
		
		if(!_itemSlot.gameObject.activeSelf)
		{
			_itemSlot.gameObject.SetActive(true);
		}
		
		_itemSlot.SetSlotItem(table.i_id,1,table.iInfoGrade,1);
		
		
		// The caller's name replaces the string-table lookup that the previous overload does.
		_lbName.text = itemName;
		_lbPrice.text = price.ToString();
		
		_iBuyIdx = itemIdx;
		SetPriceType( priceType );
		_cbIBuyOk = cbOk;
	}

	private void SetPriceType(MoneyType type)
	{
		// Only CASH, GOLD and MAHON change the icon; any other type keeps whatever sprite was set
		// last.
		switch( type )
		{
		case MoneyType.CASH: _spPriceIcon.SetSpriteSet( "PbCommonUI-icon_cash" ); break;
		case MoneyType.GOLD: _spPriceIcon.SetSpriteSet( "PbCommonUI-coin" ); break;
        case MoneyType.MAHON: _spPriceIcon.SetSpriteSet("PbCommonUI-DemonSoul"); break;
		}
	}

	public override void onJJSoundClick( GameObject go,UIEffectSound UISound )
	{
        SoundSpeaker.Inst.Play("Sound/UI/sound_basic_button");

		switch( go.name )
		{
		case "btnOk":
			if( _cbBuyOk !=null)
			{
				_cbBuyOk();
			}
			// Both ok forms are tried in turn; whichever is set runs, the int form receiving
			// _iBuyIdx.
			if(_cbIBuyOk != null)
			{
				_cbIBuyOk(_iBuyIdx);
			}
			break;
			
		case "btnCancle":
			if( _cbBuyCancle != null )
			{
				_cbBuyCancle();
			}
			break;			
		}
		
		// Runs for any button name, so every click closes the popup and clears the callbacks.
		hide();
	}

	//아이콘의 타입을 전환해준다. 
	// true - itemSlot
	// false - itemIcon
	private void SiwtchItemIconType(bool IsSlotType)
	{
		// CreateItemSlot returns at once when the slot exists, so this also ensures _itemSlot is
		// non-null before the SetActive call.
		CreateItemSlot();

		_itemSlot.gameObject.SetActive(IsSlotType);
		_spIcon.gameObject.SetActive(!IsSlotType);
	}

	/// <summary>
	/// Shows the buy mercenary message box.
	/// </summary>
	/// <param name="tblId">용병 tblid</param>
	/// <param name="serverId">용병 server_id</param>
	/// <param name="cbOk">Callback ok.</param>
	/// <param name="cbCancle">Callback cancle.</param>
	public void showBuyMercenaryMsgBox(int tblId, int serverId, Action<int> cbOk = null, System.Action cbCancle = null)
	{
		// Unlike the other show paths this one plays no open sound; hide still plays it on close.
		ObjectUtils.SetActive(obj, true );
		
		MercenaryTbl table = MercenaryTblMgr.PTR.Find(tblId);
		
		if( table == null )
		{
			return;
		}
		
		if(!_itemSlot)
		{
			CreateItemSlot();
		}
		
		if(!_itemSlot.gameObject.activeSelf)
		{
			_itemSlot.gameObject.SetActive(true);
		}
		_itemSlot.SetSlotMercenary( table.i_id, 0, 1 );
		_itemSlot.SetDepth(10001);
		
		string strName = null;
		StringMgr.PTR.GetMonsterStr(table.i_id, 0, out strName);
		_lbName.text = strName;
		_spIcon.gameObject.SetActive(false);
		
		// 전달 받은 idx와 함수를 받는다.
		_iBuyIdx = serverId;
		// _iBuyIdx holds serverId here, so Ok passes the server id to cbOk.
		_cbIBuyOk = cbOk;
		_cbBuyCancle = cbCancle;
	}

	private void CreateItemSlot()
	{
		if(_itemSlot != null)
		{
			return;
		}

		Transform pivot = Utils.GetGameObject(gameObject, "ItemSlotPivot").transform;
		// Built once under the pivot with 0.6f as the second argument, then given a starting depth
		// of 10.
		_itemSlot = ItemSlot.GetObject(pivot, 0.6f);
		_itemSlot.SetDepth(10);
	}
}
