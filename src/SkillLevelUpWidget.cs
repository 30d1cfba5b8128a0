/*
 * Shows one hero skill as a row with its icon, level and name, cooldown and the cost of the next
 * level, and runs its level-up. The upgrade button opens HeroSkillManager's level-up popup with
 * C2SSkillLevelUp as its callback. The server reply updates the gold and the skill data, redraws
 * the row, fires HeroSkillManager's refresh callbacks and replays the level-up effect. GetObject
 * creates a widget from its prefab and parents it.
 */
using UnityEngine;

public class SkillLevelUpWidget : BaseBehaviour
{
	int _iSkillId;
	NetSkillData _pSkillInfo;
	UILabel _lbLevelAndName;
	UILabel _lbCoolTime;
	UILabel _lbUpgradePrice;
	SkillSlot _pSkillslot;
	GameObject _btnLvUp;
	GameObject _goBtnLock;
	GameObject _goLevelUpEffect;
	
	protected override void onCreate ()
	{
		base.onCreate ();
		
		_lbLevelAndName = Utils.GetGameObject (obj, "lbLvAndName").GetComponent< UILabel > ();
		_lbCoolTime = Utils.GetGameObject (obj, "lbCoolTime").GetComponent< UILabel > ();
		_lbUpgradePrice = Utils.GetGameObject (obj, "lbPrice").GetComponent< UILabel > ();
		_btnLvUp = Utils.GetGameObject (obj, "btnUpgrade");
		_goBtnLock = Utils.GetGameObject (obj, "spBtnLock");

		_pSkillslot = Utils.GetGameObject (obj, "SkillSlot").GetComponent<SkillSlot> ();
		_pSkillslot.SetOption (SkillSlot.SlotOption.SelectedFrame, SkillSlot.eSKILL_TYPE.HERO);

	
		GameObject go = Utils.GetGameObject (obj, "btnUpgrade");
		UIEventListener.Get(go).onClick = onClickEvent;
		
		GameObject lvObj = Utils.GetGameObject (obj, "Effect");
		// The effect is created once under Effect and kept inactive until PlayEffect.
		_goLevelUpEffect = ResourceMgr.PTR.GetEffect ("FX_UI_SkillLevelup", lvObj);
		
		ObjectUtils.SetActive (_goLevelUpEffect, false);
	}

	public SkillSlot SkilSlot 
	{
		get { return _pSkillslot; }
	}

	public void SetData(NetSkillData data)
	{	
		// data must not be null, because its iTableID is read right away.
		_pSkillInfo = data;
		SetData(data.iTableID);
	}
	
	public void SetData(int skillId)
	{
		// An id of 0 returns before anything changes.
		if (skillId == 0)
			return;
		
		_iSkillId = skillId;
		
		SkillTbl pSkillTbl = SkillTblMgr.PTR.Find (_iSkillId);
		
		_pSkillslot.SetSkillSlotSet (_iSkillId, false);
		
		string srSkillName, srSkillDesc;
		StringMgr.PTR.GetSkillStr (pSkillTbl.iString, out srSkillName, out srSkillDesc);
		
		// _pSkillInfo is whatever the NetSkillData overload last stored; calling this overload
		// directly leaves it as it was.
		bool bMaxlevel = HeroSkillManager.GetSkillMaxLevelResult (_pSkillInfo);

		// The lock sprite is shown exactly when the skill is at max level.
		ObjectUtils.SetActive (_goBtnLock, bMaxlevel);
		
		
		if (!bMaxlevel)
		{
			string srLevelAndName = (_pSkillInfo == null)? string.Format ("[D2D2D2]LV.{0}[-] [93CDE4]{1}[-]", 1, srSkillName) : string.Format ("[D2D2D2]LV.{0}[-] [93CDE4]{1}[-]", _pSkillInfo.iLevel, srSkillName);
			_lbLevelAndName.text = srLevelAndName;
		}
		
		else
		{
			_lbLevelAndName.text = string.Format ("LV.MAX [93CDE4]{0}[-]", srSkillName);
		}
		
		int iSkillUpgradePrice = 0;
		
		if (_pSkillInfo != null)
		{
			// Prices the next level on a copy, so the shown data is not changed: a skill at level
			// 4 is priced as level 5.
			NetSkillData pDataCopy = new NetSkillData ();
			pDataCopy.Init (_pSkillInfo);
			pDataCopy.iLevel++;
			iSkillUpgradePrice = HeroSkillManager.GetSkillLevelUpCost (pDataCopy);
		}
		
		// With no skill data, or a cost of 0, the price shows a dash.
		string srUpgradePrice = (_pSkillInfo == null || iSkillUpgradePrice == 0 )? string.Format ("-") : string.Format ("{0}", iSkillUpgradePrice);
		_lbUpgradePrice.text = srUpgradePrice;
		
		string szLocalizeCoolTime = Localize.Get ("skill_page_cooltime");
		string szLocalizeNoCoolTime = Localize.Get ("skill_page_no_cooltime");
		string szSkillCoolText = (pSkillTbl.fCooltime == 0.0f)? szLocalizeNoCoolTime : string.Format (szLocalizeCoolTime, pSkillTbl.fCooltime);
		_lbCoolTime.text = szSkillCoolText;
		
		// The upgrade button is hidden for table ids 25 and 26 and shown for every other id.
		bool bCanLevelUp = _iSkillId != 25 && _iSkillId != 26;
		ObjectUtils.SetActive (_btnLvUp, bCanLevelUp);
	}
	
	private void onClickEvent(GameObject go)
	{
		switch (go.name)
		{
		case "btnUpgrade":
			if( TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.Hero )
				TutorialMgr.PTR.TutorialNextStep();
			// Passes C2SSkillLevelUp to the popup as its callback; that method sends the request.
			HeroSkillManager.Inst.HeroSkillLevelupPopup.Show(_pSkillInfo,C2SSkillLevelUp);
			break;
		}
	}
	
	void C2SSkillLevelUp ()
	{
		NetworkMain.Instance.SkillLevelUp(_pSkillInfo.iServerID, cbSkillLevelUp);
	}
	
	private void cbSkillLevelUp(int result, Nettention.Proud.ByteArray Packet)
	{
		Networks.Log ("_CbEquipItem result : " + result);
		
		LobbyUIController.Inst.mLoading.hide();
		
		if(result != (int)eSE_TYPE.eSE_OK )
		{
			var _ErrorMessage = Localize.Get(((eSE_TYPE)result).ToString());
			LobbyUIController.Inst.showMsgWithBtn(_ErrorMessage, null);
			
			return;
		}
		
		Nettention.Proud.Message pMessage = new Nettention.Proud.Message (Packet);
		
		SoundSpeaker.Inst.Play ("Sound/UI/sound_merc_and_skill_level_up");
		
		int _iGold;
		// The gold total is read before the skill data, and this order has to match the packet.
		pMessage.Read (out _iGold);
		
		InfoMgr.PTR._kAccountInfo.iGold					= _iGold;
		
		TopBarMgr.Inst.updateMoneyInfo ();
		
		NetSkillData pSkiilInfo;
		Epic.Marshaler.Read (pMessage, out pSkiilInfo);
		
		// The shared data is updated first, so the row and the callbacks below read the new level.
		InfoMgr.PTR.UpdateSkillInfoData (pSkiilInfo);
		SetData (pSkiilInfo);
		
		if (HeroSkillManager.Inst._cbUpdateSkillInfo != null)
		{
			HeroSkillManager.Inst._cbUpdateSkillInfo ();
		}
		
		if (HeroSkillManager.Inst._cbResetHeroManageSkillSlot != null)
		{
			HeroSkillManager.Inst._cbResetHeroManageSkillSlot ();
		}
		
		InfoMgr.PTR.NotifyPowerUpdated ();
		
		PlayEffect ();
		if( TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.Hero )
			TutorialMgr.PTR.TutorialNextStep();
	}
	
	//Util
	public static SkillLevelUpWidget GetObject(GameObject parent)
	{
		// Returns null if the prefab cannot be loaded. Otherwise it parents the widget and resets
		// its local position and scale, so it sits at the parent's origin at unit size.
		GameObject widget = ResourceMgr.PTR.LoadUIGo ("Prefab/UINew/SkillLevelUpWidget");
		
		if (widget == null)
			return null;
		
		Utils.AddChild (parent, widget.gameObject);
		
		widget.transform.localPosition = Vector3.zero;
		widget.transform.localScale = Vector3.one;
		
		return widget.GetComponent<SkillLevelUpWidget> ();
	}
	
	private void PlayEffect()
	{
		// Turning the effect off first makes a repeated level-up start it again, instead of
		// leaving it in whatever state it was in.
		ObjectUtils.SetActive (_goLevelUpEffect, false);
		ObjectUtils.SetActive (_goLevelUpEffect, true);
	}
	
}
