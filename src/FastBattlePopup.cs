/*
 * Runs a stage's fast battle once or five times and shows what it paid out. JJInit caches the
 * Select, Result and Complete sub-panels and binds their buttons, and show(stageId) records the
 * stage and opens the Select panel with the current ticket count. A run button sets
 * _eFastBattleCount, checks missions, tickets, stamina and inventory in CheckPossibleFastBattle,
 * then sends the server request behind a loading indicator. The reply callback reads the packet in
 * a fixed order, updates account, hero, mercenary and ticket data, builds one reward row per run,
 * then shows the Result and Complete panels. Tapping the Complete overlay closes it and may offer
 * a tutorial prompt.
 */
using System.Collections.Generic;
using UnityEngine;

public class FastBattlePopup : SyriLix.JJPopupBase
{
	/// <summary>
	/// Each value equals its run count, and the cast to int drives every cost: FIVE_TIMES gives 5
	/// tickets, 5 times the stage stamina, 15 inventory slots and 5 reward rows.
	/// </summary>
	private enum eFAST_BATTLE_COUNT : int
	{
		ONCE		= 1,
		FIVE_TIMES	= 5,
	}

	/// <summary>
	/// This is the last chosen run count. Both run buttons set it before the check, and the reply
	/// callback reads it again to know how many reward lists to parse.
	/// </summary>
	private eFAST_BATTLE_COUNT							_eFastBattleCount	= eFAST_BATTLE_COUNT.ONCE;
	private List<FastBattleReward>						_lsRewardItems		= new List<FastBattleReward>();
	private StageTbl									_pStageTbl;
	private int											_iStageId;
	private GameObject									_goSelectPopup;
	private UISprite									_spKeyIcon;
	private UILabel										_lbKeyCount;
	private GameObject									_goResultPopup;
	private UIScrollView								_svRewardList;
	private UIGrid										_gdRewardList;
	/// <summary>
	/// This is a template row that is never shown itself; the reply callback clones it once per run
	/// into the grid.
	/// </summary>
	private FastBattleReward							_pOriginRewardItem;
	private GameObject									_goCompletePopup;

	public override void JJInit()
	{
		base.JJInit();
		_goSelectPopup = Utils.GetGameObject( obj, "Select" );
		_spKeyIcon = Utils.GetGameObject( _goSelectPopup, "HavingCount/lbCount/spIcon" ).GetComponent<UISprite>();
		_lbKeyCount = Utils.GetGameObject( _goSelectPopup, "HavingCount/lbCount" ).GetComponent<UILabel>();
		_goResultPopup = Utils.GetGameObject( obj, "Result" );
		_svRewardList = Utils.GetGameObject( _goResultPopup, "ScrollView" ).GetComponent<UIScrollView>();
		_gdRewardList = Utils.GetGameObject( _goResultPopup, "ScrollView/Grid" ).GetComponent<UIGrid>();
		// The component is added to the template once here, so each Instantiate clone already
		// carries a FastBattleReward.
		_pOriginRewardItem = Utils.GetGameObject( _goResultPopup, "ScrollView/Child/FastAutoPlayResultItem" ).AddComponent<FastBattleReward>();
		_goCompletePopup = Utils.GetGameObject( obj, "Complete" );


		// JJClickEvent tells buttons apart by object name, so the last segment of each path here
		// must match a case label there.
		JJButtonEvent( "Select/btnOnce", UIEffectSound.NONE );
		JJButtonEvent( "Select/btnFiveTimes", UIEffectSound.NONE );
		JJButtonEvent( "Complete/spFadeComplete", UIEffectSound.NONE );
	}

	/// <summary>
	/// This relies on the objects cached in JJInit, so JJInit has to run first. The Complete panel
	/// is not touched here.
	/// </summary>
	public void show(int stageId)
	{
		base.show();

		_iStageId = stageId;
		_pStageTbl = StageTblMgr.PTR.Find(stageId);

		ObjectUtils.SetActive( gameObject, true );
		ObjectUtils.SetActive( _goSelectPopup, true );
		ObjectUtils.SetActive( _goResultPopup, false );

		// The ticket count is reread on every open because runs use up tickets.
		SetKeyHavingAmount();
	}

	public override void hide()
	{
		base.hide();
	}

	protected override void JJClickEvent( UnityEngine.GameObject ButtonObj, UIEffectSound sound )
	{
		base.JJClickEvent( ButtonObj, sound );

		switch( ButtonObj.name )
		{
			case "btnOnce":
				{
					_eFastBattleCount = eFAST_BATTLE_COUNT.ONCE;
					if( CheckPossibleFastBattle() == true )
						RequestResultFastBattle();
				}
				break;

			case "btnFiveTimes":
				{
					_eFastBattleCount = eFAST_BATTLE_COUNT.FIVE_TIMES;
					if( CheckPossibleFastBattle() == true )
						RequestResultFastBattle();
				}
				break;

			case "spFadeComplete":
				{
					ObjectUtils.SetActive( _goCompletePopup, false );

					// A tutorial prompt is offered only outside a game with the world map topmost.
					// Its button hides this popup and opens Home with the back stack hidden.
					if( InfoMgr.PTR.gameMode == GameMode.OUT_GAME
						&& LobbyUIController.Inst.topKey == UIKey.Worldmap )
					{
						bool isOpen = TutorialMgr.PTR.CheckOpenEventTutorial( InfoMgr.PTR._kAccountInfo.iAccountLv );
						if( isOpen == true )
						{
							string msg = Localize.Get( "msg_unlocked_next_tutorial" );
							LobbyUIController.Inst.showMsgWithBtn( msg, () => { hide(); LobbyUIController.Inst.setUI( UIKey.Home, StackOption.HideBackStack ); } );
						}
					}
				}
				break;
		}
	}

	private void SetKeyHavingAmount()
	{
		// A missing ticket item is treated as zero tickets, so the label reads "x0".
		int havingKeyCount = 0;
		ItemInfo key_item_info = InfoMgr.PTR.GetItemInfoFromItemId( Const.FAST_AUTO_TIKET );
		if( key_item_info != null )
			havingKeyCount = key_item_info.iCount;

		_lbKeyCount.text = string.Format("x{0:0}", havingKeyCount);

		// The icon is placed just before the right-anchored label, so it follows the label's
		// width, as with "x12" against "x3".
		Vector3 vTextForward = ObjectUtils.GetTextForwardPositionAnchorRight( _spKeyIcon, _lbKeyCount);
		_spKeyIcon.transform.localPosition = vTextForward;
	}

	/// <summary>
	/// Returns true only when missions 1 to 3 are cleared, tickets and stamina cover the run count,
	/// and inventory has room. A missing stage row or a failed inventory check returns false before
	/// any message is built here. Otherwise the three condition texts are joined into one
	/// three-line message, each line reading either lack or enough.
	/// </summary>
	private bool CheckPossibleFastBattle()
	{
		// 1. 조건 체크
		bool isConditional = false;

		// 2. 티켓체크
		bool isPossibleTicket = false;

		// 3. 스테미너 체크.
		bool isPossibleStamina = false;

		string msg_condition;
		string msg_stamina;
		string msg_ticket;
		
		bool con_1 = InfoMgr.PTR.CheckMissionClear( _iStageId, 1 );
		bool con_2 = InfoMgr.PTR.CheckMissionClear( _iStageId, 2 );
		bool con_3 = InfoMgr.PTR.CheckMissionClear( _iStageId, 3 );
		
		if( con_1 == false
			|| con_2 == false
			|| con_3 == false )
		{
			isConditional = false;
			msg_condition = Localize.Get("msg_lack_stage_condition_count");
		}
		else
		{
			isConditional = true;
			msg_condition = Localize.Get("msg_enough_stage_condition_count");
		}

		int havingTicket = 0;
		// The ticket cost equals the run count, so 1 or 5.
		int fastTicket = (int)_eFastBattleCount;
		ItemInfo ticket_item_info = InfoMgr.PTR.GetItemInfoFromItemId( Const.FAST_AUTO_TIKET );
		if( ticket_item_info != null )
			havingTicket = ticket_item_info.iCount;
		
		if (havingTicket < fastTicket)
		{
			isPossibleTicket = false;
			msg_ticket = Localize.Get("msg_lack_fast_battle_tiket");
		}
		else
		{
			isPossibleTicket = true;
			msg_ticket = Localize.Get("msg_enough_fast_battle_tiket");
		}
		
		StageTbl stage_data = StageTblMgr.PTR.Find( _iStageId );
		if( stage_data == null )
			return false;

		int havingStamina = InfoMgr.PTR._kAccountInfo.iStamina;
		// For example, a stage needing 6 stamina costs 30 for five runs.
		int useStamina = stage_data.ineed_stamina * (int)_eFastBattleCount;
		if( havingStamina < useStamina )
		{
			isPossibleStamina = false;
			msg_stamina = Localize.Get("msg_lack_stamina");
		}
		else
		{
			isPossibleStamina = true;
			msg_stamina = Localize.Get("msg_enough_stamina");
		}

		// Three slots are reserved per run, so 3 or 15.
		int count_reward_item = 3 * (int)_eFastBattleCount;
		bool isPossibleInventory = InfoMgr.PTR.CheckiAvailableInventoryCount( count_reward_item ); 
		if( isPossibleInventory == false )
			return false;

		if( isConditional == true && isPossibleTicket == true && isPossibleStamina == true )
			return true;
		else
		{
			string msg = string.Format ("{0}\n{1}\n{2}", msg_condition, msg_ticket, msg_stamina);
			LobbyUIController.Inst.showMsgWithBtn(msg, null);
			return false;
		}
	}

	/// <summary>
	/// IsFastAuto is set before either request. Both branches pass the same callback, which learns
	/// the run count from _eFastBattleCount and not from the request.
	/// </summary>
	private void RequestResultFastBattle()
	{
		InfoMgr.PTR._pWorldmapInfo.IsFastAuto = true;
		switch( _eFastBattleCount )
		{
			case eFAST_BATTLE_COUNT.ONCE:
				{
					LobbyUIController.Inst.mLoading.show();
					NetworkMain.Instance.Stage_RequestClearFastAuto( _iStageId, _CbRequestResultFastBattleOnce );
				}
				break;

			case eFAST_BATTLE_COUNT.FIVE_TIMES:
				{
					LobbyUIController.Inst.mLoading.show();
					NetworkMain.Instance.Stage_RequestClearFastAutoFiveTimes( _iStageId, _CbRequestResultFastBattleOnce );
				}
				break;
		}
	}

	/// <summary>
	/// A result of 0 means success; any other value becomes an eSE_TYPE name that selects the
	/// failure text. The loading indicator is hidden on both paths. The reads below must keep the
	/// server's packet order: exp pair, stamina, recovery time, play point, one reward list per
	/// run, gold, hero, mercenary list, ticket item, then a level-up flag.
	/// </summary>
	private void _CbRequestResultFastBattleOnce( int result, Nettention.Proud.ByteArray packet )
	{
		Networks.Log( "_CbClearFastAuto result : " + ((eSE_TYPE)result).ToString() );

		LobbyUIController.Inst.mLoading.hide();
		
		if( result != 0 )
		{
			string sFailMessage = Networks.Msg.Get( ((eSE_TYPE)result).ToString() );
			LobbyUIController.Inst.showMsgWithBtn( sFailMessage, null );
			return;
		}

		Nettention.Proud.Message msg = new Nettention.Proud.Message( packet );

		// The level is captured before UpdateAccountLevelExp so the level-up panel can show the
		// old level.
		int before_user_level = InfoMgr.PTR._kAccountInfo.iAccountLv;

		// 공통 정보.
		int iCurrentExp, iPlusExp;
		msg.Read( out iCurrentExp ); // 계정 경험치.
		msg.Read( out iPlusExp ); // 증가된 경험치.
		InfoMgr.PTR.UpdateAccountLevelExp( iCurrentExp, iPlusExp );

		int iStamina;
		Nettention.Proud.Marshaler.Read( msg, out iStamina );	// 스테미너
		InfoMgr.PTR._kAccountInfo.iStamina = iStamina;

		int iRemainPlusTime;
		Nettention.Proud.Marshaler.Read( msg, out iRemainPlusTime );
		Timer.PTR._iStaminaRecoveryTime = iRemainPlusTime;

		int iPlayPoint;
		Nettention.Proud.Marshaler.Read( msg, out iPlayPoint );
		InfoMgr.PTR._kAccountInfo.iPlayPoint = iPlayPoint;



		// The earlier run's rows go, unparented at once so that the grid below no longer counts them.
		_gdRewardList.transform.ClearChilds();

		// Exactly one reward list is read per run, so this count must match the request that was
		// sent. Runs are numbered from 1 to the row, so five runs give rows 1 to 5.
		for( int reward_count = 0, max_count = (int) _eFastBattleCount; reward_count < max_count; ++reward_count )
		{
			// 보상 아이템들.
			List<ItemInfo> listRewardItemInfo;
			Epic.Marshaler.Read( msg, out listRewardItemInfo );

			{
				FastBattleReward newFastItem = Instantiate( _pOriginRewardItem ) as FastBattleReward;
				Utils.AddChild( _gdRewardList.gameObject, newFastItem.gameObject );
				newFastItem.SetData( _iStageId, listRewardItemInfo, reward_count + 1 );
			}
		}

		// Reposition runs once after all rows are parented so the grid lays them all out.
		_gdRewardList.Reposition();

		// 골드
		int beforeGold = InfoMgr.PTR._kAccountInfo.iGold;
		int iGold;
		Nettention.Proud.Marshaler.Read( msg, out iGold );
		InfoMgr.PTR._kAccountInfo.iGold = iGold;
		// beforeGold now holds the gain. For example, 1000 before and 1300 read gives 300.
		beforeGold = iGold - beforeGold;
		InfoMgr.PTR.UpdateTopbar();


		HeroInfo updateHero;
		Epic.Marshaler.Read(msg, out updateHero);
		InfoMgr.PTR.UpdateHeroInfo(updateHero);

		List<MercenaryInfo> updateMercenaryList;
		Epic.Marshaler.Read(msg, out updateMercenaryList);
		// Null entries in the list are skipped.
		for (int i = 0; i < updateMercenaryList.Count; i++)
		{
			MercenaryInfo info = updateMercenaryList[i];
			if (info == null)
			{
				continue;
			}
			InfoMgr.PTR.UpdateMercenaryInfo(info);
		}
		
		// 소탕 티켓의 개수 업데이트 (소진 상황 포함)
		ItemInfo ticketInfo;
		Epic.Marshaler.Read(msg, out ticketInfo);
		// A count of zero or less removes the ticket item by its server id. Otherwise the new
		// count is written into the local ticket item.
		if (ticketInfo.iCount <= 0)
		{
			InfoMgr.PTR.RemoveItemInfoFromServerId(ticketInfo.iServerId);
		}
		else
		{
			 ItemInfo ticketItemInfo = InfoMgr.PTR.GetItemInfoFromItemId(Const.FAST_AUTO_TIKET);
			 ticketItemInfo.iCount = ticketInfo.iCount;
		}


		byte isLevelUp;
		Nettention.Proud.Marshaler.Read(msg, out isLevelUp);
		// The two power values are in the packet only when the flag is nonzero, so they are read
		// only then.
		if (isLevelUp != 0)
		{
			int key_power;
			int list_power;
			Nettention.Proud.Marshaler.Read(msg, out key_power);
			Nettention.Proud.Marshaler.Read(msg, out list_power);

			SoundSpeaker.Inst.Play("Sound/UI/sound_user_levelup");
			LobbyUIController.Inst.DisplayUserLevelUpPanel(key_power, list_power, before_user_level, iCurrentExp, null);
		}

		InfoMgr.PTR.NotifyPowerUpdated();

		// The Complete overlay opens on top of the results, and its tap is handled in the
		// spFadeComplete case.
		ObjectUtils.SetActive( _goSelectPopup, false );
		ObjectUtils.SetActive( _goResultPopup, true );
		
		ObjectUtils.SetActive( _goCompletePopup, true );
	}
}
