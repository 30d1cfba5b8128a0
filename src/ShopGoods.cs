/*
 * Fills one shop entry's widgets from a TotalShopTbl row and passes its buy and help clicks to
 * callbacks supplied by the caller. onCreate finds the child widgets and wires both buttons to one
 * handler. One of the five Set*Goods methods then fills the shared ribbon, name and icon. It adds
 * a banner or a remaining-count line depending on the kind of goods, and shows either a cash price
 * or an icon-and-amount price. Each Set*Goods call stores the row and both callbacks for
 * OnClickButton to read, so a buy click before any Set*Goods call finds null callbacks and does
 * nothing.
 */
using System;
using UnityEngine;


public class ShopGoods : BaseBehaviour
{
	// Packages
	private int m_iIndex;
	private UISprite m_spRibbon;				//리본(상품 설명)
	private UILabel m_lbName;					//상품명
	private UISprite m_spIcon;					//아이콘 이미지
	private UILabel m_lbBuyCount;				//구매 가능 횟수
	private UILabel m_lbEventMsg;				//추가 정보(배너)
	private UILabel m_lbPriceWithIcon;			//가격 표시(아이콘 있는 타입)
	private UISprite m_spPriceWithIcon;			//가격 아이콘
	private UISprite m_spPriceWithIconPlayPoint;	
	private UILabel m_lbPriceOnlyText;			//가격 표시(텍스트만 표시되는 타입)

	private UISprite m_spHelpIcon;				//도움말 표시


	// m_cbRequestBuy로 요청된 구매에 관한 정보.
	private TotalShopTbl m_pTotalShopTbl;
	// 상품 구매 요청(통화에 대한 구매.)
	private System.Action<int> m_cbRequestBuy;
	private System.Action<TotalShopTbl, System.Action<int>> m_cbShowBuyCheckPopup;


	protected override void onCreate()
	{
		base.onCreate();

		m_spRibbon = Utils.GetGameObject(obj, "spRibbon").GetComponent<UISprite>();
		m_lbName = Utils.GetGameObject(obj, "lbName").GetComponent<UILabel>();
		m_spIcon = Utils.GetGameObject(obj, "spIcon").GetComponent<UISprite>();
		m_lbBuyCount = Utils.GetGameObject(obj, "lbBuyCount").GetComponent<UILabel>();
		m_lbEventMsg = Utils.GetGameObject(obj, "lbEventMsg").GetComponent<UILabel>();
		m_lbPriceWithIcon = Utils.GetGameObject(obj, "btnBuy/lbPriceWithIcon").GetComponent<UILabel>();
		m_spPriceWithIcon = Utils.GetGameObject(obj, "btnBuy/lbPriceWithIcon/spIcon").GetComponent<UISprite>();
		m_lbPriceOnlyText = Utils.GetGameObject(obj, "btnBuy/lbPriceOnlyText").GetComponent<UILabel>();
		m_spHelpIcon = Utils.GetGameObject(obj, "spHelp").GetComponent<UISprite>();

		// The count and banner labels start hidden. SetRemainBuyCount and SetBonusBanner turn them
		// on only when there is something to show.
		ObjectUtils.SetActive(m_lbBuyCount, false);
		ObjectUtils.SetActive(m_lbEventMsg, false);

		// Buttons
		GameObject buyBtn = Utils.GetGameObject(obj, "btnBuy");
		// Both buttons share one handler, which tells them apart by GameObject name, so the child
		// names btnBuy and spHelp must match the cases in OnClickButton.
		UIEventListener.Get(buyBtn).onClick = OnClickButton;
		buyBtn = Utils.GetGameObject(obj, "spHelp");
		UIEventListener.Get(buyBtn).onClick = OnClickButton;
	}

	public TotalShopTbl pTotalShopTbl
	{
		get
		{
			return m_pTotalShopTbl;
		}
	}

	#region	Public

	/// <summary>
	/// 패키지 설정.
	/// </summary>
	/// <param name="pTotalShopTbl"></param>
	/// <param name="cbRequestBuy"></param>
	public void SetPackageGoods(TotalShopTbl pTotalShopTbl, System.Action<int> cbRequestBuy, System.Action<TotalShopTbl, System.Action<int>> cbShowBuyCheckPopup)
	{
		// m_pTotalShopTbl must be assigned before the helpers run, because SetRemainBuyCount reads
		// the draw rule id from it. Package goods show a real-money price and keep the help icon,
		// which opens the package contents popup.
		m_pTotalShopTbl = pTotalShopTbl;
		m_iIndex		= pTotalShopTbl.i_id;

		// Packages
		SetRibbon(pTotalShopTbl.iflag);
		SetName(pTotalShopTbl.istring);
		SetIcon(pTotalShopTbl.srIcon);
		SetRemainBuyCount();
		SetCashPrice(pTotalShopTbl);

		m_cbRequestBuy			= cbRequestBuy;
		m_cbShowBuyCheckPopup	= cbShowBuyCheckPopup;
	}

	/// <summary>
	/// 통화 상품 설정.
	/// </summary>
	public void SetRubyGoods(TotalShopTbl pTotalShopTbl, System.Action<int> cbRequestBuy, System.Action<TotalShopTbl, System.Action<int>> cbShowBuyCheckPopup)
	{
		// Currency goods show the bonus banner instead of a buy count, use the real-money price
		// and hide the help icon. SetBonusBanner reads the row assigned here.
		m_pTotalShopTbl	= pTotalShopTbl;
		m_iIndex		= pTotalShopTbl.i_id;

		SetRibbon(pTotalShopTbl.iflag);
		SetName(pTotalShopTbl.istring);
		SetIcon(pTotalShopTbl.srIcon);
		SetBonusBanner();
		SetCashPrice(pTotalShopTbl);
		
		ObjectUtils.SetActive(m_spHelpIcon, false);

		m_cbRequestBuy			= cbRequestBuy;
		m_cbShowBuyCheckPopup	= cbShowBuyCheckPopup;
	}

	/// <summary>
	/// 골드. 상품 설정.
	/// </summary>
	public void SetGoldGoods(TotalShopTbl pTotalShopTbl, System.Action<int> cbRequestBuy, System.Action<TotalShopTbl, System.Action<int>> cbShowBuyCheckPopup)
	{
		m_pTotalShopTbl	= pTotalShopTbl;
		m_iIndex		= pTotalShopTbl.i_id;

		SetRibbon(pTotalShopTbl.iflag);
		SetName(pTotalShopTbl.istring);
		SetIcon(pTotalShopTbl.srIcon);
		SetBonusBanner();

		string resPath_Ruby = "PbStroneItem-RubyInven";

		// Gold goods are priced in ruby: iRuby is shown next to the ruby inventory sprite.
		SetPriceWithIcon(pTotalShopTbl.iRuby, resPath_Ruby);

		ObjectUtils.SetActive(m_spHelpIcon, false);

		m_cbRequestBuy			= cbRequestBuy;
		m_cbShowBuyCheckPopup	= cbShowBuyCheckPopup;
	}

	/// <summary>
	/// 활동력 상품 설정.
	/// </summary>
	public void SetStaminaGoods(TotalShopTbl pTotalShopTbl, System.Action<int> cbRequestBuy, System.Action<TotalShopTbl, System.Action<int>> cbShowBuyCheckPopup)
	{
		m_pTotalShopTbl		= pTotalShopTbl;
		m_iIndex			= pTotalShopTbl.i_id;

		SetRibbon(pTotalShopTbl.iflag);
		SetName(pTotalShopTbl.istring);
		SetIcon(pTotalShopTbl.srIcon);
		SetBonusBanner();

		string resPath = null;

		// The price currency is picked by priority, using the first positive amount among play
		// points, ruby and gold. For example, iPlaypoint 0, iRuby 50 and iGold 1000 show 50 with
		// the ruby sprite. When all three are zero, neither price label is touched, so whatever an
		// earlier call showed stays as it was.
		if( pTotalShopTbl.iPlaypoint > 0 )
		{
			resPath = "PbNCommonUI-i_playpoint";
			SetPriceWithIcon(pTotalShopTbl.iPlaypoint, resPath);
		}
		else if ( pTotalShopTbl.iRuby > 0 )
		{
			resPath = "PbStroneItem-RubyInven";
			SetPriceWithIcon(pTotalShopTbl.iRuby, resPath);
		}
		else if (pTotalShopTbl.iGold > 0)
		{
			resPath = "PbStroneItem-GoldInven";
			SetPriceWithIcon(pTotalShopTbl.iGold, resPath);
		}
		
		ObjectUtils.SetActive(m_spHelpIcon, false);

		m_cbRequestBuy			= cbRequestBuy;
		m_cbShowBuyCheckPopup	= cbShowBuyCheckPopup;
	}

	/// <summary>
	/// 용병 또는 영웅 카드 상품 설정.
	/// </summary>
	/// <param name="pTotalShopTbl"></param>
	/// <param name="cbRequestBuy"></param>
	/// <param name="cbShowBuyCheckPopup"></param>
	public void SetSummonGoods(TotalShopTbl pTotalShopTbl, System.Action<int> cbRequestBuy, System.Action<TotalShopTbl, System.Action<int>> cbShowBuyCheckPopup)
	{
		m_pTotalShopTbl = pTotalShopTbl;
		m_iIndex		= pTotalShopTbl.i_id;

		SetRibbon(pTotalShopTbl.iflag);
		SetName(pTotalShopTbl.istring);
		SetIcon(pTotalShopTbl.srIcon);
		SetBonusBanner();
		
		// Summon goods show both the banner and the remaining-count line, with a ruby price.
		SetRemainBuyCount();

		string resPath_Ruby = "PbStroneItem-RubyInven";

		SetPriceWithIcon(pTotalShopTbl.iRuby, resPath_Ruby);

		ObjectUtils.SetActive(m_spHelpIcon, false);

		m_cbRequestBuy			= cbRequestBuy;
		m_cbShowBuyCheckPopup	= cbShowBuyCheckPopup;
	}
	#endregion	// Public

	#region	Private
	/// <summary>
	/// 리본(상품 설명) 정보 설정.
	/// </summary>
	/// <param name="iFlag"></param>
	private void SetRibbon(int iFlag)
	{
		// A zero or negative flag hides the ribbon and returns before any sprite is set.
		if( iFlag <= 0 )
		{
			ObjectUtils.SetActive(m_spRibbon, false);
			return;
		}

		string resPath = string.Empty;

		switch( iFlag )
		{
		case 1:	// HOT
			resPath = "PbShopListUI-ui_shop_label_hot"; break;
		case 2:	// NEW
			resPath = "PbShopListUI-ui_shop_label_new"; break;
		}

		m_spRibbon.SetSpriteSet(resPath);
		ObjectUtils.SetActive(m_spRibbon, true);
	}

	/// <summary>
	/// 이름.
	/// </summary>
	/// <param name="iString"></param>
	private void SetName(int iString)
	{
		string sName;

		// iString is a string-table id resolved through StringMgr, and the resolved text is shown
		// as is.
		StringMgr.PTR.GetTotalShop(iString, out sName);

		m_lbName.text = sName;
	}

	/// <summary>
	/// 아이콘 설정.
	/// </summary>
	/// <param name="path"></param>
	private void SetIcon(string path)
	{
		m_spIcon.SetSpriteSet(path);
		// Sizes the widget to the newly assigned sprite's own dimensions, so icons of different
		// sizes keep their proportions.
		m_spIcon.MakePixelPerfect();
	}

	/// <summary>
	/// 보너스 지급 배너 설정.
	/// </summary>
	private void SetBonusBanner()
	{
		bool bIsBought = InfoMgr.PTR.GetCheckFirstPurchase(m_pTotalShopTbl.i_id);

		// The banner is hidden when the row has no banner string id (0) or when
		// GetCheckFirstPurchase returns true for this id. Otherwise the banner text is looked up
		// and shown.
		if( (m_pTotalShopTbl.ibannerstr == 0) || bIsBought )
		{
			ObjectUtils.SetActive(m_lbEventMsg, false);
			return;
		}

		string sBanner;
		StringMgr.PTR.GetTotalShop(m_pTotalShopTbl.ibannerstr, out sBanner);

		m_lbEventMsg.text = sBanner;

		ObjectUtils.SetActive(m_lbEventMsg, true);
	}

	/// <summary>
	/// 구매 가능 타입에 따른 구매 횟수 정보 설정.
	/// </summary>
	private void SetRemainBuyCount()
	{
		// If no draw rule matches, the method returns and the count label keeps its current state,
		// which is hidden unless an earlier call showed it.
		DrawRulesTbl pDrawRulesTbl = DrawRulesTblMgr.PTR.Find(m_pTotalShopTbl.iDrawRulesTbl_Id);

		if( pDrawRulesTbl == null )
		{
			return;
		}

		int iMaxCount		= pDrawRulesTbl.iDailyCnt;
		int iRemainCount	= 0;

		// 일반 구매 상품.
		switch( (eGachaType)pDrawRulesTbl.iDrawType )
		{
		// Non-VIP draw types show no count, so the label is hidden.
		case eGachaType.HERO_ITEM:
		case eGachaType.MERC_ITEM:
		case eGachaType.MERC:
			ObjectUtils.SetActive(m_lbBuyCount, false);
			return;

		case eGachaType.HERO_ITEM_VIP:
			// Remaining is the rule's iDrawCount minus today's count for that VIP type from the
			// daily info. For example, iDrawCount 5 and a count of 2 give 3. Draw types not listed
			// here keep 0 and still show the label.
			iRemainCount = pDrawRulesTbl.iDrawCount - InfoMgr.PTR._pDailyInfo.byVIPDrawHeroItemCnt;
			break;

		case eGachaType.MERC_ITEM_VIP:
			iRemainCount = pDrawRulesTbl.iDrawCount - InfoMgr.PTR._pDailyInfo.byVIPDrawMercItemCnt;
			break;

		case eGachaType.MERC_VIP:
			iRemainCount = pDrawRulesTbl.iDrawCount - InfoMgr.PTR._pDailyInfo.byVIPDrawMercenaryCnt;
			break;
		}

		string sText = Localize.Get("txt_can_buy_count");

		// Shows "label remaining/max", with max taken from iDailyCnt rather than iDrawCount. For
		// example, 3 remaining and iDailyCnt 5 read as 3/5.
		m_lbBuyCount.text = string.Format("{0} {1:0}/{2:0}", sText, iRemainCount, iMaxCount);

		ObjectUtils.SetActive(m_lbBuyCount, true);
	}

	/// <summary>
	/// 금액.
	/// </summary>
	/// <param name="tbl"></param>
	private void SetCashPrice( TotalShopTbl tbl)
	{
		ObjectUtils.SetActive(m_lbPriceWithIcon, false);
		ObjectUtils.SetActive(m_lbPriceOnlyText, true);

		// The billing price list is read at one below iBilling_Id, so billing id 1 reads entry 0.
		m_lbPriceOnlyText.text = BillingMgr.PTR.GetItemPrice(tbl.iBilling_Id - 1);
	}

	/// <summary>
	/// 가격 정보 설정.
	/// </summary>
	/// <param name="iPrice"></param>
	private void SetPriceWithIcon(int iPrice, string srIconPath)
	{
		// 가격 표시.
		ObjectUtils.SetActive(m_lbPriceWithIcon, true);
		// The two price labels are never shown together, and SetCashPrice does the opposite
		// toggle.
		ObjectUtils.SetActive(m_lbPriceOnlyText, false);

		// 아이콘 지정.
		m_spPriceWithIcon.SetSpriteSet(srIconPath);

		// 금액.
		m_lbPriceWithIcon.text = string.Format("{0:0}", iPrice);

		// 위치 보정.
		Vector3 vPos = ObjectUtils.GetTextForwardPositionAnchorRight(m_spPriceWithIcon, m_lbPriceWithIcon);
		// The position is computed after the amount text is set, so the icon is placed against the
		// new price text.
		m_spPriceWithIcon.transform.localPosition = vPos;
	}

	/// <summary>
	/// 클릭 처리.
	/// </summary>
	/// <param name="go"></param>
	private void OnClickButton(GameObject go)
	{
		// The buy sound plays for either button, before the name is checked.
		SoundSpeaker.Inst.Play("Sound/UI/sound_buy_item");

		switch (go.name)
		{
		case "btnBuy":
			// During the Gacha tutorial step the purchase request is sent straight away, with no
			// confirmation popup.
			if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.Gacha && m_cbRequestBuy != null)
			{
				m_cbRequestBuy(m_pTotalShopTbl.i_id);
			}
			// 구매확인 팝업.
			else if (m_cbRequestBuy != null && m_cbShowBuyCheckPopup != null)
			{
                // Rows with iShopType 1 open the package contents popup instead of the caller's
                // confirm popup. Either popup is handed m_cbRequestBuy.
                if (m_pTotalShopTbl.iShopType == 1)
                {
                    LobbyUIController.Inst.ShowPackageComponentsPopup(m_pTotalShopTbl, m_cbRequestBuy);
                }
                else
                {
                    m_cbShowBuyCheckPopup(m_pTotalShopTbl, m_cbRequestBuy);
                }
			}
			break;

		case "spHelp":
			LobbyUIController.Inst.ShowPackageComponentsPopup(m_pTotalShopTbl, m_cbRequestBuy);
			break;
		}
	}
	#endregion	// Private
}
