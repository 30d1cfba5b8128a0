// Stand-in game server, social area: friends, whispers and chat channels, mail, missions and the
// packages they reward, coupons and events, attendance, nickname and greetings, tutorials. Replies
// carrying a packet are laid out as FriendMgr/FriendsPopup, PostPanelNew, MissionPanel,
// AccountInfoPopup, NotifyMgr and TotalShop read them.
using System;
using System.Collections.Generic;
using Nettention.Proud;

namespace StandInServer
{
	public partial class GameServer
	{
		/// <summary>Social points a friend gets for each gift.</summary>
		public const int SOCIAL_POINT_GIFT = 10;

		/// <summary>A redeemable coupon: its event type and the mail it sends.</summary>
		public class Coupon { public byte Type; public byte Contents; public int Id; public int Amount; }

		// The coupon events, their coupons and the running events (event id → gold its clear gives) are seed data.
		public readonly List<NetCouponEventInfo> CouponEvents = new List<NetCouponEventInfo>();
		public readonly Dictionary<string, Coupon> Coupons = new Dictionary<string, Coupon>();
		public readonly Dictionary<int, int> Events = new Dictionary<int, int>();

		partial void InitSocial()
		{
			Mission_QuestTblMgr.PTR.Init();
			PackageItemTblMgr.PTR.Init();
			TutorialTblMgr.PTR.Init();
			ItemTblMgr.PTR.Init();
			AttendanceTblMgr.PTR.Init();
			// The rows a team's battle point is worked out from.
			HeroTblMgr.PTR.Init();
			MercenaryTblMgr.PTR.Init();
			MercenaryGrowTblMgr.PTR.Init();
			TransformerTblMgr.PTR.Init();
			TransformerGrowTblMgr.PTR.Init();
			SkillTblMgr.PTR.Init();
			GrowVariableTblMgr.PTR.Init();
			Account.SeedEvents(SeedPath, CouponEvents, Coupons, Events);

			// Login and leave also tell the friends, and the login pushes what the client waits for.
			EpicHeroC2S.Stub.RequestLoginDelegate login = m_stub.RequestLogin;
			m_stub.RequestLogin = (remote, ctx, id, pw) =>
			{
				bool ok = login(remote, ctx, id, pw);
				Account acc = Of(remote);
				if (acc != null) OnLogin(remote, acc);
				return ok;
			};
			Action<HostID> leave = m_server.ClientLeaveHandler;
			m_server.ClientLeaveHandler = (HostID h) =>
			{
				Account acc = Of(h);
				leave(h);
				if (acc != null) { acc.LastSeen = DateTime.Now; NotifyConnection(acc, false); }
			};

			InitFriends();
			InitChatAndAccount();
			InitPostsAndMissions();
			InitEventsAndTutorials();
		}

		void OnLogin(HostID remote, Account acc)
		{
			acc.LastSeen = DateTime.Now;
			NotifyConnection(acc, true);
			// The first login of a day counts one more day; that day's Attendance row is mailed.
			if (acc.LastAttend < DateTime.Today)
			{
				acc.LastAttend = DateTime.Today;
				acc.AttendDays++;
				foreach (AttendanceTbl day in AttendanceTblMgr.PTR.LISTS.Values)
					if (day.iMonth == DateTime.Today.Month && day.iCheckDays == acc.AttendDays)
						AttendanceMail(acc, day);
			}
			m_proxy.NotifyMissionInfomation(remote, RmiContext.ReliableSend, acc.Missions);
			m_proxy.NotifyPostInfomation(remote, RmiContext.ReliableSend, acc.Posts);
			NotifyAttendance(remote, acc);
			foreach (int ev in Events.Keys)
				if (!acc.ClearedEvents.Contains(ev)) m_proxy.NotifyEventStart(remote, RmiContext.ReliableSend, ev, 0);
		}

		/// <summary>An Attendance row's reward as mail: gold, rubies, a mercenary or an item.</summary>
		static void AttendanceMail(Account acc, AttendanceTbl day)
		{
			string message = "Attendance day " + day.iCheckDays;
			if (day.iRewardGold != 0) acc.AddPost("GM", message, (byte)GameEnum.ePostContents.eGold, 66, day.iRewardGold, 7);
			else if (day.iRewardRuby != 0) acc.AddPost("GM", message, (byte)GameEnum.ePostContents.eGem, 67, day.iRewardRuby, 7);
			else if (day.iRewardMercenary != 0) acc.AddPost("GM", message, 2, day.iRewardMercenary, 1, 7);
			else if (day.iRewardItem != 0) acc.AddPost("GM", message, (byte)GameEnum.ePostContents.eItem, day.iRewardItem, day.iRewardItemCount, 7);
		}

		HostID HostOf(Account acc)
		{
			foreach (KeyValuePair<HostID, Account> s in m_sessions)
				if (s.Value == acc) return s.Key;
			return HostID.HostID_None;
		}

		Account ByNo(int no)
		{
			foreach (Account a in Accounts.Values)
				if (a.UserNo == no) return a;
			return null;
		}

		// ---- Friends (FriendMgr, FriendsPopup) ----

		static byte RepHero(Account a)
		{
			return (byte)(a.Heroes.Count > 0 ? a.Heroes[0].iTableId : 0);
		}

		/// <summary>Level, hero, attack and last-seen time, as the friend readers take them after the nick.</summary>
		static void WriteProfile(Message m, Account a)
		{
			m.Write(a.Info.iAccountLv);
			m.Write(RepHero(a));
			m.Write(TeamPower(a));
			m.Write((short)a.LastSeen.Year);
			m.Write((byte)a.LastSeen.Month);
			m.Write((byte)a.LastSeen.Day);
			m.Write((byte)a.LastSeen.Hour);
			m.Write((byte)a.LastSeen.Minute);
		}

		/// <summary>The battle point of the account's story team (its first), as InfoMgr.GetTeamBattlePoint
		/// works it out for the account popup: the hero (grade 0, its skill level-ups), the transformer over
		/// the hero's stats (level 1, its row's grade), the first two mercenaries (their level and row's grade).</summary>
		static int TeamPower(Account a)
		{
			TeamInfo team = a.Teams.Count > 0 ? a.Teams[0] : null;
			if (team == null) return 0;
			int total = 0;
			HeroInfo hero = a.Heroes.Find(h => h.iServerId == team.iHero);
			if (hero != null)
			{
				CalcStats(a, hero, hero.pEquip);
				int skillLvUps = 0;
				foreach (int id in new[] { hero.iSkill2Id, hero.iSkill3Id, hero.iSkill4Id, hero.iSkill5Id })
				{
					NetSkillData skill = a.Skills.Find(x => x.iTableID == id);
					if (skill != null) skillLvUps += skill.iLevel - 1;
				}
				total += hero.pStats.GetBattlePoint(hero.iLv, 0, skillLvUps);
			}
			TransformerInfo trans = a.Transformers.Find(t => t.iServerId == team.iTransformer);
			TransformerTbl tTbl = trans != null && hero != null ? TransformerTblMgr.PTR.Find(trans.iTableId) : null;
			if (tTbl != null)
			{
				trans.CalculateStats(hero.pStats);
				total += trans.pStats.GetBattlePoint(1, tTbl.iinfo_grade, 1);
			}
			for (int i = 0; i < 2 && i < team.lsMercenary.Count; i++)
			{
				MercenaryInfo merc = a.Mercenaries.Find(x => x.iServerId == team.lsMercenary[i]);
				MercenaryTbl mTbl = merc != null ? MercenaryTblMgr.PTR.Find(merc.iTableId) : null;
				if (mTbl == null) continue;
				CalcStats(a, merc, merc.pEquip);
				total += merc.pStats.GetBattlePoint(merc.iLv, mTbl.iinfo_grade, 1);
			}
			return total;
		}

		/// <summary>ActorInfo.CalculateStats with the worn items found among the account's own (the client
		/// finds them in InfoMgr): level, enhancement, gear (a weapon in both hands once), passives.</summary>
		static void CalcStats(Account a, ActorInfo actor, EquipInfo equip)
		{
			actor.UpdateBaseStats();
			actor.UpdateStrengthStats();
			StatsType st = actor.pStats.pEquip;
			st.Clear();
			foreach (int id in new[] { equip.iHelm, equip.iArmor, equip.iWeaponL, equip.iWeaponR != equip.iWeaponL ? equip.iWeaponR : 0 })
				equip.EquipStats(a.Items.Find(x => id != 0 && x.iServerId == id), ref st);
			actor.UpdatePassiveStats();
		}

		List<NetFriendRequestInfo> RequestsOf(Account acc)
		{
			List<NetFriendRequestInfo> list = new List<NetFriendRequestInfo>();
			foreach (KeyValuePair<int, DateTime> r in acc.FriendRequests)
			{
				Account a = ByNo(r.Key);
				if (a == null) continue;
				list.Add(new NetFriendRequestInfo
				{
					_Index = a.UserNo, _FriendNick = a.Nick, _Greetings = a.Info.sGreetings, _Atk = TeamPower(a), _RepHeroTableID = RepHero(a),
					_AccountLevel = a.Info.iAccountLv, _Year = (short)r.Value.Year, _Month = (byte)r.Value.Month, _Day = (byte)r.Value.Day,
					_Hour = (byte)r.Value.Hour, _Minute = (byte)r.Value.Minute,
				});
			}
			return list;
		}

		static List<NetFriendInfo_Game> FriendEntries(Account acc, IEnumerable<int> nos)
		{
			List<NetFriendInfo_Game> list = new List<NetFriendInfo_Game>();
			foreach (int no in nos)
				list.Add(new NetFriendInfo_Game { _ServerID = no, _SocialSendRemain = acc.Friends[no] });
			return list;
		}

		/// <summary>Packet: string nick, bool connected, to each friend online.</summary>
		void NotifyConnection(Account acc, bool connected)
		{
			foreach (int no in acc.Friends.Keys)
			{
				Account f = ByNo(no);
				HostID h = f != null ? HostOf(f) : HostID.HostID_None;
				if (h != HostID.HostID_None) SendConnection(h, acc, connected);
			}
		}

		void SendConnection(HostID to, Account acc, bool connected)
		{
			Message m = new Message();
			m.Write(acc.Nick);
			m.Write(connected);
			m_proxy.NotifyFriendConnectionInfo(to, RmiContext.ReliableSend, m.data);
		}

		void InitFriends()
		{
			// The list carries ids and gift counts; the requests waiting for an answer follow as a push.
			m_stub.RequestFriendList = (remote, ctx) =>
			{
				Account acc = Of(remote);
				m_proxy.ReplyFriendList(remote, RmiContext.ReliableSend, Result(acc), acc != null ? FriendEntries(acc, acc.Friends.Keys) : new List<NetFriendInfo_Game>());
				if (acc != null && acc.FriendRequests.Count > 0)
					m_proxy.NotifyFriendRequestList(remote, RmiContext.ReliableSend, RequestsOf(acc));
				return true;
			};

			// One notice a friend: int id, nick, greetings, then the profile; then whether the friend is online.
			m_stub.RequestFriendInfomation = (remote, ctx, ids) =>
			{
				Account acc = Of(remote);
				foreach (int no in ids)
				{
					Account f = ByNo(no);
					if (acc == null || f == null || !acc.Friends.ContainsKey(no))
					{
						m_proxy.NotifyFriendInfomation(remote, RmiContext.ReliableSend, (int)eSE_TYPE.eSE_FriendRemoveFailed_NotExistFriend, new ByteArray());
						continue;
					}
					Message m = new Message();
					m.Write(no);
					m.Write(f.Nick);
					m.Write(f.Info.sGreetings);
					WriteProfile(m, f);
					m_proxy.NotifyFriendInfomation(remote, RmiContext.ReliableSend, 0, m.data);
					// A friend online is told after the notice: the client finds the friend by the nick it gave.
					if (HostOf(f) != HostID.HostID_None) SendConnection(remote, f, true);
				}
				return true;
			};

			m_stub.RequestFriending = (remote, ctx, nick) =>
			{
				Account acc = Of(remote), target = FindByNick(nick);
				int result = Result(acc);
				if (result == 0 && (target == null || target == acc)) result = (int)eSE_TYPE.eSE_RequestFriendingFailed_UserLoadFailed;
				else if (result == 0 && acc.Friends.ContainsKey(target.UserNo)) result = (int)eSE_TYPE.eSE_RequestFriendingFailed_AlreadyFriend;
				else if (result == 0 && target.FriendRequests.ContainsKey(acc.UserNo)) result = (int)eSE_TYPE.eSE_RequestFriendingFailed_AlreadyRequested;
				if (result == 0)
				{
					target.FriendRequests[acc.UserNo] = DateTime.Now;
					HostID h = HostOf(target);
					if (h != HostID.HostID_None) m_proxy.NotifyFriendRequestList(h, RmiContext.ReliableSend, RequestsOf(target));
				}
				m_proxy.ReplyFriending(remote, RmiContext.ReliableSend, result);
				return true;
			};

			// Both sides become friends; each side online hears of its new friend.
			m_stub.RequestFriendingAccept = (remote, ctx, nos) =>
			{
				Account acc = Of(remote);
				if (acc == null) return true;
				List<int> added = new List<int>();
				foreach (int no in nos)
				{
					Account f = ByNo(no);
					if (!acc.FriendRequests.Remove(no) || f == null) continue;
					f.FriendRequests.Remove(acc.UserNo);
					acc.Friends[no] = 1;
					f.Friends[acc.UserNo] = 1;
					added.Add(no);
					HostID h = HostOf(f);
					if (h != HostID.HostID_None) m_proxy.NotifyFriendAdd(h, RmiContext.ReliableSend, FriendEntries(f, new int[] { acc.UserNo }));
				}
				if (added.Count > 0) m_proxy.NotifyFriendAdd(remote, RmiContext.ReliableSend, FriendEntries(acc, added));
				return true;
			};

			m_stub.RequestFriendingReject = (remote, ctx, nos) =>
			{
				Account acc = Of(remote);
				List<int> removed = new List<int>();
				if (acc != null)
					foreach (int no in nos)
						if (acc.FriendRequests.Remove(no)) removed.Add(no);
				m_proxy.ReplyFriendingReject(remote, RmiContext.ReliableSend, acc != null ? 0 : (int)eSE_TYPE.eSE_RequestFriendingRejectFailed, removed);
				return true;
			};

			m_stub.RequestFriendRemove = (remote, ctx, no) =>
			{
				Account acc = Of(remote), f = ByNo(no);
				int result = acc == null ? (int)eSE_TYPE.eSE_FriendRemoveFailed : 0;
				if (result == 0 && (f == null || !acc.Friends.Remove(no))) result = (int)eSE_TYPE.eSE_FriendRemoveFailed_NotExistFriend;
				if (result == 0)
				{
					f.Friends.Remove(acc.UserNo);
					HostID h = HostOf(f);
					if (h != HostID.HostID_None) m_proxy.NotifyFriendRemove(h, RmiContext.ReliableSend, 0, acc.UserNo);
				}
				m_proxy.NotifyFriendRemove(remote, RmiContext.ReliableSend, result, no);
				return true;
			};

			// Packet: byte count, then per account nick, greetings and the profile.
			m_stub.RequestRecommendFriends = (remote, ctx) =>
			{
				Account acc = Of(remote);
				List<Account> list = new List<Account>();
				if (acc != null)
					foreach (Account a in Accounts.Values)
						if (a != acc && !string.IsNullOrEmpty(a.Nick) && !acc.Friends.ContainsKey(a.UserNo) && !a.FriendRequests.ContainsKey(acc.UserNo) && list.Count < 10)
							list.Add(a);
				int result = acc == null ? (int)eSE_TYPE.eSE_RecommendFriendFailed : list.Count == 0 ? (int)eSE_TYPE.eSE_RecommendFriendFailed_CountZero : 0;
				Message m = new Message();
				m.Write((byte)list.Count);
				foreach (Account a in list)
				{
					m.Write(a.Nick);
					m.Write(a.Info.sGreetings);
					WriteProfile(m, a);
				}
				m_proxy.ReplyRecommendFriends(remote, RmiContext.ReliableSend, result, m.data);
				return true;
			};

			// Packet: nick and the profile (no greetings).
			m_stub.RequestSearchUserByNick = (remote, ctx, nick) =>
			{
				Account acc = Of(remote), a = FindByNick(nick);
				int result = Result(acc);
				if (result == 0 && a == null) result = (int)eSE_TYPE.eSE_SearchUserByNick_UserLoadFailed;
				Message m = new Message();
				if (result == 0)
				{
					m.Write(a.Nick);
					WriteProfile(m, a);
				}
				m_proxy.ReplySearchUserByNick(remote, RmiContext.ReliableSend, result, m.data);
				return true;
			};

			// Each friend with a gift left gets social points. Packet: byte gifts sent, int hero table id,
			// int the sender's social points. The friend hears of it by a push carrying the sender's nick.
			m_stub.RequestSocialPointGift = (remote, ctx, nos) =>
			{
				Account acc = Of(remote);
				byte sent = 0;
				if (acc != null)
					foreach (int no in nos)
					{
						Account f = ByNo(no);
						int left;
						if (f == null || !acc.Friends.TryGetValue(no, out left) || left <= 0) continue;
						acc.Friends[no] = left - 1;
						f.Info.iPlayPoint += SOCIAL_POINT_GIFT;
						sent++;
						HostID h = HostOf(f);
						if (h == HostID.HostID_None) continue;
						Message n = new Message();
						n.Write(acc.Nick);
						m_proxy.NotifySocialPointGift(h, RmiContext.ReliableSend, n.data);
					}
				Message m = new Message();
				m.Write(sent);
				m.Write(acc != null ? (int)RepHero(acc) : 0);
				m.Write(acc != null ? acc.Info.iPlayPoint : 0);
				m_proxy.ReplySocialPointGift(remote, RmiContext.ReliableSend, Result(acc), m.data);
				return true;
			};
		}

		// ---- Chat, nickname, greetings, attendance ----

		void InitChatAndAccount()
		{
			m_stub.RequestWisper = (remote, ctx, target, msg) =>
			{
				Account acc = Of(remote);
				int result = acc == null || !Chat.Whisper(acc.Nick, target, msg) ? (int)eSE_TYPE.eSE_WisperFailed : 0;
				m_proxy.ReplyChatWisper(remote, RmiContext.ReliableSend, result, target, msg);
				return true;
			};

			// The client logs on to the chosen channel again when the chat server info comes anew.
			m_stub.RequestChannelSelect = (remote, ctx, channel) =>
			{
				Account acc = Of(remote);
				int result = Result(acc);
				if (result == 0 && (channel < ChatServer.MIN_CHANNEL || channel > ChatServer.MAX_CHANNEL)) result = (int)eSE_TYPE.eSE_ChattingLogonFailed_NotExistChannel;
				m_proxy.ReplyChannelSelect(remote, RmiContext.ReliableSend, result);
				if (result == 0) NotifyChatServer(remote);
				return true;
			};

			m_stub.RequestChangeNickCheck = (remote, ctx, nick) =>
			{
				Account acc = Of(remote);
				m_proxy.ReplyChangeNickCheck(remote, RmiContext.ReliableSend, acc != null ? 0 : (int)eSE_TYPE.eSE_ChangeNick_Error, FindByNick(nick) != null);
				return true;
			};

			// Packet: string the new nick, int the rubies left.
			m_stub.RequestChangeNick = (remote, ctx, nick) =>
			{
				Account acc = Of(remote);
				int result = acc == null ? (int)eSE_TYPE.eSE_ChangeNick_Error : 0;
				if (result == 0 && (string.IsNullOrEmpty(nick) || nick.Length > 12)) result = (int)eSE_TYPE.eSE_ChangeNick_LengthError;
				else if (result == 0 && FindByNick(nick) != null) result = (int)eSE_TYPE.eSE_ChangeNick_NickExist;
				else if (result == 0 && acc.Info.iCash < Const.CHANGE_NICKNAME_NEED_RUBY_AMOUNT) result = (int)eSE_TYPE.eSE_ChangeNick_LimitCost;
				Message m = new Message();
				if (result == 0)
				{
					acc.Info.iCash -= Const.CHANGE_NICKNAME_NEED_RUBY_AMOUNT;
					acc.Nick = nick;
					m.Write(nick);
					m.Write(acc.Info.iCash);
				}
				m_proxy.ReplyChangeNick(remote, RmiContext.ReliableSend, result, m.data);
				return true;
			};

			// Packet: string the greetings stored.
			m_stub.RequestGreetings = (remote, ctx, greetings) =>
			{
				Account acc = Of(remote);
				Message m = new Message();
				if (acc != null)
				{
					acc.Info.sGreetings = greetings ?? string.Empty;
					m.Write(acc.Info.sGreetings);
				}
				m_proxy.ReplyGreetings(remote, RmiContext.ReliableSend, acc != null ? 0 : (int)eSE_TYPE.eSE_GreetingsFailed, m.data);
				return true;
			};

			m_stub.RequestAttendanceInfo = (remote, ctx) =>
			{
				Account acc = Of(remote);
				if (acc == null) m_proxy.NotifyAttendanceInfo(remote, RmiContext.ReliableSend, (int)eSE_TYPE.eSE_AttendanceFailed, new ByteArray());
				else NotifyAttendance(remote, acc);
				return true;
			};
		}

		/// <summary>Packet: short year, byte month, byte days attended (LoginEventPanel's I3).</summary>
		void NotifyAttendance(HostID remote, Account acc)
		{
			Message m = new Message();
			m.Write((short)acc.LastAttend.Year);
			m.Write((byte)acc.LastAttend.Month);
			m.Write((byte)acc.AttendDays);
			m_proxy.NotifyAttendanceInfo(remote, RmiContext.ReliableSend, 0, m.data);
		}

		// ---- Mail, missions, packages ----

		/// <summary>Gives an item table id's amount: gold (66) and rubies (67) to the account, else to the inventory.</summary>
		static ItemInfo Give(Account acc, int tableId, int amount)
		{
			if (tableId == 66) { acc.Info.iGold += amount; return null; }
			if (tableId == 67) { acc.Info.iCash += amount; return null; }
			ItemTbl tbl = ItemTblMgr.PTR.Find(tableId);
			return acc.GrantItem(tableId, amount, tbl == null || tbl.byinven_is_overlap != 0);
		}

		/// <summary>Whether the stand-in gives these contents (item, gem, gold, stamina).</summary>
		static bool Claimable(NetPostData p)
		{
			GameEnum.ePostContents kind = (GameEnum.ePostContents)p._ContentsType;
			return kind == GameEnum.ePostContents.eItem || kind == GameEnum.ePostContents.eGem || kind == GameEnum.ePostContents.eGold || kind == GameEnum.ePostContents.eStamina;
		}

		/// <summary>Gives one claimable post and writes it as PostPanelNew.UnpackingPostPacket reads it:
		/// byte contents type, its body, int post id. An item finding the inventory full writes 0 for "no item".</summary>
		static void ClaimPost(Account acc, NetPostData p, Message m)
		{
			acc.Posts.Remove(p);
			m.Write(p._ContentsType);
			switch ((GameEnum.ePostContents)p._ContentsType)
			{
				case GameEnum.ePostContents.eItem:
					ItemInfo item = Give(acc, p._ContentsID, p._Amount);
					m.Write((byte)(item != null ? 1 : 0));
					if (item == null) return;
					Epic.Marshaler.Write(m, item);
					break;
				case GameEnum.ePostContents.eGem: m.Write(acc.Info.iCash += p._Amount); break;
				case GameEnum.ePostContents.eGold: m.Write(acc.Info.iGold += p._Amount); break;
				case GameEnum.ePostContents.eStamina:
					m.Write(acc.Info.iStamina += p._Amount);
					m.Write(0);
					break;
			}
			m.Write(p._ServerID);
		}

		void InitPostsAndMissions()
		{
			m_stub.RequestReceivePost = (remote, ctx, idx) =>
			{
				Account acc = Of(remote);
				NetPostData p = acc != null ? acc.Posts.Find(x => x._ServerID == idx) : null;
				int result = acc == null ? (int)eSE_TYPE.eSE_ReceivePostFailed : 0;
				if (result == 0 && p == null) result = (int)eSE_TYPE.eSE_ReceivePostFailed_NotExistIdx;
				else if (result == 0 && Account.Expiry(p) < DateTime.Now)
				{
					acc.Posts.Remove(p);
					result = (int)eSE_TYPE.eSE_ReceivePostFailed_Expired;
				}
				else if (result == 0 && !Claimable(p)) result = (int)eSE_TYPE.eSE_ReceivePostFailed;
				Message m = new Message();
				if (result == 0) ClaimPost(acc, p, m);
				m_proxy.ReplyReceivePost(remote, RmiContext.ReliableSend, result, m.data);
				return true;
			};

			// Packet: int count, then each claimed post; expired and unclaimable ones stay.
			m_stub.RequestAllReceivePost = (remote, ctx) =>
			{
				Account acc = Of(remote);
				List<NetPostData> claim = acc != null ? acc.Posts.FindAll(p => Account.Expiry(p) >= DateTime.Now && Claimable(p)) : new List<NetPostData>();
				Message m = new Message();
				m.Write(claim.Count);
				foreach (NetPostData p in claim) ClaimPost(acc, p, m);
				m_proxy.ReplyAllReceivePost(remote, RmiContext.ReliableSend, acc != null ? 0 : (int)eSE_TYPE.eSE_ReceivePostFailed, m.data);
				return true;
			};

			// Packet (MissionPanel.cbMissionClear): flag blocks for hero exp, hero, army, cash, gold, item,
			// mercenary, then the mission. The mission must have reached its goal by its table row.
			m_stub.RequestMissionClear = (remote, ctx, id) =>
			{
				Account acc = Of(remote);
				NetMissionData mission = acc != null ? acc.Missions.Find(x => x.iTableID == id) : null;
				Mission_QuestTbl tbl = Mission_QuestTblMgr.PTR.Find(id);
				int result = acc == null ? (int)eSE_TYPE.eSE_MissionClearFailed : 0;
				if (result == 0 && (mission == null || tbl == null)) result = (int)eSE_TYPE.eSE_MissionClearFailed_MissionIDError;
				else if (result == 0 && mission.byCleared != 0) result = (int)eSE_TYPE.eSE_MissionClearFailed_AlreadyCleared;
				else if (result == 0)
				{
					mission.CheckCleared();
					if (mission.eState != MissionStateType.Complete) result = (int)eSE_TYPE.eSE_MissionClearFailed;
				}
				Message m = new Message();
				if (result == 0)
				{
					mission.byCleared = 1;
					ItemInfo item = tbl.iRewardItem != 0 ? Give(acc, tbl.iRewardItem, Math.Max(1, tbl.iRewardItemCount)) : null;
					m.Write((byte)0);
					m.Write((byte)0);
					m.Write((byte)0);
					m.Write((byte)(tbl.iRewardRuby != 0 ? 1 : 0));
					if (tbl.iRewardRuby != 0) m.Write(acc.Info.iCash += tbl.iRewardRuby);
					m.Write((byte)(tbl.iRewardGold != 0 ? 1 : 0));
					if (tbl.iRewardGold != 0) m.Write(acc.Info.iGold += tbl.iRewardGold);
					m.Write((byte)(item != null ? 1 : 0));
					if (item != null) Epic.Marshaler.Write(m, item);
					m.Write((byte)0);
					Epic.Marshaler.Write(m, mission);
				}
				m_proxy.ReplyMissionClear(remote, RmiContext.ReliableSend, result, m.data);
				return true;
			};

			// An expired mission starts over and the list is pushed again.
			m_stub.RequestMissionExpireUpdate = (remote, ctx, id) =>
			{
				Account acc = Of(remote);
				NetMissionData mission = acc != null ? acc.Missions.Find(x => x.iTableID == id) : null;
				int result = mission == null ? (int)eSE_TYPE.eSE_MissionExpireUpdateFailed : mission.iRemainTimeOut > 0 ? (int)eSE_TYPE.eSE_MissionExpireUpdateFailed_NotExpired : 0;
				if (result == 0)
				{
					int index = acc.Missions.IndexOf(mission);
					acc.Missions[index] = new NetMissionData { iTableID = id, iRemainTimeOut = 86400 };
				}
				m_proxy.ReplyMissionExpireUpdate(remote, RmiContext.ReliableSend, result);
				if (result == 0) m_proxy.NotifyMissionInfomation(remote, RmiContext.ReliableSend, acc.Missions);
				return true;
			};

			// Opens a package item by its PackageItem rows. Packet: int gold, int cash, int stamina, int
			// stamina recovery time, then the items given.
			m_stub.RequestUsePackageItem = (remote, ctx, serverId) =>
			{
				Account acc = Of(remote);
				ItemInfo package = acc != null ? acc.Items.Find(i => i.iServerId == serverId) : null;
				List<PackageItemTbl> rows = new List<PackageItemTbl>();
				if (package != null)
					foreach (PackageItemTbl row in PackageItemTblMgr.PTR.LISTS.Values)
						if (row.iGroup_Id == package.iTableID) rows.Add(row);
				int result = acc == null ? (int)eSE_TYPE.eSE_ItemUsePackage_Failed : package == null ? (int)eSE_TYPE.eSE_ItemUsePackage_NotExistItem : rows.Count == 0 ? (int)eSE_TYPE.eSE_ItemUsePackage_NotExistReward : 0;
				Message m = new Message();
				if (result == 0)
				{
					if (--package.iCount <= 0) acc.Items.Remove(package);
					List<ItemInfo> given = new List<ItemInfo>();
					foreach (PackageItemTbl row in rows)
					{
						ItemInfo item = Give(acc, row.iItem_Id, row.iItem_Amount);
						if (item != null && !given.Contains(item)) given.Add(item);
					}
					m.Write(acc.Info.iGold);
					m.Write(acc.Info.iCash);
					m.Write(acc.Info.iStamina);
					m.Write(0);
					Epic.Marshaler.Write(m, given);
				}
				m_proxy.ReplyUsePackageItem(remote, RmiContext.ReliableSend, result, m.data);
				return true;
			};
		}

		// ---- Coupons, events, tutorials ----

		void InitEventsAndTutorials()
		{
			m_stub.RequestCouponEventInfo = (remote, ctx) =>
			{
				Account acc = Of(remote);
				m_proxy.ReplyCouponEventInfo(remote, RmiContext.ReliableSend, acc != null ? 0 : (int)eSE_TYPE.eSE_CouponEventInfoFailed, acc != null ? CouponEvents : new List<NetCouponEventInfo>());
				return true;
			};

			// A coupon's reward comes by mail, pushed at once.
			m_stub.RequestCouponReward = (remote, ctx, type, code) =>
			{
				Account acc = Of(remote);
				Coupon c;
				int result = acc == null ? (int)eSE_TYPE.eSE_CouponRewardFailed : 0;
				if (result == 0 && (!Coupons.TryGetValue(code ?? string.Empty, out c) || c.Type != type)) result = (int)eSE_TYPE.eSE_CouponRewardFailed_NotExistCoupon;
				else if (result == 0 && acc.UsedCoupons.Contains(code)) result = (int)eSE_TYPE.eSE_CouponRewardFailed_DuplicatedGroup;
				m_proxy.ReplyCouponReward(remote, RmiContext.ReliableSend, result);
				if (result == 0)
				{
					c = Coupons[code];
					acc.UsedCoupons.Add(code);
					NetPostData p = acc.AddPost("GM", "Coupon " + code, c.Contents, c.Id, c.Amount, 7);
					m_proxy.NotifyPostInfomation(remote, RmiContext.ReliableSend, new List<NetPostData> { p });
				}
				return true;
			};

			m_stub.RequestEventClear = (remote, ctx, ev) =>
			{
				Account acc = Of(remote);
				int gold = 0;
				int result = acc == null || !Events.TryGetValue(ev, out gold) || acc.ClearedEvents.Contains(ev) ? (int)eSE_TYPE.eSE_Unknown : 0;
				if (result == 0)
				{
					acc.ClearedEvents.Add(ev);
					acc.Info.iGold += gold;
					m_proxy.NotifyEventEnd(remote, RmiContext.ReliableSend, ev);
				}
				m_proxy.ReplyEventClear(remote, RmiContext.ReliableSend, result, result == 0 ? Events[ev] : 0, 0, 0);
				return true;
			};

			m_stub.RequestTutorialInfomation = (remote, ctx) =>
			{
				Account acc = Of(remote);
				m_proxy.ReplyTutorialInfomation(remote, RmiContext.ReliableSend, Result(acc), acc != null ? new List<int>(acc.Tutorials) : new List<int>());
				return true;
			};

			m_stub.RequestTutorialStart = (remote, ctx, id) =>
			{
				Account acc = Of(remote);
				m_proxy.ReplyTutorialStart(remote, RmiContext.ReliableSend, acc != null && TutorialTblMgr.PTR.Find(id) != null ? 0 : (int)eSE_TYPE.eSE_TutorialClearFailed);
				return true;
			};

			// Gives the group's gold, rubies and items. Packet: int gold, int cash.
			m_stub.RequestTutorialClear = (remote, ctx, id) =>
			{
				Account acc = Of(remote);
				TutorialTbl tbl = TutorialTblMgr.PTR.Find(id);
				int result = acc == null || tbl == null ? (int)eSE_TYPE.eSE_TutorialClearFailed : acc.Tutorials.Contains(id) ? (int)eSE_TYPE.eSE_TutorialClearFailed_AlreadyClear : 0;
				Message m = new Message();
				if (result == 0)
				{
					acc.Tutorials.Add(id);
					acc.Info.iGold += tbl.iRewardGold;
					acc.Info.iCash += tbl.iRewardRuby;
					if (tbl.iRewardItem_01 != 0) Give(acc, tbl.iRewardItem_01, tbl.iRewardItem_01_Quantity);
					m.Write(acc.Info.iGold);
					m.Write(acc.Info.iCash);
				}
				m_proxy.ReplyTutorialClear(remote, RmiContext.ReliableSend, result, m.data);
				return true;
			};

			// The free draw of the gacha tutorial: the group's mercenary and first item. Packet (TotalShop):
			// int tutorial id, byte 1, int draw result type, the mercenary, then the item's server id,
			// table id and count.
			m_stub.RequestTutorialDraw = (remote, ctx, id, type) =>
			{
				Account acc = Of(remote);
				TutorialTbl tbl = TutorialTblMgr.PTR.Find(id);
				int result = acc == null || tbl == null || tbl.iRewardMecernary == 0 ? (int)eSE_TYPE.eSE_TutorialClearFailed : 0;
				Message m = new Message();
				if (result == 0)
				{
					MercenaryInfo merc = new MercenaryInfo { iServerId = acc.NextServerId++, iTableId = tbl.iRewardMecernary, iBaseId = tbl.iRewardMecernary, iGrade = 1, iLv = 1 };
					MercSkills(merc);
					acc.Mercenaries.Add(merc);
					ItemInfo item = tbl.iRewardItem_01 != 0 ? Give(acc, tbl.iRewardItem_01, tbl.iRewardItem_01_Quantity) : null;
					m.Write(id);
					m.Write((byte)1);
					m.Write((int)eResult.DRAW_RESULT_MERCENARY);
					Epic.Marshaler.Write(m, merc);
					m.Write(item != null ? item.iServerId : 0);
					m.Write(item != null ? item.iTableID : 0);
					m.Write(item != null ? item.iCount : 0);
				}
				m_proxy.ReplyTutorialDraw(remote, RmiContext.ReliableSend, result, m.data);
				return true;
			};

			// Skipping clears every group.
			m_stub.RequestTutorialSkip = (remote, ctx) =>
			{
				Account acc = Of(remote);
				if (acc != null)
					for (int g = (int)TutorialOrder.Battle; g < (int)TutorialOrder.End; ++g)
						if (!acc.Tutorials.Contains(g)) acc.Tutorials.Add(g);
				m_proxy.ReplyTutorialSkip(remote, RmiContext.ReliableSend, Result(acc));
				return true;
			};
		}
	}
}
