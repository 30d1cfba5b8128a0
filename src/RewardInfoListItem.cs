/*
 * Fills one row of the PvP or world boss reward list, made of a header chosen by reward kind and
 * two item slots. A Set...RewardItem call loads a reward table row, turns on one header with the
 * row's reward name text and records the table kind. It then calls SetRewardSlot, which picks up
 * to two distinct rewards from the row's four reward columns. onCreate must run first: it binds
 * the headers, creates both slots and hides all headers.
 */
using UnityEngine;

public class RewardInfoListItem : BaseBehaviour
{
	public enum eITEM_TYPE
	{
		RANK_REWARD = 1,
		SCORE_REWARD,
		PARTICIPATION_REWARD
	}

	private PvpRewardTbl		_pPvpRewardTbl			= null;
	private WorldBossRewardTbl	_pWorldbossRewardTbl	= null;
	/// <summary>
	/// The item ids and amounts chosen for the two slots; SetRewardSlot overwrites them on each
	/// run.
	/// </summary>
	private int					_iRewardTableId1		= 0;
	private int					_iRewardTableId2		= 0;
	private int					_iRewardAmount1			= 0;
	private int					_iRewardAmount2			= 0;

	private GameObject			_goRankReward			= null;
	private UILabel				_lbRank					= null;
	private GameObject			_goScoreReward			= null;
	private UISprite			_spIcon					= null;
	private UILabel				_lbCutOffScore			= null;
	private GameObject			_goParticipationReward	= null;
	private UILabel				_lbParticipationCount	= null;
	
	private ItemSlot			_pRewardSlot1			= null;
	private ItemSlot			_pRewardSlot2			= null;

	private	ePopup_TYPE			_ePopupType				= ePopup_TYPE.PVP;
	private enum ePopup_TYPE
	{
		PVP			= 0,
		WORLDBOSS	= 1
	}
	
	protected override void onCreate()
	{
		base.onCreate();
		
		//Root
		_goRankReward			= Utils.GetGameObject(obj, "RankReward");
		_lbRank					= Utils.GetGameObject(_goRankReward, "lbRank").GetComponent<UILabel>();

		_goScoreReward			= Utils.GetGameObject(obj, "ScoreReward");
		_spIcon					= Utils.GetGameObject(_goScoreReward, "spIcon").GetComponent<UISprite>();
		_lbCutOffScore			= Utils.GetGameObject(_goScoreReward, "lbCutOffScore").GetComponent<UILabel>();

		_goParticipationReward	= Utils.GetGameObject(obj, "ParticipationReward");
		_lbParticipationCount	= Utils.GetGameObject(_goParticipationReward, "lbParticipationCount").GetComponent<UILabel>();

		//RewardSlot
		Transform pTransRewardSlot = Utils.GetGameObject(obj, "RewardSlots/ItemSlotPivot1").transform;
		_pRewardSlot1	= ItemSlot.GetObject(pTransRewardSlot, 0.4f);

		pTransRewardSlot = Utils.GetGameObject(obj, "RewardSlots/ItemSlotPivot2").transform;
		_pRewardSlot2	= ItemSlot.GetObject(pTransRewardSlot, 0.4f);

		// All headers start hidden; each later Set...RewardItem call turns on at most one.
		ObjectUtils.SetActive(_goRankReward, false);
		ObjectUtils.SetActive(_goScoreReward, false);
		ObjectUtils.SetActive(_goParticipationReward, false);
	}

	public void SetPvpRewardItem(int tableId, eITEM_TYPE type)
	{
		// An unknown tableId leaves the row as it was, with no header shown and the slots unset.
		PvpRewardTbl pTable	= PvpRewardTblMgr.PTR.Find(tableId);
		if(pTable == null)
			return;

		_pPvpRewardTbl		= pTable;

		string rewardRankCode;
		// Every header kind shows the same text, produced from the row's iString.
		StringMgr.PTR.GetPvpRewardName(pTable.iString, out rewardRankCode);

		switch(type)
		{
		case eITEM_TYPE.RANK_REWARD:
		{
			ObjectUtils.SetActive(_goRankReward, true);
			_lbRank.text	= rewardRankCode;
			break;
		}

		case eITEM_TYPE.SCORE_REWARD:
		{
			ObjectUtils.SetActive(_goScoreReward, true);
			_spIcon.SetSpriteSet(pTable.srIcon);
			_lbCutOffScore.text = rewardRankCode;
			break;
		}

		case eITEM_TYPE.PARTICIPATION_REWARD:
		{
			ObjectUtils.SetActive(_goParticipationReward, true);
			_lbParticipationCount.text = rewardRankCode;
			break;
		}
		}

		_ePopupType = ePopup_TYPE.PVP;

		SetRewardSlot();
	}

	public void SetWorldbossRewardItem(int tableId, eITEM_TYPE type)
	{
		WorldBossRewardTbl pTable	= WorldBossRewardTblMgr.PTR.Find(tableId);
		if(pTable == null)
			return;
		
		_pWorldbossRewardTbl		= pTable;
		
		string rewardRankCode;
		StringMgr.PTR.GetPvpRewardName(pTable.iString, out rewardRankCode);
		
		switch(type)
		{
		case eITEM_TYPE.RANK_REWARD:
		{
			ObjectUtils.SetActive(_goRankReward, true);
			_lbRank.text	= rewardRankCode;
			break;
		}
		
		// For world boss rows, the score-reward kind is shown in the participation header, and
		// PARTICIPATION_REWARD has no case, so no header turns on for it.
		case eITEM_TYPE.SCORE_REWARD:
		{
			ObjectUtils.SetActive(_goParticipationReward, true);
			_lbParticipationCount.text = rewardRankCode;
			break;
		}
		}
		
		_ePopupType = ePopup_TYPE.WORLDBOSS;
		
		SetRewardSlot();
	}

	private void SetRewardSlot()
	{
		if(_ePopupType == ePopup_TYPE.PVP)
		{
			// The first call writes straight into _iRewardTableId1, which as an out argument is
			// already 0 while that call compares against it. Slot 1 therefore gets the first
			// column with a nonzero quantity and a nonzero item id, and the second call skips
			// columns holding that same item id. For example, columns (101, 5), (101, 3), (202, 1)
			// give slot 1 = 101 x5 and slot 2 = 202 x1.
			GetPvpRewardTableIdAndAmount(out _iRewardTableId1, out _iRewardAmount1);
			GetPvpRewardTableIdAndAmount(out _iRewardTableId2, out _iRewardAmount2);
		}
		else if(_ePopupType == ePopup_TYPE.WORLDBOSS)
		{
			GetWorldbossRewardTableIdAndAmount(out _iRewardTableId1, out _iRewardAmount1);
			GetWorldbossRewardTableIdAndAmount(out _iRewardTableId2, out _iRewardAmount2);
		}
		
		// An id of 0 means no reward was found, so the slot shows an empty icon.
		if(_iRewardTableId1 != 0)
		{
			_pRewardSlot1.SetSlotItem(_iRewardTableId1, _iRewardAmount1, 0, 0);
		}
		else
		{
			_pRewardSlot1.SetOnlyIcon(ItemSlot.eSlotType.EMPTY, 0.7f);
		}
		
		if(_iRewardTableId2 != 0)
		{
			_pRewardSlot2.SetSlotItem(_iRewardTableId2, _iRewardAmount2, 0, 0);
		}
		else
		{
			_pRewardSlot2.SetOnlyIcon(ItemSlot.eSlotType.EMPTY, 0.7f);
		}
	}

	/// <summary>
	/// Scans reward columns 1 to 4 in order and returns the first with a nonzero quantity whose
	/// item id differs from _iRewardTableId1. Both outputs stay 0 when no column qualifies or no
	/// table is loaded.
	/// </summary>
	private void GetPvpRewardTableIdAndAmount(out int tableId, out int amount)
	{
		tableId		= 0;
		amount		= 0;

		PvpRewardTbl pTable	= _pPvpRewardTbl;
		if(pTable == null)
			return;

		if(pTable.iReward1_Quantity != 0 && pTable.iReward1_ItemType != _iRewardTableId1)
		{
			tableId		= pTable.iReward1_ItemType;
			amount		= pTable.iReward1_Quantity;
		}
		else if(pTable.iReward2_Quantity != 0 && pTable.iReward2_ItemType != _iRewardTableId1)
		{
			tableId		= pTable.iReward2_ItemType;
			amount		= pTable.iReward2_Quantity;
		}
		else if(pTable.iReward3_Quantity != 0 && pTable.iReward3_ItemType != _iRewardTableId1)
		{
			tableId		= pTable.iReward3_ItemType;
			amount		= pTable.iReward3_Quantity;
		}
		else if(pTable.iReward4_Quantity != 0 && pTable.iReward4_ItemType != _iRewardTableId1)
		{
			tableId		= pTable.iReward4_ItemType;
			amount		= pTable.iReward4_Quantity;
		}
	}
	
	/// <summary>
	/// Same column scan as the PvP version, run over the world boss reward row.
	/// </summary>
	private void GetWorldbossRewardTableIdAndAmount(out int tableId, out int amount)
	{
		tableId		= 0;
		amount		= 0;
		
		WorldBossRewardTbl pTable	= _pWorldbossRewardTbl;
		if(pTable == null)
			return;
		
		if(pTable.iReward1_Quantity != 0 && pTable.iReward1_ItemType != _iRewardTableId1)
		{
			tableId		= pTable.iReward1_ItemType;
			amount		= pTable.iReward1_Quantity;
		}
		else if(pTable.iReward2_Quantity != 0 && pTable.iReward2_ItemType != _iRewardTableId1)
		{
			tableId		= pTable.iReward2_ItemType;
			amount		= pTable.iReward2_Quantity;
		}
		else if(pTable.iReward3_Quantity != 0 && pTable.iReward3_ItemType != _iRewardTableId1)
		{
			tableId		= pTable.iReward3_ItemType;
			amount		= pTable.iReward3_Quantity;
		}
		else if(pTable.iReward4_Quantity != 0 && pTable.iReward4_ItemType != _iRewardTableId1)
		{
			tableId		= pTable.iReward4_ItemType;
			amount		= pTable.iReward4_Quantity;
		}
	}
}
