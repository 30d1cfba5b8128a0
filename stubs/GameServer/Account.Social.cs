// Stand-in game server: an account's social state (user number, friends and friend requests, mail,
// missions, attendance, used coupons and cleared events, tutorial groups); and the server's coupon
// events, coupons and running events.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace StandInServer
{
	public partial class Account
	{
		static int s_nextUserNo;

		/// <summary>The account's number: friend lists and friend requests name accounts by it.</summary>
		public readonly int UserNo = ++s_nextUserNo;
		public DateTime LastSeen = DateTime.Now;
		/// <summary>Friend's user number → social point gifts left to send to that friend.</summary>
		public Dictionary<int, int> Friends = new Dictionary<int, int>();
		/// <summary>Requester's user number → when the request came.</summary>
		public Dictionary<int, DateTime> FriendRequests = new Dictionary<int, DateTime>();
		public List<NetPostData> Posts = new List<NetPostData>();
		public int NextPostId = 1;
		public List<NetMissionData> Missions = new List<NetMissionData>();
		public int AttendDays;
		public DateTime LastAttend;
		public List<string> UsedCoupons = new List<string>();
		public List<int> ClearedEvents = new List<int>();
		public List<int> Tutorials = new List<int>();

		/// <summary>Puts a new mail in the mailbox; it expires after the given days (negative: already expired).</summary>
		public NetPostData AddPost(string sender, string message, byte contentsType, int contentsId, int amount, int days)
		{
			DateTime now = DateTime.Now, expire = now.AddDays(days);
			NetPostData p = new NetPostData
			{
				_ServerID = NextPostId++, _Sender = sender, _StrMessage = message, _PostTempleteID = Templete(contentsType),
				_ContentsType = contentsType, _ContentsID = contentsId, _Amount = amount,
				_ReceiveYear = (short)now.Year, _ReceiveMonth = (byte)now.Month, _ReceiveDay = (byte)now.Day, _ReceiveHour = (byte)now.Hour,
				_ExpireYear = (short)expire.Year, _ExpireMonth = (byte)expire.Month, _ExpireDay = (byte)expire.Day, _ExpireHour = (byte)expire.Hour,
			};
			Posts.Add(p);
			return p;
		}

		/// <summary>The PostTemplete row for the contents type (PostListItem shows the PostStr row of its id); 0, the mail's own message, without one.</summary>
		static int Templete(byte contentsType)
		{
			PostTempleteTblMgr.PTR.Init();
			foreach (PostTempleteTbl t in PostTempleteTblMgr.PTR.LISTS.Values)
				if (t.iAttachContentsTy == contentsType) return t.i_id;
			return 0;
		}

		public static DateTime Expiry(NetPostData p)
		{
			return new DateTime(p._ExpireYear, p._ExpireMonth, p._ExpireDay, p._ExpireHour, 0, 0);
		}

		/// <summary>The seed's coupon events, coupons (by code: event type and the mail they send) and
		/// running events (id and the gold their clear gives).</summary>
		public static void SeedEvents(string path, List<NetCouponEventInfo> couponEvents, Dictionary<string, GameServer.Coupon> coupons, Dictionary<int, int> events)
		{
			using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(path)))
			{
				JsonElement root = doc.RootElement;
				foreach (JsonElement e in List(root, "couponEvents"))
					couponEvents.Add(new NetCouponEventInfo { _CouponType = (byte)I(e, "type"), _CouponEventTitle = e.GetProperty("title").GetString(), _CouponEventText = e.GetProperty("text").GetString() });
				foreach (JsonElement c in List(root, "coupons"))
					coupons[c.GetProperty("code").GetString()] = new GameServer.Coupon { Type = (byte)I(c, "type"), Contents = (byte)I(c, "contents"), Id = I(c, "id"), Amount = I(c, "amount") };
				foreach (JsonElement e in List(root, "events")) events[I(e, "id")] = I(e, "gold");
			}
		}

		partial void SeedSocial(JsonElement a)
		{
			foreach (JsonElement p in List(a, "posts"))
				AddPost(p.GetProperty("sender").GetString(), p.GetProperty("message").GetString(), (byte)I(p, "contents"), I(p, "id"), I(p, "amount"), I(p, "days", 7));
			foreach (JsonElement m in List(a, "missions"))
			{
				NetMissionData mission = new NetMissionData
				{
					iTableID = I(m, "tableId"), iRemainTimeOut = I(m, "remain", 86400), byCleared = (byte)I(m, "cleared"),
					byCurStageClearCount = (byte)I(m, "stageClears"), iCurMonsterKillCnt = I(m, "kills"), byCurAccountLevel = (byte)I(m, "accountLevel"),
				};
				Missions.Add(mission);
			}
			AttendDays = I(a, "attendDays");
			LastAttend = DateTime.Today.AddDays(-1);
			foreach (JsonElement t in List(a, "tutorials")) Tutorials.Add(t.GetInt32());
			Info.sGreetings = a.TryGetProperty("greetings", out JsonElement g) ? g.GetString() : string.Empty;
		}
	}
}
