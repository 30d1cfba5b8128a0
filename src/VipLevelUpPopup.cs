/*
 * Shows the player's VIP level, progress bar and play points, and lets the player spend play
 * points through a server request. show runs UpdateData, where SetVipTables must come before
 * SetExpSlider because the slider reads the two rows it stores. OK sends the request only when the
 * player has at least 100 play points. The reply updates play points, VIP level, VIP exp and
 * stamina in InfoMgr, and the popup is then redrawn; Cancel returns to the play point popup.
 */
using Nettention.Proud;
using UnityEngine;

public class VipLevelUpPopup : SyriLix.JJPopupBase
{
	private	UISlider			_slVipGuage;
	private	UILabel				_lbSliderCnt;
	private	UILabel				_lbVipLv;
	private	UILabel				_lbQuestionMsg;
	private	UILabel				_lbMyVipPoint;

	/// <summary>
	/// Rows for the current and previous VIP level, filled by SetVipTables; the previous row is
	/// read only above level 0.
	/// </summary>
	private VipTbl				_pCurrenVipTbl;
	private VipTbl				_pBeforeVipTbl;


	//---------------------------------------------------------------------------------------------------
	public override void JJInit()
	{
		base.JJInit();
		_slVipGuage					= Utils.GetGameObject(obj, "slPoint").GetComponent<UISlider>();

		_lbSliderCnt				= Utils.GetGameObject(obj, "lbSliderCnt").GetComponent<UILabel>();
		_lbVipLv					= Utils.GetGameObject(obj, "lbVipLv").GetComponent<UILabel>();
		_lbQuestionMsg				= Utils.GetGameObject(obj, "lbQuestionMsg").GetComponent<UILabel>();
		_lbMyVipPoint				= Utils.GetGameObject(obj, "lbPlayPointCnt").GetComponent<UILabel>();

		JJButtonEvent("btnOk", UIEffectSound.NONE);
		// The cancel button's node is named btnCancle, and JJClickEvent matches that exact name.
		JJButtonEvent("btnCancle", UIEffectSound.NONE);
	}

	//---------------------------------------------------------------------------------------------------
	public override void show()
	{
		base.show();
		UpdateData();
	}

	//---------------------------------------------------------------------------------------------------
	void UpdateData()
	{
		// Also runs after a successful play point request, so the labels show the values the reply
		// wrote to InfoMgr.
		SetVipTables();
		SetExpSlider();

		int iViplv = InfoMgr.PTR._VIPInfo._byVIPLv;
		int iPoint = InfoMgr.PTR._kAccountInfo.iPlayPoint;

		SetVipLevel(iViplv);
		SetMyPlayPoint(iPoint);
	}
	
	//---------------------------------------------------------------------------------------------------
	public override void hide()
	{
		base.hide();
	}

	//---------------------------------------------------------------------------------------------------
	void SetVipLevel(int lv)
	{
		_lbVipLv.text				= string.Format("{0}", lv);
	}

	//---------------------------------------------------------------------------------------------------
	void SetMyPlayPoint(int point)
	{
		string text					= Localize.Get("txt_playpoint_vippoint_own");
		_lbMyVipPoint.text			= string.Format("{0}: {1:0}", text, point);
	}

	//---------------------------------------------------------------------------------------------------
	void SetVipTables()
	{
		// Unlike the benefit popup's version, this sets no review level; a failed lookup returns
		// early and leaves the fields as they were.
		int currentVipLv = InfoMgr.PTR._VIPInfo._byVIPLv;

		// 현재레벨에 대한 VIP REWARD 정보
		FindVipTable(currentVipLv, out _pCurrenVipTbl);
		if(null == _pCurrenVipTbl) return;

		// 이전레벨에 대한 VIP REWARD 정보
		// VIP레벨이 0일 경우 이전 정보를 읽어오지 않는다
		int beforeVipLv = currentVipLv - 1;
		if(0 <= beforeVipLv)
		{
			FindVipTable(beforeVipLv, out _pBeforeVipTbl);
			if(null == _pBeforeVipTbl) return;
		}
	}

	//---------------------------------------------------------------------------------------------------
	void SetExpSlider()
	{
		// Uses the same within-level math as the benefit popup: above level 0 both values are
		// offset by the previous threshold, a negative span shows MAX, and a ratio of 1 or more
		// resets the gauge to 0.
		int nRequiredRubyAmount = 0;
		int nRubyAmount = 0;

		if(0 >= InfoMgr.PTR._VIPInfo._byVIPLv)
		{
			nRequiredRubyAmount = _pCurrenVipTbl.iRubyGainExp;
			nRubyAmount = InfoMgr.PTR._VIPInfo._Exp;
		}
		else
		{
			nRequiredRubyAmount = _pCurrenVipTbl.iRubyGainExp - _pBeforeVipTbl.iRubyGainExp;
			nRubyAmount = InfoMgr.PTR._VIPInfo._Exp - _pBeforeVipTbl.iRubyGainExp;
		}

		// VIP MAX
		if(0 > nRequiredRubyAmount)
		{
			_lbSliderCnt.text = string.Format("{0}/MAX", nRubyAmount);
			_slVipGuage.value = 1.0f;

			return;
		}

		_lbSliderCnt.text			= string.Format("{0}/{1}", nRubyAmount, nRequiredRubyAmount);

		float fRatio				= (float)nRubyAmount / (float)nRequiredRubyAmount;
		// 10000 / 10000 = 1.0f 혹은 0/0 일때
		if(1.0f <= fRatio)
		{
			fRatio = 0.0f;
		}

		_slVipGuage.value			= fRatio;
	}

	//---------------------------------------------------------------------------------------------------
	void FindVipTable(int vipLv, out VipTbl vipTbl)
	{
		// Linear scan from id 1 that stops at the first missing id, identical to the benefit
		// popup's lookup.
		int tblId = 0;
		while(true)
		{
			++tblId;
			VipTbl tbl = VipTblMgr.PTR.Find(tblId);
			if(tbl == null)
			{
				vipTbl = null;
				return;
			}	
			
			if(tbl.iVipLv != vipLv)
				continue;

			vipTbl = tbl;
			return;
		}
	}
	
	//---------------------------------------------------------------------------------------------------
	protected override void JJClickEvent(GameObject ButtonObj, UIEffectSound sound = UIEffectSound.NONE)
	{
		base.JJClickEvent(ButtonObj, sound);

		switch(ButtonObj.name)
		{
		case "btnOk":
			// The 100-point minimum is checked locally before sending; the server's result still
			// decides the outcome.
			if(InfoMgr.PTR._kAccountInfo.iPlayPoint < 100)
			{
				LobbyUIController.Inst.showMsgWithBtn("플레이 포인트가 부족합니다.", null);
				return;
			}

			// RequestUsePlayPoint hides the loading indicator shown here.
			LobbyUIController.Inst.mLoading.show();
			// 플레이포인트 사용 요청
			NetworkMain.Instance.RequestUsePlayPoint(true, RequestUsePlayPoint);
			break;
		case "btnCancle":
			LobbyUIController.Inst.ShowPlayPointPopup();
			hide();
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Reads four ints in a fixed order: play points, VIP level, VIP exp and stamina. This order
	/// must match the reply's layout, and the level is narrowed to a byte when stored.
	/// </summary>
	void RequestUsePlayPoint(int result, ByteArray packet)
	{
		LobbyUIController.Inst.mLoading.hide();

		Networks.Log("RequestUsePlayPoint: " + result);

		LobbyUIController.Inst.mLoading.hide();

		if(result != (int)eSE_TYPE.eSE_OK)
		{
			string msg = Localize.Get(((eSE_TYPE)result).ToString());
			LobbyUIController.Inst.showMsgWithBtn(msg, null);
			return;
		}

		// 패킷 읽어오기
		Nettention.Proud.Message message = new Nettention.Proud.Message(packet);

		int point;
		message.Read(out point);

		int iVipLv;
		message.Read(out iVipLv);

		int iVipExp;
		message.Read(out iVipExp);

		int iStamina;
		message.Read(out iStamina);

		InfoMgr.PTR._kAccountInfo.iPlayPoint = point;
		InfoMgr.PTR._VIPInfo._byVIPLv = (byte)iVipLv;
		InfoMgr.PTR._VIPInfo._Exp = iVipExp;
		InfoMgr.PTR._kAccountInfo.iStamina = iStamina;

		// The top bar is refreshed before this popup redraws from the new values.
		TopBarMgr.Inst.updateMoneyInfo();

		UpdateData();


	}
}
