/*
 * A confirmation popup that shows a team's hero, transformer, mercenaries, supporters, supporter
 * buffs and battle point, and lets the player start a story stage or a PVP match with it. onCreate
 * looks up every widget once and routes all clicks through OnClickButton. Each show overload
 * stores the team and a callback, sets the popup mode, and then runs the same chain of Set*
 * methods to fill the widgets. The start button clicked later calls back with a stage id, a theme
 * id or nothing, depending on that mode and stage.
 */
using UnityEngine;
using System;

public class TeamCheckPopup : BaseUI
{
	enum ePopupType
	{
		STORY,
		PVP
	}

	/// <summary>
	/// Filled only by the story show; SetNeedStaminaAmount and StartStory read it.
	/// </summary>
	int                 _iStageId;
    /// <summary>
    /// Theme of _iStageId, looked up when the story popup opens; StartStory passes it on for stages
    /// that are not daily dungeons.
    /// </summary>
    int                 _iThemeId;
	TeamInfo			_pTeamInfo;
	
	UILabel				_lbPopupTitle;
	UILabel				_lbHeroTransformerTitle;
	
	UISprite			_spHeroIcon;
	UISprite			_spTransformerIcon;
	
	UILabel				_lbLevelName	;

	/// <summary>
	/// Two mercenary slots and three supporter slots; the team lists that fill them must not be
	/// longer, or the Set* loops index past the array.
	/// </summary>
	ItemSlot[]			_arrMercenarySlots = new ItemSlot[2];
	ItemSlot[]			_arrSupporterSlots = new ItemSlot[3];
	
	UILabel[]			_arrSupporterSkills = new UILabel[3];

	UILabel				_lbTeamBattlePoint;
	
	
	UILabel				_lbNeedStaminaAmount;

	GameObject          _btnStartStory;
    GameObject          _btnStartPvp;

	/// <summary>
	/// Chooses which start button SetStartButton shows, and so which callback a click can reach.
	/// </summary>
	ePopupType			_ePopupType;
    Action<int>         _cbStartStory;
    Action              _cbStartPvp;
	
	/// <summary>
	/// Paths are relative to the popup root, so renaming a child in the prefab breaks its lookup
	/// here.
	/// </summary>
	protected override void onCreate()
	{
		base.onCreate ();
		
		_lbPopupTitle 							= Utils.GetGameObject(obj, "Base/spTitle/lbTxt").GetComponent<UILabel>();
        _lbHeroTransformerTitle                 = Utils.GetGameObject(obj, "Base/spNameBg1/lbTxt").GetComponent<UILabel>();
		
		_spHeroIcon 							= Utils.GetGameObject(obj, "HeroAndTransformer/spHero").GetComponent<UISprite>();
		_spTransformerIcon 						= Utils.GetGameObject(obj, "HeroAndTransformer/spTransformer").GetComponent<UISprite>();
		_lbLevelName 							= Utils.GetGameObject(obj, "HeroAndTransformer/Name/lbTxt").GetComponent<UILabel>();

		Transform mercenarySlotTransform1		= Utils.GetGameObject(obj, "Mercenary/MercenarySlotPivot1").transform;
		// Every slot is built with the same 0.65f argument under its pivot and given depth 10.
		_arrMercenarySlots[0] 					= ItemSlot.GetObject(mercenarySlotTransform1, 0.65f);
		
		Transform mercenarySlotTransform2 		= Utils.GetGameObject(obj, "Mercenary/MercenarySlotPivot2").transform;
		_arrMercenarySlots[1]					= ItemSlot.GetObject(mercenarySlotTransform2, 0.65f);
		
		_arrMercenarySlots[0].SetDepth(10);
		_arrMercenarySlots[1].SetDepth(10);
		
		Transform supporterSlotTransform1 		= Utils.GetGameObject(obj, "Supporter/SupporterSlotPivot1").transform;
		_arrSupporterSlots[0] 					= ItemSlot.GetObject(supporterSlotTransform1, 0.65f);

		Transform supporterSlotTransform2 	    = Utils.GetGameObject(obj, "Supporter/SupporterSlotPivot2").transform;
		_arrSupporterSlots[1] 					= ItemSlot.GetObject(supporterSlotTransform2, 0.65f);

		Transform supporterSlotTransform3 		= Utils.GetGameObject(obj, "Supporter/SupporterSlotPivot3").transform;
		_arrSupporterSlots[2] 					= ItemSlot.GetObject(supporterSlotTransform3, 0.65f);
		
		_arrSupporterSlots[0].SetDepth(10);
		_arrSupporterSlots[1].SetDepth(10);
		_arrSupporterSlots[2].SetDepth(10);

		_arrSupporterSkills[0]                  = Utils.GetGameObject(obj, "SupporterSkill/Skill1/lbTxt").GetComponent<UILabel>();
		_arrSupporterSkills[1]                  = Utils.GetGameObject(obj, "SupporterSkill/Skill2/lbTxt").GetComponent<UILabel>();
		_arrSupporterSkills[2]                  = Utils.GetGameObject(obj, "SupporterSkill/Skill3/lbTxt").GetComponent<UILabel>();
		
		_lbTeamBattlePoint						= Utils.GetGameObject(obj, "lbBattlePointValue").GetComponent<UILabel>();
		_lbNeedStaminaAmount					= Utils.GetGameObject(obj, "Buttons/btnStartStory/lbValue").GetComponent<UILabel>();
		
		GameObject obj1						    = Utils.GetGameObject(obj, "Base/spFade");
		// The fade, team-manage and both start buttons all share one handler that tells them apart
		// by GameObject name.
		UIEventListener.Get(obj1).onClick	    = OnClickButton; 
		
		GameObject obj3						    = Utils.GetGameObject(obj, "Buttons/btnTeamManage");
		UIEventListener.Get(obj3).onClick		= OnClickButton;

		_btnStartStory                          = Utils.GetGameObject(obj, "Buttons/btnStartStory");
		UIEventListener.Get(_btnStartStory).onClick	= OnClickButton;

		_btnStartPvp                            = Utils.GetGameObject(obj, "Buttons/btnStartPvp");
		UIEventListener.Get(_btnStartPvp).onClick	= OnClickButton;

		string hero 							= Localize.Get("txt_hero");
		string transformer 						= Localize.Get("btn_transformer");
        // Default caption; SetHeroIcon overwrites it with level and hero name once a hero is
        // found.
        _lbLevelName.text 					    = string.Format("{0}&{1}", hero, transformer);
	}
	
	/// <summary>
	/// Routing depends on go.name matching the child names used in onCreate, so a renamed button
	/// falls through to default and does nothing.
	/// </summary>
	void OnClickButton(GameObject go)
	{
		switch(go.name)
		{
		case "spFade":
			hide();
			break;
		case "btnTeamManage":
			// Opens the team screen through the lobby controller with HideBackStack, then closes
			// this popup.
			LobbyUIController.Inst.setUI(UIKey.Team, StackOption.HideBackStack);
			hide();
			break;
		case "btnStartStory":
			StartStory();
			break;
        case "btnStartPvp":
            // The tutorial is advanced before the PVP callback runs, and only while the current
            // tutorial group is PVP.
            if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.PVP) {
                TutorialMgr.PTR.TutorialNextStep();
            }
            _cbStartPvp();
			break;
		default:
			break;
		}
	}
	
	/// <summary>
	/// Story entry point. A stageId of 0 or a null teamInfo still opens the popup and plays the
	/// sound, but returns before any field or widget is updated.
	/// </summary>
	public void show(int stageId = 0, TeamInfo teamInfo = null, Action<int> cb = null)
	{
		base.show ();
		SoundSpeaker.Inst.Play ("Sound/UI/sound_popup_open_close");
		
		if(stageId == 0)
			return;
		
		if(teamInfo == null)
			return;
		
		_iStageId                                   = stageId;
        _iThemeId                                   = WorldmapManager.GetStageTheme( _iStageId );
		_pTeamInfo									= teamInfo;
        _cbStartStory                               = cb;
		// Mode must be set before SetStartButton at the end of this method, which reads it.
		_ePopupType 								= ePopupType.STORY;

		SetPopupTitle();
		SetHeroIcon();
		SetTransformIcon();
		SetMercenarySlots();
		SetSupporterSlots();
		SetSupporterSkills();
		SetTeamBattlePoint();
		// Stamina is filled only in story mode; its label sits under the story start button, which
		// is hidden in PVP mode.
		SetNeedStaminaAmount();
		SetStartButton();
	}

    /// <summary>
    /// PVP entry point: no stage or theme is stored, and the callback takes no argument.
    /// </summary>
    public void show(TeamInfo teamInfo, Action cb = null)
    {
        base.show();
        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");

        _pTeamInfo                                  = teamInfo;
        _cbStartPvp                                 = cb;
        _ePopupType                                 = ePopupType.PVP;

        SetPopupTitle();
        SetHeroIcon();
        SetTransformIcon();
        SetMercenarySlots();
        SetSupporterSlots();
        SetSupporterSkills();
        SetTeamBattlePoint();
        SetStartButton();
    }
	
	public override void hide()
	{
		base.hide ();
		SoundSpeaker.Inst.Play ("Sound/UI/sound_popup_open_close");
	}

	/// <summary>
	/// Titles exist only for team indexes 1 to 4; any other index leaves the title label with its
	/// previous text.
	/// </summary>
	void SetPopupTitle()
	{
		if(_pTeamInfo == null)
			return;

		switch(_pTeamInfo.iIndex)
		{
		case 1:
			_lbPopupTitle.text 			= string.Format("Story Team");
			break;
		case 2:
			_lbPopupTitle.text 			= string.Format("PVP Team");
			break;
		case 3:
			_lbPopupTitle.text 			= string.Format("Worldboss Team");
			break;
		case 4:
			_lbPopupTitle.text 			= string.Format("Siege Team");
			break;
		}

		string hero 					= Localize.Get("txt_hero");
		string transformer 				= Localize.Get("btn_transformer");
        _lbHeroTransformerTitle.text 	= string.Format("{0}&{1}", hero, transformer);
	}

	/// <summary>
	/// Each lookup chain stops at the first missing hero info or table row, leaving the icon and
	/// name label as they were.
	/// </summary>
	void SetHeroIcon()
	{
		if(_pTeamInfo == null)
			return;
		
		HeroInfo pInfo						= InfoMgr.PTR.GetHeroInfo(_pTeamInfo.iHero);
		if(pInfo == null)
			return;
		
		HeroTbl pTable						= HeroTblMgr.PTR.Find(pInfo.iTableId);
		if(pTable == null)
			return;
		
		_spHeroIcon.SetSpriteSet(pTable.srBigIcon);
		string name;
		
		StringMgr.PTR.GetHeroStr(pTable.iname_string, out name);
		// Example: a level 12 hero whose name string resolves to N shows "LV.12 N".
		_lbLevelName.text                   = string.Format("LV.{0:0} {1}", pInfo.iLv, name);
	}
	
	void SetTransformIcon()
	{
		if(_pTeamInfo == null)
			return;
		
		TransformerInfo pInfo				= InfoMgr.PTR.GetTransInfo(_pTeamInfo.iTransformer); 
		if(pInfo == null)
			return;
		
		TransformerTbl pTable				= TransformerTblMgr.PTR.Find(pInfo.iTableId);
		if(pTable == null)
			return;
		
		_spTransformerIcon.SetSpriteSet(pTable.srBigIcon);
	}

	/// <summary>
	/// Entries whose mercenary info is missing show a plus icon; slots past the list's length are
	/// not touched and keep any earlier contents.
	/// </summary>
	void SetMercenarySlots()
	{
		if(_pTeamInfo == null)
			return;

		int mrcCount			= _pTeamInfo.lsMercenary.Count;
		for(int i=0; i<mrcCount; i++)
		{
			int iMercennaryId	= _pTeamInfo.lsMercenary[i];
			MercenaryInfo pInfo = InfoMgr.PTR.GetMercenaryInfo(iMercennaryId);
			
			if(pInfo == null)
			{
				_arrMercenarySlots[i].SetOnlyIcon(ItemSlot.eSlotType.PLUS, 0.5f);
			}
			else
			{
				_arrMercenarySlots[i].SetSlotMercenary(pInfo);
			}
		}
	}
	
	void SetSupporterSlots()
	{
		if(_pTeamInfo == null)
			return;
		
		int supCount			= _pTeamInfo.lsTeamBuff.Count;
		for(int i=0; i<supCount; i++)
		{
			int iMercennaryId	= _pTeamInfo.lsTeamBuff[i];
			// The locked-slot id is checked before any lookup so a locked supporter shows a lock
			// icon rather than a plus.
			if(iMercennaryId == Const.SuppoterSlotLockedServerId)
			{
				_arrSupporterSlots[i].SetOnlyIcon(ItemSlot.eSlotType.LOCK, 0.5f);
				continue;
			}
			else
			{
				MercenaryInfo pInfo = InfoMgr.PTR.GetMercenaryInfo(iMercennaryId);
				
				if(pInfo == null)
				{
					_arrSupporterSlots[i].SetOnlyIcon(ItemSlot.eSlotType.PLUS, 0.5f);
				}
				else
				{
					_arrSupporterSlots[i].SetSlotMercenary(pInfo);
				}
					
			}
		}
	}
	
	
	void SetSupporterSkills()
	{
		if(_pTeamInfo == null)
			return;
		
		int supCount			= _pTeamInfo.lsTeamBuff.Count;
		for(int i=0; i<supCount; i++)
		{	
			// The label is cleared first so any later failed lookup leaves it empty instead of
			// showing the previous team's buff.
			_arrSupporterSkills[i].text				        = string.Empty;

			int iMercennaryId								= _pTeamInfo.lsTeamBuff[i];
			MercenaryInfo pInfo 							= InfoMgr.PTR.GetMercenaryInfo(iMercennaryId);

			if(pInfo == null)
			{
				continue;
			}

			MercenaryTbl mTbl								= MercenaryTblMgr.PTR.Find(pInfo.iTableId);
			if(mTbl == null)
			{
				continue;
			}
			
			// The buff shown is the skill referenced by the mercenary table's iskill_teambuff
			// column.
			SkillTbl sTbl									= SkillTblMgr.PTR.Find(mTbl.iskill_teambuff);
			if(sTbl == null)
			{
				continue;
			}

			_arrSupporterSkills[i].text				        = GetSupporterSkillContent(sTbl);
		}
	}
	
	/// <summary>
	/// Builds one line for a team buff skill, or returns null when the skill is null. Among the
	/// hero stats, the first nonzero one in the fixed order hp, physical attack, physical defence,
	/// magic attack, magic defence, dodge, critical rate, critical damage is used, and the
	/// mercenary stats are scanned the same way.
	/// </summary>
	string GetSupporterSkillContent(SkillTbl skillTbl)
	{
		if(skillTbl == null)
			return null;
		
		string heroSkillTypeName 			            = string.Empty;
		float heroSkillVaule			                = 0f;
		
		string mercenarySkillTypeName 		            = string.Empty;
		float mercenarySkillVaule			            = 0f;
		
		if(skillTbl.fh_status_hp != 0)
		{
			heroSkillTypeName						= Localize.Get("txt_health_point");
			heroSkillVaule							= (skillTbl.fh_status_hp);
		}
		else 
		if(skillTbl.fh_status_attack_physical != 0)
		{
			heroSkillTypeName						= Localize.Get("txt_physical_attack");
			heroSkillVaule							= (skillTbl.fh_status_attack_physical);
		}
		else 
		if(skillTbl.fh_status_defense_physical != 0)
		{
			heroSkillTypeName						= Localize.Get("txt_physical_defence");
			heroSkillVaule							= (skillTbl.fh_status_defense_physical);
		}
		else 
		if(skillTbl.fh_status_attack_magic != 0)
		{
			heroSkillTypeName						= Localize.Get("txt_magic_attack");
			heroSkillVaule							= (skillTbl.fh_status_attack_magic);
		}
		else 
		if(skillTbl.fh_status_defense_magic != 0)
		{
			heroSkillTypeName						= Localize.Get("txt_magic_defence");
			heroSkillVaule							= (skillTbl.fh_status_defense_magic);
		}
		else 
		if(skillTbl.fh_status_dodge != 0)
		{
			heroSkillTypeName						= Localize.Get("txt_dodge_rate");
			heroSkillVaule							= (skillTbl.fh_status_dodge);
		}
		else 
		if(skillTbl.fh_status_critical_rate != 0)
		{
			heroSkillTypeName						= Localize.Get("txt_critical_rate");
			heroSkillVaule							= (skillTbl.fh_status_critical_rate);
		}
		else 
		if(skillTbl.fh_status_critical_damage != 0)
		{
			heroSkillTypeName						= Localize.Get("txt_critical_damage");
			heroSkillVaule							= (skillTbl.fh_status_critical_damage);
		}


		// The mercenary stats are scanned whether or not a hero stat was found, but the result is
		// used only when no hero stat is nonzero.
		if(skillTbl.fm_status_hp != 0)
		{
			mercenarySkillTypeName					= Localize.Get("txt_health_point");
			mercenarySkillVaule						= (skillTbl.fm_status_hp);
		}
		else 
		if(skillTbl.fm_status_attack_physical != 0)
		{
			mercenarySkillTypeName					= Localize.Get("txt_physical_attack");
			mercenarySkillVaule						= (skillTbl.fm_status_attack_physical);
		}
		else 
		if(skillTbl.fm_status_defense_physical != 0)
		{
			mercenarySkillTypeName					= Localize.Get("txt_physical_defence");
			mercenarySkillVaule						= (skillTbl.fm_status_defense_physical);
		}
		else 
		if(skillTbl.fm_status_attack_magic != 0)
		{
			mercenarySkillTypeName					= Localize.Get("txt_magic_attack");
			mercenarySkillVaule						= (skillTbl.fm_status_attack_magic);
		}
		else 
		if(skillTbl.fm_status_defense_magic != 0)
		{
			mercenarySkillTypeName					= Localize.Get("txt_magic_defence");
			mercenarySkillVaule						= (skillTbl.fm_status_defense_magic);
		}
		else 
		if(skillTbl.fm_status_dodge != 0)
		{
			mercenarySkillTypeName					= Localize.Get("txt_dodge_rate");
			mercenarySkillVaule						= (skillTbl.fm_status_dodge);
		}
		else 
		if(skillTbl.fm_status_critical_rate != 0)
		{
			mercenarySkillTypeName					= Localize.Get("txt_critical_rate");
			mercenarySkillVaule						= (skillTbl.fm_status_critical_rate);
		}
		else 
		if(skillTbl.fm_status_critical_damage != 0)
		{
			mercenarySkillTypeName					= Localize.Get("txt_critical_damage");
			mercenarySkillVaule						= (skillTbl.fm_status_critical_damage);
		}
		
		string content						            = string.Empty;

		string hero							            = Localize.Get("txt_hero");
		string mercenary					            = Localize.Get("txt_mercenary");
		string increaseStr	            	            = Localize.Get("txt_increase");
		
		// Hero buff wins over mercenary buff, and only one is shown. Example: fh_status_hp is 0
		// and fh_status_attack_physical is 5, so the hero, physical-attack and increase labels
		// appear in the B9C4D3 NGUI colour tag followed by "5%" in 3CD717. If every stat is zero,
		// the result is the empty string.
		if(heroSkillTypeName != null && heroSkillVaule != 0)
		{
			content							= string.Format("[B9C4D3]{0} {1} {2}[-] [3CD717]{3}%[-] ", hero, heroSkillTypeName, increaseStr, heroSkillVaule);
		}
		else
		if(mercenarySkillTypeName != null && mercenarySkillVaule != 0)
		{
			content							= string.Format("[B9C4D3]{0} {1} {2}[-] [3CD717]{3}%[-] ", mercenary, mercenarySkillTypeName, increaseStr, mercenarySkillVaule);
		}
		
		return content;
	}

	void SetTeamBattlePoint()
	{
		if(_pTeamInfo == null)
			return;
		
		// The battle point comes from InfoMgr for the whole team; this popup only formats it.
		int teamBattlePoint						= InfoMgr.PTR.GetTeamBattlePoint(_pTeamInfo);
		_lbTeamBattlePoint.text                 = string.Format("{0:0}", teamBattlePoint);
	}

	/// <summary>
	/// Uses the stored _iStageId; if no stage row is found, the label keeps its old text. Example:
	/// ineed_stamina 6 shows "x6".
	/// </summary>
	void SetNeedStaminaAmount()
	{
		StageTbl tbl							= StageTblMgr.PTR.Find(_iStageId);
		if(tbl == null)
			return;
		
		_lbNeedStaminaAmount.text				= string.Format("x{0:#0}", tbl.ineed_stamina);
	}

	/// <summary>
	/// Daily dungeons get the stage id itself, while other stages get the theme id stored by show;
	/// both go through the same story callback.
	/// </summary>
	void StartStory()
	{
		bool bDaily								= InfoMgr.PTR.CheckThisStageIsDailyDungeon(_iStageId);
		if(bDaily)
		{	
			_cbStartStory(_iStageId); //stageTbl Table이 들어가야함			
		}
		else
		{
			
			_cbStartStory(_iThemeId); //themeTbl이 들어가야함
		}
	}
	
	/// <summary>
	/// Exactly one of the two start buttons is active for each mode.
	/// </summary>
	void SetStartButton()
	{
		switch(_ePopupType) 
		{	
		case ePopupType.STORY:
			ObjectUtils.SetActive(_btnStartStory, true);
			ObjectUtils.SetActive(_btnStartPvp, false);
			break;
		case ePopupType.PVP:
			ObjectUtils.SetActive(_btnStartStory, false);
			ObjectUtils.SetActive(_btnStartPvp, true);
			break;
		}
	}
}
