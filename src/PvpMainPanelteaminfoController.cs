/*
 * Drives one team's in-match status strip: a hero icon, two mercenary icons, a squad-type sprite,
 * a user name label and a target marker under each icon. Init must run first. It attaches a
 * PvpTeamIconWidget to each child, records the team, hides both mercenary icons and routes clicks
 * on all three icons to onClickEvent. SetTeamInfo then fills the sprites, and the Update and Set
 * methods forward HP, gauge, guard and shield data to the matching widget. The transform coroutine
 * and CutTransformingTimer share fRemainTransformTime, so a cut shortens a countdown that is
 * already running.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PvpMainPanelteaminfoController : MonoBehaviour
{
	public PvpTeamIconWidget _HeroWidget;

	public PvpTeamIconWidget _Merc1Widget;

	public PvpTeamIconWidget _Merc2Widget;

	public GameObject _goTargetMarkerHero;

	public GameObject _goTargetMarkerMerc1;

	public GameObject _goTargetMarkerMerc2;

	private UILabel _lbId;

	private UISprite _spSquadType;

	/// <summary>
	/// Holds one entry per mercenary slot, filled in Init from PvpMgr's _gMyMercenary objects
	/// whichever team this strip shows. A slot is set only when that mercenary's user-active skill
	/// id is found in SkillTblMgr; otherwise it stays null.
	/// </summary>
	public I1B1[] _pCooltime = new I1B1[2];

	/// <summary>
	/// Set in Init. onClickEvent uses it to choose between firing an own skill and picking an enemy
	/// target, and it is passed to SwitchHeroIcon.
	/// </summary>
	private PvpTeam _ePvpTeam;

	private float fTotalTransformTime;

	/// <summary>
	/// Seconds left in the current transform countdown. The coroutine decreases it by
	/// Time.deltaTime each frame, and CutTransformingTimer can shorten it from outside.
	/// </summary>
	private float fRemainTransformTime;

	public void Init(PvpTeam _team)
	{
		_ePvpTeam = _team;
		// Children are found by name, and AddComponent adds a fresh widget, so calling Init twice
		// would give each child a second widget.
		_HeroWidget = Utils.GetGameObject(gameObject, "Hero").AddComponent<PvpTeamIconWidget>();
		_Merc1Widget = Utils.GetGameObject(gameObject, "Mercenary1").AddComponent<PvpTeamIconWidget>();
		_Merc2Widget = Utils.GetGameObject(gameObject, "Mercenary2").AddComponent<PvpTeamIconWidget>();
		_spSquadType = Utils.GetGameObject(gameObject, "spIconSquad").GetComponent<UISprite>();
		_goTargetMarkerHero = Utils.GetGameObject(_HeroWidget.gameObject, "spTargetMarker");
		_goTargetMarkerMerc1 = Utils.GetGameObject(_Merc1Widget.gameObject, "spTargetMarker");
		_goTargetMarkerMerc2 = Utils.GetGameObject(_Merc2Widget.gameObject, "spTargetMarker");
		if (_HeroWidget != null)
		{
			_HeroWidget.Init();
		}
		if (_Merc1Widget != null)
		{
			_Merc1Widget.Init();
		}
		if (_Merc2Widget != null)
		{
			_Merc2Widget.Init();
		}
		_lbId = Utils.GetGameObject(gameObject, "UserName").GetComponent<UILabel>();
		// Index 0 pairs with Mercenary1 and index 1 with Mercenary2, matching the two _pCooltime
		// slots.
		Mercenary[] array = new Mercenary[2];
		if (PvpMgr.PTR._gMyMercenary1 != null)
		{
			array[0] = PvpMgr.PTR._gMyMercenary1.GetComponent<Mercenary>();
		}
		if (PvpMgr.PTR._gMyMercenary2 != null)
		{
			array[1] = PvpMgr.PTR._gMyMercenary2.GetComponent<Mercenary>();
		}
		for (int i = 0; i < array.Length; i++)
		{
			if (!(array[i] == null))
			{
				int iskill_user_active = array[i]._pTbl.iskill_user_active;
				SkillTbl skillTbl = SkillTblMgr.PTR.Find(iskill_user_active);
				if (skillTbl != null)
				{
					_pCooltime[i] = new I1B1();
					_pCooltime[i].i = iskill_user_active;
					_pCooltime[i].b = false;
				}
			}
		}
		// Both stay hidden until SetTeamInfo receives a name for them, so a team with fewer
		// mercenaries never shows an empty icon.
		_Merc1Widget.gameObject.SetActive(false);
		_Merc2Widget.gameObject.SetActive(false);

		// One handler serves all three icons and tells them apart by GameObject name, so the
		// children must keep the names "Hero", "Mercenary1" and "Mercenary2".
		UIEventListener.Get(_HeroWidget.gameObject).onClick = onClickEvent;
		UIEventListener.Get(_Merc1Widget.gameObject).onClick = onClickEvent;
		UIEventListener.Get(_Merc2Widget.gameObject).onClick = onClickEvent;
	}

	public void SetTeamInfo(string srHero, string srTransformer, List<string> mercList, string userID)
	{
		_HeroWidget.SetSprite(srHero);
		// mercList must not be null. A one-entry list shows only Mercenary1, and Mercenary2 stays
		// hidden from Init.
		if (mercList.Count > 0)
		{
			_Merc1Widget.SetSprite(mercList[0]);
			_Merc1Widget.gameObject.SetActive(true);
		}
		if (mercList.Count > 1)
		{
			_Merc2Widget.SetSprite(mercList[1]);
			_Merc2Widget.gameObject.SetActive(true);
		}
		_lbId.text = userID;
	}

	public void UpdateHeroHP(float hp)
	{
		_HeroWidget.UpdateHp(hp);
	}

	public void UpdateMerc1HP(float hp)
	{
		_Merc1Widget.UpdateHp(hp);
	}

	public void UpdateMerc2HP(float hp)
	{
		_Merc2Widget.UpdateHp(hp);
	}

	public void UpdateTransPoint(float ratio)
	{
		// The value goes straight into fillAmount. onClickEvent lets a my-team hero skill fire
		// only when this reaches exactly 1.
		_HeroWidget._spSkillGauge.fillAmount = ratio;
	}

	/// <summary>
	/// Run this with StartCoroutine. Each frame the hero gauge shows remaining/total. For example,
	/// with istatus_cooltime 10, the gauge shows 0.75 after 2.5 s. If the cooltime is 0, the loop
	/// is skipped and the icon is switched back at once.
	/// </summary>
	public IEnumerator ActionCountingTransformerGuage(bool team)
	{
		TransformerTbl trans = PvpMgr.PTR.GetTransTbl(team);
		fTotalTransformTime = trans.istatus_cooltime;
		fRemainTransformTime = fTotalTransformTime;
		_HeroWidget.SwitchHeroIcon(true, _ePvpTeam);
		while (fRemainTransformTime > 0f)
		{
			fRemainTransformTime -= Time.deltaTime;
			float ratio = fRemainTransformTime / fTotalTransformTime;
			_HeroWidget._spSkillGauge.fillAmount = ratio;
			yield return null;
		}
		_HeroWidget.SwitchHeroIcon(false, _ePvpTeam);
		PvpMgr.PTR.EndTransform(team);
	}

	public void CutTransformingTimer(float time)
	{
		// Floors the remaining time at zero so the coroutine ends on its next check. With 3 s
		// left, a cut of 5 gives 0 and a cut of 1 leaves 2.
		float num = fRemainTransformTime - time;
		if (num <= 0f)
		{
			fRemainTransformTime = 0f;
		}
		else
		{
			fRemainTransformTime -= time;
		}
	}

	/// <summary>
	/// For my team, an icon fires onClickMyHeroButton only when its gauge is exactly full, because
	/// the comparison with 1 is exact. For the enemy team, any click is sent as a target choice.
	/// </summary>
	private void onClickEvent(GameObject btn)
	{
		switch (btn.name)
		{
		case "Hero":
			if (_ePvpTeam == PvpTeam.My_Team)
			{
				if (_HeroWidget._spSkillGauge.fillAmount == 1f)
				{
					PvpMgr.PTR.onClickMyHeroButton(PvpActorType.MY_HERO);
				}
			}
			else if (_ePvpTeam == PvpTeam.Enemy_Team)
			{
				PvpMgr.PTR.onClickEnemyButton(PvpActorType.OTHER_HERO);
			}
			break;
		case "Mercenary1":
			if (_ePvpTeam == PvpTeam.My_Team)
			{
				if (_Merc1Widget._spSkillGauge.fillAmount != 1f)
				{
					break;
				}
				PvpMgr.PTR.onClickMyHeroButton(PvpActorType.MY_MERCENARY1);
			}
			else if (_ePvpTeam == PvpTeam.Enemy_Team)
			{
				PvpMgr.PTR.onClickEnemyButton(PvpActorType.OTHER_MERCENARY1);
			}
			break;
		case "Mercenary2":
			if (_ePvpTeam == PvpTeam.My_Team)
			{
				if (_Merc2Widget._spSkillGauge.fillAmount != 1f)
				{
					break;
				}
				PvpMgr.PTR.onClickMyHeroButton(PvpActorType.MY_MERCENARY2);
			}
			else if (_ePvpTeam == PvpTeam.Enemy_Team)
			{
				PvpMgr.PTR.onClickEnemyButton(PvpActorType.OTHER_MERCENARY2);
			}
			break;
		}
	}

	public void SetSquadType(PvpSquadType type)
	{
		// A type other than the three listed leaves the current sprite unchanged.
		switch (type)
		{
		case PvpSquadType.ATTACK:
			_spSquadType.SetSpriteSet("PbPvpUI-i_pvp_type_ingame_01");
			break;
		case PvpSquadType.DEFENSE:
			_spSquadType.SetSpriteSet("PbPvpUI-i_pvp_type_ingame_02");
			break;
		case PvpSquadType.BALANCE:
			_spSquadType.SetSpriteSet("PbPvpUI-i_pvp_type_ingame_03");
			break;
		}
	}

	public void SmSetOtherTarget(PvpActorType type)
	{
		// All markers are cleared first, so at most one shows. NONE or any unlisted type leaves
		// all three hidden.
		_goTargetMarkerHero.SetActive(false);
		_goTargetMarkerMerc1.SetActive(false);
		_goTargetMarkerMerc2.SetActive(false);
		switch (type)
		{
		case PvpActorType.OTHER_HERO:
			_goTargetMarkerHero.SetActive(true);
			break;
		case PvpActorType.OTHER_MERCENARY1:
			_goTargetMarkerMerc1.SetActive(true);
			break;
		case PvpActorType.OTHER_MERCENARY2:
			_goTargetMarkerMerc2.SetActive(true);
			break;
		case PvpActorType.NONE:
			_goTargetMarkerHero.SetActive(false);
			_goTargetMarkerMerc1.SetActive(false);
			_goTargetMarkerMerc2.SetActive(false);
			break;
		}
	}

	public void SetGuardDamage(I2F1 data)
	{
		// i1 is read as ActorType and, for mercenaries, i2 as MercenaryIndex. f is forwarded to
		// the chosen widget. Any other actor type or index is ignored.
		ActorType eInDu = (ActorType)data.i1;
		switch (eInDu)
		{
		case ActorType.HERO:
			_HeroWidget.SetGuardDamage(data.f);
			break;
		case ActorType.MERCENARY:
		{
			MercenaryIndex eInDu2 = (MercenaryIndex)data.i2;
			switch (eInDu2)
			{
			case MercenaryIndex.FIRST:
				if (_Merc1Widget != null)
				{
					_Merc1Widget.SetGuardDamage(data.f);
				}
				break;
			case MercenaryIndex.SECOND:
				if (_Merc2Widget != null)
				{
					_Merc2Widget.SetGuardDamage(data.f);
				}
				break;
			}
			break;
		}
		}
	}

	public void SetShieldTypeHpBar(I2B1 data)
	{
		// Uses the same routing as SetGuardDamage but forwards the bool b.
		ActorType eInDu = (ActorType)data.i1;
		switch (eInDu)
		{
		case ActorType.HERO:
			_HeroWidget.SetShieldTypeHpBar(data.b);
			break;
		case ActorType.MERCENARY:
		{
			MercenaryIndex eInDu2 = (MercenaryIndex)data.i2;
			switch (eInDu2)
			{
			case MercenaryIndex.FIRST:
				if (_Merc1Widget != null)
				{
					_Merc1Widget.SetShieldTypeHpBar(data.b);
				}
				break;
			case MercenaryIndex.SECOND:
				if (_Merc2Widget != null)
				{
					_Merc2Widget.SetShieldTypeHpBar(data.b);
				}
				break;
			}
			break;
		}
		}
	}
}
