/*
 * Keeps the client's friend, friend-request and recommended-friend lists in one lazily created
 * component that survives scene loads. Init registers its notification handlers with NetworkMain.
 * Add and request notifications merge into the lists, removals delete by server ID, and connection
 * notices set the online flag by nickname. After friends are added, RequestFriendInfomation asks
 * for details of every listed friend, and each detail reply fills one entry. The open FriendsPopup
 * is refreshed once all nicknames are filled, and the alarm object, when assigned, signals
 * activity.
 */
using UnityEngine;
using System.Collections.Generic;
using Nettention.Proud;

public class FriendMgr : MonoBehaviour
{
	/// <summary>
	/// This flag is static and Clear leaves it set, so once Init has registered the handlers it
	/// returns immediately, even on a later instance.
	/// </summary>
	private static bool _bIsInit = false;

	public List<NetFriendInfo_Game> _lsFriendInfo = new List<NetFriendInfo_Game>();
	public List<NetFriendRequestInfo> _lsFriendRequestInfo = new List<NetFriendRequestInfo>();
	public List<NetFriendInfo_Game> _lsRecommendFriendInfo = new List<NetFriendInfo_Game>();

	public FriendsPopup _pFriendsPopup = null;
	public bool _bIsFristLoadedFriendList = false;

	public GameObject _goAlarm = null;

	private static FriendMgr _Mgr = null;
	/// <summary>
	/// The first access creates a GameObject named FriendMgr, and DontDestroyOnLoad keeps it across
	/// scene changes until Clear runs.
	/// </summary>
	public static FriendMgr PTR
	{
		get
		{
			if ( null == _Mgr )
			{
				_Mgr = new GameObject () { name = string.Format ( "FriendMgr" ) }.AddComponent<FriendMgr> ();
				DontDestroyOnLoad ( _Mgr );
			}

			return _Mgr;
		}
	}


	/// <summary>
	/// Drops the static reference before destroying this GameObject, so the next PTR access builds
	/// a fresh, empty manager.
	/// </summary>
	public void Clear ()
	{
		if ( _Mgr != null )
		{
			_Mgr = null;
		}

		Destroy ( gameObject );
	}

	public void Init ()
	{
		if ( _bIsInit == true )
		{
			return;
		}

		_bIsInit = true;

		// Handlers are matched to SetFriendCallFunctions by position, and their delegate types
		// differ: object only, result plus object, or result plus ByteArray.
		NetworkMain.Instance.SetFriendCallFunctions (
			new NetworkMain.ReceiveEventObjectOnly ( _CbNotifyFriendAdd ),
			new NetworkMain.ReceiveEventObjectOnly ( _CbNotifyFriendRequestList ),
			new NetworkMain.ReceiveEventObj ( _CbNotifyFriendRmove ),
			new NetworkMain.ReceiveEventRMI ( _CbNotifyFriendInfomation ),
			new NetworkMain.ReceiveEventObjectOnly ( _CbNotifyFriendConnectInfo ),
			new NetworkMain.ReceiveEventObjectOnly ( _CbNotifySocialPointGift ) );
	}

	private void _CbNotifyFriendAdd ( object packet )
	{
		LobbyUIController.Inst.mLoading.hide ();

		List<NetFriendInfo_Game> listAddInfo = ( List<NetFriendInfo_Game> )packet;

		bool bIsMatching = false;

		// Entries are merged by _ServerID. A known ID re-initialises the existing entry and stops
		// at the first match, and an unknown ID is appended, so repeated IDs, even within one
		// packet, never create duplicates.
		for ( int iSize = 0; iSize < listAddInfo.Count; iSize++ )
		{
			bIsMatching = false;

			for ( int iIndex = 0; iIndex < _lsFriendInfo.Count; iIndex++ )
			{
				if ( listAddInfo[iSize]._ServerID == _lsFriendInfo[iIndex]._ServerID )
				{
					_lsFriendInfo[iIndex].Init ( listAddInfo[iSize] );
					bIsMatching = true;
					break;
				}
			}

			if ( false == bIsMatching )
			{
				_lsFriendInfo.Add ( listAddInfo[iSize] );
			}
		}

		// Adding friends always triggers a detail request for the whole list and turns the alarm
		// on.
		RequestFriendInfomation ();
		AlarmEvent ( true );
	}

	private void _CbNotifyFriendRequestList ( object packet )
	{
		LobbyUIController.Inst.mLoading.hide ();

		List<NetFriendRequestInfo> listRequestInfo = ( List<NetFriendRequestInfo> )packet;

		bool bIsMatching = false;

		for ( int iSize = 0; iSize < listRequestInfo.Count; iSize++ )
		{
			bIsMatching = false;

			// Entries are matched on _Index with no break, so every existing entry sharing that
			// index is re-initialised.
			for ( int iIndex = 0; iIndex < _lsFriendRequestInfo.Count; iIndex++ )
			{
				if ( listRequestInfo[iSize]._Index == _lsFriendRequestInfo[iIndex]._Index )
				{
					_lsFriendRequestInfo[iIndex].Init ( listRequestInfo[iSize] );
					bIsMatching = true;
				}
			}

			if ( false == bIsMatching )
			{
				_lsFriendRequestInfo.Add ( listRequestInfo[iSize] );
			}
		}

		if ( _pFriendsPopup != null && _pFriendsPopup.gameObject.activeSelf == true && _pFriendsPopup._eSelectedTab == FriendsPopup.eSELECTED_TAB.REQUEST_FRIEND )
		{
			_pFriendsPopup.UpdateRequestList ();
		}

		// The alarm is only switched on here. It stays on until AlarmEvent(false) or
		// CheckNewFriendRequest runs with an empty list.
		if ( _lsFriendRequestInfo.Count > 0 )
		{
			AlarmEvent ( true );
		}
	}

	private void _CbNotifyFriendRmove ( int result, object packet )
	{
		if ( ( int )eSE_TYPE.eSE_OK != result )
		{
			string msg = Localize.Get ( ( ( eSE_TYPE )result ).ToString () );
			LobbyUIController.Inst.showMsgWithBtn ( msg, null );
			return;
		}

		// On success the packet carries the removed friend's server ID as a boxed int, and only
		// the first matching entry is removed.
		int serverID = ( int )packet;

		for ( int iIndex = 0; iIndex < _lsFriendInfo.Count; iIndex++ )
		{
			if ( _lsFriendInfo[iIndex]._ServerID == serverID )
			{
				_lsFriendInfo.RemoveAt ( iIndex );
				break;
			}
		}

		if ( _pFriendsPopup != null && _pFriendsPopup.gameObject.activeSelf == true && _pFriendsPopup._eSelectedTab == FriendsPopup.eSELECTED_TAB.ACCOUNT_FRIEND )
		{
			_pFriendsPopup.UpdateAccountFriend ();
			_pFriendsPopup.PrintFriendsCount ();
		}
	}

	public void RequestFriendInfomation ()
	{
		List<int> list = new List<int> ();
		List<NetFriendInfo_Game> listInfo = PTR._lsFriendInfo;

		for ( int iIndex = 0; iIndex < listInfo.Count; iIndex++ )
		{
			list.Add ( listInfo[iIndex]._ServerID );
		}

		// With no friends nothing is sent, so no detail reply will follow.
		if ( listInfo.Count <= 0 )
		{
			return;
		}

		NetworkMain.Instance.Friend_RequestFriendInfomation ( list );
	}

	/// <summary>
	/// Compared against the friend count in _CbNotifyFriendInfomation, and reset to 0 each time the
	/// popup is refreshed there.
	/// </summary>
	private int _iFriendsInfoCount = 0;

	private void _CbNotifyFriendInfomation ( int result, ByteArray packet )
	{
		if ( ( int )eSE_TYPE.eSE_OK != result )
		{
			string msg = Localize.Get ( ( ( eSE_TYPE )result ).ToString () );
			LobbyUIController.Inst.showMsgWithBtn ( msg, null );
			return;
		}

		// Each reply describes one friend, read in the server's write order. The last-seen time is
		// split into a short year and byte month, day, hour and minute.
		Nettention.Proud.Message newPacket = new Nettention.Proud.Message ( packet );
		int iServerID;
		newPacket.Read ( out iServerID );

		string strNickName;
		newPacket.Read ( out strNickName );

		string strGreetings;
		newPacket.Read ( out strGreetings );

		int iAccountLv;
		newPacket.Read ( out iAccountLv );

		byte byRepHeroTblID;
		newPacket.Read ( out byRepHeroTblID );

		int iAtk;
		newPacket.Read ( out iAtk );

		short iYear;
		newPacket.Read ( out iYear );

		byte iMonth;
		newPacket.Read ( out iMonth );

		byte iDay;
		newPacket.Read ( out iDay );

		byte iHour;
		newPacket.Read ( out iHour );

		byte iMin;
		newPacket.Read ( out iMin );

		// Only the first entry with the matching server ID is updated. A reply for an unknown ID
		// changes nothing but still runs the checks below.
		for ( int iIndex = 0; iIndex < _lsFriendInfo.Count; iIndex++ )
		{
			if ( iServerID == _lsFriendInfo[iIndex]._ServerID )
			{
				_lsFriendInfo[iIndex]._Nick = strNickName;
				_lsFriendInfo[iIndex]._AccountLv = iAccountLv;
				_lsFriendInfo[iIndex]._Greetings = strGreetings;
				_lsFriendInfo[iIndex]._RepHeroTblID = byRepHeroTblID;
				_lsFriendInfo[iIndex]._Atk = iAtk;
				_lsFriendInfo[iIndex]._Year = iYear;
				_lsFriendInfo[iIndex]._Month = iMonth;
				_lsFriendInfo[iIndex]._Day = iDay;
				_lsFriendInfo[iIndex]._Hour = iHour;
				_lsFriendInfo[iIndex]._Minute = iMin;
				break;
			}
		}

		// The refresh waits until no friend has an empty nickname, that is until detail replies
		// have filled every entry; a null nickname is not counted as missing.
		int iNickNameFailCount = 0;
		for ( int iIndex = 0; iIndex < _lsFriendInfo.Count; iIndex++ )
		{
			if ( _lsFriendInfo[iIndex]._Nick != string.Empty )
			{
				continue;
			}

			iNickNameFailCount++;
		}

		if ( iNickNameFailCount != 0 )
		{
			return;
		}

		int iCount = _lsFriendInfo.Count;
		// When the list size reaches the counter, the popup removes overlapping data and reprints
		// the count, and the counter restarts at 0.
		if ( iCount >= _iFriendsInfoCount )
		{
			if ( _pFriendsPopup != null )
			{
				_pFriendsPopup.CheckOverlapData ();
				_pFriendsPopup.PrintFriendsCount ();
			}
			_iFriendsInfoCount = 0;
		}
		else
		{
			_iFriendsInfoCount++;
		}


		// The account tab is redrawn on every reply that gets this far, whichever counter branch
		// ran.
		if ( _pFriendsPopup != null && _pFriendsPopup.gameObject.activeSelf == true && _pFriendsPopup._eSelectedTab == FriendsPopup.eSELECTED_TAB.ACCOUNT_FRIEND )
		{
			_pFriendsPopup.UpdateAccountFriend ();
		}
	}

	private void _CbNotifySocialPointGift ( object packet )
	{

	}

	/// <summary>
	/// Each removal overload deletes request entries whose _Index matches, and the list overloads
	/// repeat that for every given entry or index.
	/// </summary>
	public void RemoveFriendRequestInfo ( List<NetFriendRequestInfo> list )
	{
		for ( int iOutLoop = 0; iOutLoop < list.Count; iOutLoop++ )
		{
			for ( int iInLoop = 0; iInLoop < _lsFriendRequestInfo.Count; iInLoop++ )
			{
				if ( _lsFriendRequestInfo[iInLoop]._Index == list[iOutLoop]._Index )
				{
					_lsFriendRequestInfo.RemoveAt ( iInLoop );
				}
			}
		}
	}

	public void RemoveFriendRequestInfo ( int index )
	{
		for ( int iInLoop = 0; iInLoop < _lsFriendRequestInfo.Count; iInLoop++ )
		{
			if ( _lsFriendRequestInfo[iInLoop]._Index == index )
			{
				_lsFriendRequestInfo.RemoveAt ( iInLoop );
			}
		}
	}

	public void RemoveFriendRequestInfo ( List<int> list )
	{
		for ( int iOutLoop = 0; iOutLoop < list.Count; iOutLoop++ )
		{
			for ( int iInLoop = 0; iInLoop < _lsFriendRequestInfo.Count; iInLoop++ )
			{
				if ( _lsFriendRequestInfo[iInLoop]._Index == list[iOutLoop] )
				{
					_lsFriendRequestInfo.RemoveAt ( iInLoop );
				}
			}
		}
	}

	/// <summary>
	/// Searches pending requests first, comparing their _Index with the ID, then friends by
	/// _ServerID. A request match wins even if a friend shares the ID, and null means neither list
	/// has it.
	/// </summary>
	public string FindNickNameWithServerID ( int serverID )
	{
		for ( int iInLoop = 0; iInLoop < _lsFriendRequestInfo.Count; iInLoop++ )
		{
			if ( _lsFriendRequestInfo[iInLoop]._Index == serverID )
			{
				string nickname = _lsFriendRequestInfo[iInLoop]._FriendNick;
				return nickname;
			}
		}

		for ( int iInLoop = 0; iInLoop < _lsFriendInfo.Count; iInLoop++ )
		{
			if ( _lsFriendInfo[iInLoop]._ServerID == serverID )
			{
				string nickname = _lsFriendInfo[iInLoop]._Nick;
				return nickname;
			}
		}

		return null;
	}

	public void AlarmEvent ( bool isActive )
	{
		// Without an assigned alarm object nothing happens, including the OperatorController
		// notice.
		if ( _goAlarm == null )
		{
			return;
		}
		
		ObjectUtils.SetActive ( _goAlarm, isActive );

		if ( isActive )
		{
			OperatorController.Inst.EventFriend ();
		}
	}

	public bool CheckNewFriendRequest ()
	{
		if ( _goAlarm == null )
		{
			return false;
		}

		// Unlike calling AlarmEvent directly, this can also turn the alarm off, since an empty
		// request list hides it.
		bool isActive = _lsFriendRequestInfo.Count > 0;

		AlarmEvent ( isActive );

		return isActive;
	}

	private void _CbNotifyFriendConnectInfo ( object packet )
	{
		// The packet is a ByteArray holding a nickname followed by the connection flag.
		Nettention.Proud.Message byteArray = new Nettention.Proud.Message ( ( ByteArray )packet );

		string strNickName;
		byteArray.Read ( out strNickName ); 

		bool bConnectInfo;
		byteArray.Read ( out bConnectInfo );

		for ( int iIndex = 0; iIndex < _lsFriendInfo.Count; iIndex++ )
		{
			// Friends are matched by nickname, not server ID, and every friend with that nickname
			// gets the flag.
			bool bIsMatch = string.Equals ( _lsFriendInfo[iIndex]._Nick, strNickName );

			if ( bIsMatch == false )
			{
				continue;
			}

			_lsFriendInfo[iIndex]._Connect = bConnectInfo;
		}
	}

	public NetFriendInfo_Game FindFriendInfo ( string nick )
	{
		NetFriendInfo_Game info = null;

		// The loop does not stop at a match, so when several entries share the nickname the last
		// one is returned, and null when none matches.
		for ( int iIndex = 0; iIndex < _lsFriendInfo.Count; iIndex++ )
		{
			if ( _lsFriendInfo[iIndex]._Nick != nick )
			{
				continue;
			}

			info = _lsFriendInfo[iIndex];
		}

		return info;
	}

	public NetFriendRequestInfo FindFriendRequestInfo ( string nick )
	{
		NetFriendRequestInfo info = null;

		// This is the same last-match-wins search over pending requests, keyed by _FriendNick.
		for ( int iIndex = 0; iIndex < _lsFriendRequestInfo.Count; iIndex++ )
		{
			if ( _lsFriendRequestInfo[iIndex]._FriendNick != nick )
			{
				continue;
			}

			info = _lsFriendRequestInfo[iIndex];
		}

		return info;
	}

	public NetFriendInfo_Game FindRecommendFriendInfo ( string nick )
	{
		NetFriendInfo_Game info = null;

		// This is the same last-match-wins search over the recommended list.
		for ( int iIndex = 0; iIndex < _lsRecommendFriendInfo.Count; iIndex++ )
		{
			if ( _lsRecommendFriendInfo[iIndex]._Nick != nick )
			{
				continue;
			}

			info = _lsRecommendFriendInfo[iIndex];
		}

		return info;
	}

	public void _CbResultRequestFriendList ( int result , object packet )
	{
		if ( result != (int)eSE_TYPE.eSE_OK )
		{
			return;
		}

		// Replaces the list object itself, so any reference to the earlier list keeps the old
		// contents. A failed result leaves the current list untouched.
		_lsFriendInfo = ( List<NetFriendInfo_Game> )packet;
	}
}
