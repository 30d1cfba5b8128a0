/*
 * Shows a hero's maximum stats and five equipped skills, and opens the skill manager from its
 * button. onCreate caches ten stat labels, the skill slots under the grid and the button
 * listeners, then deactivates the object; UpdateUI runs from show. Stats come from the story
 * team's hero, while the skill slots come from InfoMgr's PlayHero. When the skill button opens
 * HeroSkillManager, SetSkillSlots is handed to it as _cbResetHeroManageSkillSlot, so equip and
 * level-up results redraw the slots here.
 */
using UnityEngine;

public class HeroStatus : BaseUI
{
	private HeroInfo _heroInfo;
	
	private UILabel _lbHealthPoint;
	private UILabel _lbPhysicalAttack;
	private UILabel _lbMagicAttack;
	private UILabel _lbAttackSpeed;
	private UILabel _lbCriticalRate;
	private UILabel _lbRecovery;
	private UILabel _lbPhysicalDefence;
	private UILabel _lbMagicDefence;
	private UILabel _lbDodgeRate;
	private UILabel _lbCriticalDamage;

	private UIGrid	_gdSkillList;
	/// <summary>
	/// Indexed by SkillType and filled in grid-child order in onCreate, which therefore needs at
	/// most five children.
	/// </summary>
	private SkillSlot[] _arrSkillSlots =  new SkillSlot[5];
	
	protected override void onCreate()
	{
		base.onCreate ();
		
		// Status to HalthPoint
		_lbHealthPoint			= Utils.GetGameObject (this.gameObject, "Status/Value/lbHealthPoint").GetComponent<UILabel> ();
		
		// Status To PhysicalAttack
		_lbPhysicalAttack		= Utils.GetGameObject (this.gameObject, "Status/Value/lbPhysicalAttack").GetComponent<UILabel> ();
		
		// Status To MagicAttack
		_lbMagicAttack			= Utils.GetGameObject (this.gameObject, "Status/Value/lbMagicAttack").GetComponent<UILabel> ();
		
		// Status To AttackSpeed
		_lbAttackSpeed			= Utils.GetGameObject (this.gameObject, "Status/Value/lbAttackSpeed").GetComponent<UILabel> ();
		
		// Status To CriticalRate
		_lbCriticalRate			= Utils.GetGameObject (this.gameObject, "Status/Value/lbCriticalRate").GetComponent<UILabel> ();
		
		// Status To Recovery
		_lbRecovery				= Utils.GetGameObject (this.gameObject, "Status/Value/lbRecovery").GetComponent<UILabel> ();
		
		// Status To PhysicalDefence
		_lbPhysicalDefence		= Utils.GetGameObject (this.gameObject, "Status/Value/lbPhysicalDefence").GetComponent<UILabel> ();
		
		// Status To MagicDefence
		_lbMagicDefence			= Utils.GetGameObject (this.gameObject, "Status/Value/lbMagicDefence").GetComponent<UILabel> ();
		
		// Status To DodgeRate
		_lbDodgeRate 			= Utils.GetGameObject (this.gameObject, "Status/Value/lbDodgeRate").GetComponent<UILabel> ();
		
		// Status To CriticalDamage
		_lbCriticalDamage 		= Utils.GetGameObject (this.gameObject, "Status/Value/lbCriticalDamage").GetComponent<UILabel> ();
		
		_gdSkillList			= Utils.GetGameObject (this.gameObject, "Skills/Grid").GetComponent<UIGrid>();
		
		int iChild				= 0;
		foreach (Transform child in _gdSkillList.transform)
		{
			_arrSkillSlots[iChild] = child.GetComponent<SkillSlot>();
			iChild++;
		}

		
		GameObject goButtons = Utils.GetGameObject (this.gameObject, "Buttons");

		foreach (Transform childs in goButtons.transform)
		{
			// Every child of Buttons gets the same handler, which dispatches by object name, and
			// each passes NONE as its sound.
			UIEventListener.Get(childs.gameObject, UIEffectSound.NONE).onJJClick = onClickEvent;
		}

		// Starts inactive; the labels and slots are filled only when show calls UpdateUI.
		obj.SetActive (false);
	}
	
	public override void show ()
	{
		base.show ();
		
		UpdateUI ();
	}
	
	public override void hide ()
	{
		base.hide ();
	}
	
	public void UpdateUI()
	{
		TeamInfo teamInfo 		= InfoMgr.PTR.GetStoryTeamInfo();
		// Looks up the hero by the story team's iHero id.
		_heroInfo 				= InfoMgr.PTR.GetHeroInfo(teamInfo.iHero); 

		SetStatusLabels(_heroInfo);
		SetSkillSlots ();
	}
	
	private void SetStatusLabels(HeroInfo heroInfo)
	{
		// Only the pMax stat set is displayed. Integer stats print as plain numbers; the three
		// float stats use 0.##, which gives at most two decimals without trailing zeros, so 12.345
		// shows as 12.35 and 3.0 shows as 3.
		StatsType pStatsType 		= heroInfo.pStats.pMax;
		_lbHealthPoint.text 		= string.Format("{0}", pStatsType.iHp);
		_lbPhysicalAttack.text 		= string.Format("{0}", pStatsType.iPatk);
		_lbMagicAttack.text 		= string.Format("{0}", pStatsType.iMatk);
		_lbAttackSpeed.text 		= string.Format("{0}", pStatsType.iAtkSpeed);
		_lbCriticalRate.text 		= string.Format("{0:0.##}", pStatsType.fCriticalRatio);
		_lbRecovery.text 			= string.Format("{0}", pStatsType.iHpRecover);
		_lbPhysicalDefence.text   	= string.Format("{0}", pStatsType.iPdef);
		_lbMagicDefence.text 		= string.Format("{0}", pStatsType.iMdef);
		_lbDodgeRate.text			= string.Format("{0:0.##}", pStatsType.fDodge);
		_lbCriticalDamage.text 		= string.Format("{0:0.##}", pStatsType.fCriticalDamage);
	}
	
	public void SetSkillSlots()
	{
		HeroInfo heroInfo = InfoMgr.PTR.PlayHero ();
		
		// Each slot gets its table id with true as the flag, the EquipSkill option and HERO as its
		// skill type.
		_arrSkillSlots[(int)SkillType.CHANGE			].SetSkillSlotSet( heroInfo.iSkill1Id, true);
		_arrSkillSlots[(int)SkillType.CHANGE			].SetOption(SkillSlot.SlotOption.EquipSkill, SkillSlot.eSKILL_TYPE.HERO);
		_arrSkillSlots[(int)SkillType.GENERED_SKILL		].SetSkillSlotSet( heroInfo.iSkill2Id, true);
		_arrSkillSlots[(int)SkillType.GENERED_SKILL		].SetOption(SkillSlot.SlotOption.EquipSkill, SkillSlot.eSKILL_TYPE.HERO);
		_arrSkillSlots[(int)SkillType.GENERED_ULTIMATE	].SetSkillSlotSet( heroInfo.iSkill3Id, true);
		_arrSkillSlots[(int)SkillType.GENERED_ULTIMATE	].SetOption(SkillSlot.SlotOption.EquipSkill, SkillSlot.eSKILL_TYPE.HERO);
		_arrSkillSlots[(int)SkillType.SELECT_SKILL		].SetSkillSlotSet( heroInfo.iSkill4Id, true);
		_arrSkillSlots[(int)SkillType.SELECT_SKILL		].SetOption(SkillSlot.SlotOption.EquipSkill, SkillSlot.eSKILL_TYPE.HERO);
		_arrSkillSlots[(int)SkillType.SELECT_ULTIMATE	].SetSkillSlotSet( heroInfo.iSkill5Id, true);
		_arrSkillSlots[(int)SkillType.SELECT_ULTIMATE	].SetOption(SkillSlot.SlotOption.EquipSkill, SkillSlot.eSKILL_TYPE.HERO);
	}

	//Callback Method
	private void onClickEvent(GameObject btn, UIEffectSound sound)
	{
		// Plays the sound the listener passed in before acting on the click.
		onJJSoundPlay (sound);

		switch (btn.name)
		{
		case "btnSkill":
			SoundSpeaker.Inst.Play ("Sound/UI/sound_select_skill");

			// Keeps the opened manager on TeamMgmt and registers SetSkillSlots, so HeroSkillSwap's
			// cbSkillEquip and SkillLevelUpWidget's cbSkillLevelUp redraw these slots.
			TeamMgmt.Inst._heroSkillManager = LobbyUIController.Inst.CbOpenHeroSkillManager ();
			TeamMgmt.Inst._heroSkillManager._cbResetHeroManageSkillSlot = SetSkillSlots;

			// Advances the tutorial only while the hero tutorial group is running.
			if (TutorialMgr.PTR.GetTutorialGroup () == TutorialOrder.Hero)
				TutorialMgr.PTR.TutorialNextStep ();
			break;
		default:
			break;
		}
	}
}
