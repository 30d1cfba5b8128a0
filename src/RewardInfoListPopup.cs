/*
 * Builds the reward information popup for PvP or world boss. show sets the title from localized
 * text and shows the matching tab group. It then fills the lists by cloning the RewardInfoListItem
 * template once per reward table row, parenting each clone under the grid for its reward kind.
 * JJInit must run before show, since it binds the title, tabs, scroll views, grids and template.
 * Closing the popup also advances the tutorial when the current tutorial group is PvP or world
 * boss.
 */
using UnityEngine;

public class RewardInfoListPopup : SyriLix.JJPopupBase
{
	public enum ePopup_TYPE
	{
		PVP			= 0,
		WORLDBOSS	= 1
	}

	private enum eITEM_TYPE
	{
		RANK_REWARD = 1,
		SCORE_REWARD,
		PARTICIPATION_REWARD
	}

	private UILabel				_lbPopupTitle			= null;

	private GameObject			_goPvpTabs				= null;
	private GameObject			_goWorldbossTabs		= null;

	private UIScrollView		_svRankReward			= null;
	private UIScrollView		_svScoreReward			= null;
	private UIScrollView		_svParticipationReward	= null;

	private UIGrid				_gdRankReward			= null;
	private UIGrid				_gdScoreReward			= null;
	private UIGrid				_gdParticipationReward	= null;

	private RewardInfoListItem	_pRewardInfoListItem	= null;

	public override void JJInit()
	{
		base.JJInit();

		_lbPopupTitle			= Utils.GetGameObject(obj, "Base/spTitleAreaBg/lbTitle").GetComponent<UILabel>();

		_goPvpTabs				= Utils.GetGameObject(obj, "PvpTabs");
		_goWorldbossTabs		= Utils.GetGameObject(obj, "WorldbossTabs");

		_svRankReward			= Utils.GetGameObject(obj, "RewardLists/ScrollViewRankReward").GetComponent<UIScrollView>();
		_svScoreReward			= Utils.GetGameObject(obj, "RewardLists/ScrollViewScoreReward").GetComponent<UIScrollView>();
		_svParticipationReward	= Utils.GetGameObject(obj, "RewardLists/ScrollViewParticipationReward").GetComponent<UIScrollView>();
		_gdRankReward			= Utils.GetGameObject(_svRankReward.gameObject, "Grid").GetComponent<UIGrid>();
		_gdScoreReward			= Utils.GetGameObject(_svScoreReward.gameObject, "Grid").GetComponent<UIGrid>();
		_gdParticipationReward	= Utils.GetGameObject(_svParticipationReward.gameObject, "Grid").GetComponent<UIGrid>();

		// The template item lives inside the popup; list rows are Instantiate copies of it, and
		// this class never fills the template itself.
		_pRewardInfoListItem	= Utils.GetGameObject(obj, "RewardLists/Child/RewardInfoListItem").GetComponent<RewardInfoListItem>();
	}

	public void show(ePopup_TYPE type)
	{
		base.show();

		if(type == ePopup_TYPE.PVP)
		{
			string reward		= Localize.Get("btn_reward");
			_lbPopupTitle.text	= string.Format("PVP {0}", reward);

			ObjectUtils.SetActive(_goPvpTabs, true);
			ObjectUtils.SetActive(_goWorldbossTabs, false);

			SetPvpRewardList();
		}
		else if(type == ePopup_TYPE.WORLDBOSS)
		{
			string boss			= Localize.Get("btn_world_boss");
			string reward		= Localize.Get("btn_reward");
			_lbPopupTitle.text	= string.Format("{0} {1}", boss, reward);
			
			ObjectUtils.SetActive(_goPvpTabs, false);
			ObjectUtils.SetActive(_goWorldbossTabs, true);
			
			SetWorldbossRewardList();
		}
	}

	public override void hide()
	{
		base.hide();
		TutorialOrder tutorialGroup	= TutorialMgr.PTR.GetTutorialGroup();
		if(tutorialGroup == TutorialOrder.PVP || tutorialGroup == TutorialOrder.WORLDBOSS)
		{
			TutorialMgr.PTR.TutorialNextStep();
		}
	}

	/// <summary>
	/// Reads ids 1, 2, 3 and so on until Find returns null, so ids must be consecutive: a missing
	/// id ends the list even if later ids exist. Row itype 1, 2 and 3 map to the rank, score and
	/// participation grids.
	/// </summary>
	private void SetPvpRewardList()
	{
		int i = 0;
		while(true)
		{
			++i;

			PvpRewardTbl pTable	= PvpRewardTblMgr.PTR.Find(i);
			if(pTable == null)
				break;

			// Instantiate on a component clones its whole GameObject and returns the clone's
			// component; a failed clone stops the whole list.
			RewardInfoListItem pItem = Instantiate(_pRewardInfoListItem) as RewardInfoListItem;
			if(pItem == null)
				break;

			if(pTable.itype == 1)
			{
				pItem.SetPvpRewardItem(pTable.i_id, RewardInfoListItem.eITEM_TYPE.RANK_REWARD);
				Utils.AddChild(_gdRankReward.gameObject, pItem.gameObject);
			}
			else if(pTable.itype == 2)
			{
				pItem.SetPvpRewardItem(pTable.i_id, RewardInfoListItem.eITEM_TYPE.SCORE_REWARD);
				Utils.AddChild(_gdScoreReward.gameObject, pItem.gameObject);
			}
			else if(pTable.itype == 3)
			{
				pItem.SetPvpRewardItem(pTable.i_id, RewardInfoListItem.eITEM_TYPE.PARTICIPATION_REWARD);
				Utils.AddChild(_gdParticipationReward.gameObject, pItem.gameObject);
			}
		}
	}

	/// <summary>
	/// Uses the same id scan as the PvP list, but places only itype 1 and 2 rows, and itype 2 rows
	/// go to the participation grid. This matches how RewardInfoListItem shows world boss score
	/// rewards.
	/// </summary>
	private void SetWorldbossRewardList()
	{
		int i = 0;
		while(true)
		{
			++i;
			
			WorldBossRewardTbl pTable	= WorldBossRewardTblMgr.PTR.Find(i);
			if(pTable == null)
				break;
			
			RewardInfoListItem pItem = Instantiate(_pRewardInfoListItem) as RewardInfoListItem;
			if(pItem == null)
				break;
			
			if(pTable.itype == 1)
			{
				pItem.SetWorldbossRewardItem(pTable.i_id, RewardInfoListItem.eITEM_TYPE.RANK_REWARD);
				Utils.AddChild(_gdRankReward.gameObject, pItem.gameObject);
			}
			else if(pTable.itype == 2)
			{
				pItem.SetWorldbossRewardItem(pTable.i_id, RewardInfoListItem.eITEM_TYPE.SCORE_REWARD);
				Utils.AddChild(_gdParticipationReward.gameObject, pItem.gameObject);
			}
		}
	}
}
