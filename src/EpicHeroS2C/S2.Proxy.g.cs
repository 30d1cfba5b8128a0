using Nettention.Proud;
using System;


namespace EpicHeroS2C
{
	internal partial class Proxy : Nettention.Proud.RmiProxy
	{
		///@brief send group casting
		///@param remotes 수신자의 지역 ID배열이다.
		///@see RmiContext
		public bool ReplyInfinityPointRewardGet(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext,System.Int32 Result,Nettention.Proud.ByteArray Packet)
		{
			Nettention.Proud.Message msg=new Nettention.Proud.Message();
			msg.SimplePacketMode=base.core.IsSimplePacketMode ();
			Nettention.Proud.RmiID __rmiID=(Nettention.Proud.RmiID)15097;
			msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(msg, Result);
			Nettention.Proud.Marshaler.Write(msg, Packet);
			return RmiSend(remotes,rmiContext,msg,RmiName_ReplyInfinityPointRewardGet,__rmiID);
		}
		///@param remote 수신자의 지역 ID이다.
		///@see RmiContext
		public bool ReplyInfinityRankRewardGet(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,System.Int32 Result)
		{
			Nettention.Proud.Message msg=new Nettention.Proud.Message();
			msg.SimplePacketMode=base.core.IsSimplePacketMode ();
			Nettention.Proud.RmiID __rmiID=(Nettention.Proud.RmiID)15098;
			msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(msg, Result);
			Nettention.Proud.HostID[] __remotes=new Nettention.Proud.HostID[1];
			__remotes[0]=remote;
			return RmiSend(__remotes,rmiContext,msg,RmiName_ReplyInfinityRankRewardGet,__rmiID);
		}
		///@brief send group casting
		///@param remotes 수신자의 지역 ID배열이다.
		///@see RmiContext
		public bool ReplyInfinityRankRewardGet(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext,System.Int32 Result)
		{
			Nettention.Proud.Message msg=new Nettention.Proud.Message();
			msg.SimplePacketMode=base.core.IsSimplePacketMode ();
			Nettention.Proud.RmiID __rmiID=(Nettention.Proud.RmiID)15098;
			msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(msg, Result);
			return RmiSend(remotes,rmiContext,msg,RmiName_ReplyInfinityRankRewardGet,__rmiID);
		}
		///@param remote 수신자의 지역 ID이다.
		///@see RmiContext
		public bool ReplyInfinityRankList(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,System.Int32 Result,Nettention.Proud.ByteArray Packet)
		{
			Nettention.Proud.Message msg=new Nettention.Proud.Message();
			msg.SimplePacketMode=base.core.IsSimplePacketMode ();
			Nettention.Proud.RmiID __rmiID=(Nettention.Proud.RmiID)15099;
			msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(msg, Result);
			Nettention.Proud.Marshaler.Write(msg, Packet);
			Nettention.Proud.HostID[] __remotes=new Nettention.Proud.HostID[1];
			__remotes[0]=remote;
			return RmiSend(__remotes,rmiContext,msg,RmiName_ReplyInfinityRankList,__rmiID);
		}
		///@brief send group casting
		///@param remotes 수신자의 지역 ID배열이다.
		///@see RmiContext
		public bool ReplyInfinityRankList(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext,System.Int32 Result,Nettention.Proud.ByteArray Packet)
		{
			Nettention.Proud.Message msg=new Nettention.Proud.Message();
			msg.SimplePacketMode=base.core.IsSimplePacketMode ();
			Nettention.Proud.RmiID __rmiID=(Nettention.Proud.RmiID)15099;
			msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(msg, Result);
			Nettention.Proud.Marshaler.Write(msg, Packet);
			return RmiSend(remotes,rmiContext,msg,RmiName_ReplyInfinityRankList,__rmiID);
		}
		///@param remote 수신자의 지역 ID이다.
		///@see RmiContext
		public bool ReplySpecialLowStageEnterClear(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,System.Int32 Result,Nettention.Proud.ByteArray Packet)
		{
			Nettention.Proud.Message msg=new Nettention.Proud.Message();
			msg.SimplePacketMode=base.core.IsSimplePacketMode ();
			Nettention.Proud.RmiID __rmiID=(Nettention.Proud.RmiID)15100;
			msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(msg, Result);
			Nettention.Proud.Marshaler.Write(msg, Packet);
			Nettention.Proud.HostID[] __remotes=new Nettention.Proud.HostID[1];
			__remotes[0]=remote;
			return RmiSend(__remotes,rmiContext,msg,RmiName_ReplySpecialLowStageEnterClear,__rmiID);
		}
		///@brief send group casting
		///@param remotes 수신자의 지역 ID배열이다.
		///@see RmiContext
		public bool ReplySpecialLowStageEnterClear(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext,System.Int32 Result,Nettention.Proud.ByteArray Packet)
		{
			Nettention.Proud.Message msg=new Nettention.Proud.Message();
			msg.SimplePacketMode=base.core.IsSimplePacketMode ();
			Nettention.Proud.RmiID __rmiID=(Nettention.Proud.RmiID)15100;
			msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(msg, Result);
			Nettention.Proud.Marshaler.Write(msg, Packet);
			return RmiSend(remotes,rmiContext,msg,RmiName_ReplySpecialLowStageEnterClear,__rmiID);
		}
		///@param remote 수신자의 지역 ID이다.
		///@see RmiContext
		public bool ReplySpecialHighStageEnterClear(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,System.Int32 Result,Nettention.Proud.ByteArray Packet)
		{
			Nettention.Proud.Message msg=new Nettention.Proud.Message();
			msg.SimplePacketMode=base.core.IsSimplePacketMode ();
			Nettention.Proud.RmiID __rmiID=(Nettention.Proud.RmiID)15101;
			msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(msg, Result);
			Nettention.Proud.Marshaler.Write(msg, Packet);
			Nettention.Proud.HostID[] __remotes=new Nettention.Proud.HostID[1];
			__remotes[0]=remote;
			return RmiSend(__remotes,rmiContext,msg,RmiName_ReplySpecialHighStageEnterClear,__rmiID);
		}
		///@brief send group casting
		///@param remotes 수신자의 지역 ID배열이다.
		///@see RmiContext
		public bool ReplySpecialHighStageEnterClear(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext,System.Int32 Result,Nettention.Proud.ByteArray Packet)
		{
			Nettention.Proud.Message msg=new Nettention.Proud.Message();
			msg.SimplePacketMode=base.core.IsSimplePacketMode ();
			Nettention.Proud.RmiID __rmiID=(Nettention.Proud.RmiID)15101;
			msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(msg, Result);
			Nettention.Proud.Marshaler.Write(msg, Packet);
			return RmiSend(remotes,rmiContext,msg,RmiName_ReplySpecialHighStageEnterClear,__rmiID);
		}
		///@param remote 수신자의 지역 ID이다.
		///@see RmiContext
		public bool ReplyDailyStageEnterClear(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,System.Int32 Result,Nettention.Proud.ByteArray Packet)
		{
			Nettention.Proud.Message msg=new Nettention.Proud.Message();
			msg.SimplePacketMode=base.core.IsSimplePacketMode ();
			Nettention.Proud.RmiID __rmiID=(Nettention.Proud.RmiID)15102;
			msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(msg, Result);
			Nettention.Proud.Marshaler.Write(msg, Packet);
			Nettention.Proud.HostID[] __remotes=new Nettention.Proud.HostID[1];
			__remotes[0]=remote;
			return RmiSend(__remotes,rmiContext,msg,RmiName_ReplyDailyStageEnterClear,__rmiID);
		}
		///@brief send group casting
		///@param remotes 수신자의 지역 ID배열이다.
		///@see RmiContext
		public bool ReplyDailyStageEnterClear(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext,System.Int32 Result,Nettention.Proud.ByteArray Packet)
		{
			Nettention.Proud.Message msg=new Nettention.Proud.Message();
			msg.SimplePacketMode=base.core.IsSimplePacketMode ();
			Nettention.Proud.RmiID __rmiID=(Nettention.Proud.RmiID)15102;
			msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(msg, Result);
			Nettention.Proud.Marshaler.Write(msg, Packet);
			return RmiSend(remotes,rmiContext,msg,RmiName_ReplyDailyStageEnterClear,__rmiID);
		}
		///@param remote 수신자의 지역 ID이다.
		///@see RmiContext
		public bool ReplyExShopMahonGetList(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,System.Int32 Result,Nettention.Proud.ByteArray Packet)
		{
			Nettention.Proud.Message msg=new Nettention.Proud.Message();
			msg.SimplePacketMode=base.core.IsSimplePacketMode ();
			Nettention.Proud.RmiID __rmiID=(Nettention.Proud.RmiID)15103;
			msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(msg, Result);
			Nettention.Proud.Marshaler.Write(msg, Packet);
			Nettention.Proud.HostID[] __remotes=new Nettention.Proud.HostID[1];
			__remotes[0]=remote;
			return RmiSend(__remotes,rmiContext,msg,RmiName_ReplyExShopMahonGetList,__rmiID);
		}
		///@brief send group casting
		///@param remotes 수신자의 지역 ID배열이다.
		///@see RmiContext
		public bool ReplyExShopMahonGetList(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext,System.Int32 Result,Nettention.Proud.ByteArray Packet)
		{
			Nettention.Proud.Message msg=new Nettention.Proud.Message();
			msg.SimplePacketMode=base.core.IsSimplePacketMode ();
			Nettention.Proud.RmiID __rmiID=(Nettention.Proud.RmiID)15103;
			msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(msg, Result);
			Nettention.Proud.Marshaler.Write(msg, Packet);
			return RmiSend(remotes,rmiContext,msg,RmiName_ReplyExShopMahonGetList,__rmiID);
		}
		///@param remote 수신자의 지역 ID이다.
		///@see RmiContext
		public bool ReplyExShopMahonRefreshList_CASH(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,System.Int32 Result,Nettention.Proud.ByteArray Packet)
		{
			Nettention.Proud.Message msg=new Nettention.Proud.Message();
			msg.SimplePacketMode=base.core.IsSimplePacketMode ();
			Nettention.Proud.RmiID __rmiID=(Nettention.Proud.RmiID)15104;
			msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(msg, Result);
			Nettention.Proud.Marshaler.Write(msg, Packet);
			Nettention.Proud.HostID[] __remotes=new Nettention.Proud.HostID[1];
			__remotes[0]=remote;
			return RmiSend(__remotes,rmiContext,msg,RmiName_ReplyExShopMahonRefreshList_CASH,__rmiID);
		}
		///@brief send group casting
		///@param remotes 수신자의 지역 ID배열이다.
		///@see RmiContext
		public bool ReplyExShopMahonRefreshList_CASH(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext,System.Int32 Result,Nettention.Proud.ByteArray Packet)
		{
			Nettention.Proud.Message msg=new Nettention.Proud.Message();
			msg.SimplePacketMode=base.core.IsSimplePacketMode ();
			Nettention.Proud.RmiID __rmiID=(Nettention.Proud.RmiID)15104;
			msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(msg, Result);
			Nettention.Proud.Marshaler.Write(msg, Packet);
			return RmiSend(remotes,rmiContext,msg,RmiName_ReplyExShopMahonRefreshList_CASH,__rmiID);
		}
		///@param remote 수신자의 지역 ID이다.
		///@see RmiContext
		public bool ReplyExShopMahonChange(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,System.Int32 Result,Nettention.Proud.ByteArray Packet)
		{
			Nettention.Proud.Message msg=new Nettention.Proud.Message();
			msg.SimplePacketMode=base.core.IsSimplePacketMode ();
			Nettention.Proud.RmiID __rmiID=(Nettention.Proud.RmiID)15105;
			msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(msg, Result);
			Nettention.Proud.Marshaler.Write(msg, Packet);
			Nettention.Proud.HostID[] __remotes=new Nettention.Proud.HostID[1];
			__remotes[0]=remote;
			return RmiSend(__remotes,rmiContext,msg,RmiName_ReplyExShopMahonChange,__rmiID);
		}
		///@brief send group casting
		///@param remotes 수신자의 지역 ID배열이다.
		///@see RmiContext
		public bool ReplyExShopMahonChange(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext,System.Int32 Result,Nettention.Proud.ByteArray Packet)
		{
			Nettention.Proud.Message msg=new Nettention.Proud.Message();
			msg.SimplePacketMode=base.core.IsSimplePacketMode ();
			Nettention.Proud.RmiID __rmiID=(Nettention.Proud.RmiID)15105;
			msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(msg, Result);
			Nettention.Proud.Marshaler.Write(msg, Packet);
			return RmiSend(remotes,rmiContext,msg,RmiName_ReplyExShopMahonChange,__rmiID);
		}
		///@param remote 수신자의 지역 ID이다.
		///@see RmiContext
		public bool ReplyExMahon(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,System.Int32 Result,Nettention.Proud.ByteArray Packet)
		{
			Nettention.Proud.Message msg=new Nettention.Proud.Message();
			msg.SimplePacketMode=base.core.IsSimplePacketMode ();
			Nettention.Proud.RmiID __rmiID=(Nettention.Proud.RmiID)15106;
			msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(msg, Result);
			Nettention.Proud.Marshaler.Write(msg, Packet);
			Nettention.Proud.HostID[] __remotes=new Nettention.Proud.HostID[1];
			__remotes[0]=remote;
			return RmiSend(__remotes,rmiContext,msg,RmiName_ReplyExMahon,__rmiID);
		}
		///@brief send group casting
		///@param remotes 수신자의 지역 ID배열이다.
		///@see RmiContext
		public bool ReplyExMahon(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext,System.Int32 Result,Nettention.Proud.ByteArray Packet)
		{
			Nettention.Proud.Message msg=new Nettention.Proud.Message();
			msg.SimplePacketMode=base.core.IsSimplePacketMode ();
			Nettention.Proud.RmiID __rmiID=(Nettention.Proud.RmiID)15106;
			msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(msg, Result);
			Nettention.Proud.Marshaler.Write(msg, Packet);
			return RmiSend(remotes,rmiContext,msg,RmiName_ReplyExMahon,__rmiID);
		}
		///@param remote 수신자의 지역 ID이다.
		///@see RmiContext
		public bool ReplyExShopItemGetList(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,System.Int32 Result,Nettention.Proud.ByteArray Packet)
		{
			Nettention.Proud.Message msg=new Nettention.Proud.Message();
			msg.SimplePacketMode=base.core.IsSimplePacketMode ();
			Nettention.Proud.RmiID __rmiID=(Nettention.Proud.RmiID)15107;
			msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(msg, Result);
			Nettention.Proud.Marshaler.Write(msg, Packet);
			Nettention.Proud.HostID[] __remotes=new Nettention.Proud.HostID[1];
			__remotes[0]=remote;
			return RmiSend(__remotes,rmiContext,msg,RmiName_ReplyExShopItemGetList,__rmiID);
		}
		///@brief send group casting
		///@param remotes 수신자의 지역 ID배열이다.
		///@see RmiContext
		public bool ReplyExShopItemGetList(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext,System.Int32 Result,Nettention.Proud.ByteArray Packet)
		{
			Nettention.Proud.Message msg=new Nettention.Proud.Message();
			msg.SimplePacketMode=base.core.IsSimplePacketMode ();
			Nettention.Proud.RmiID __rmiID=(Nettention.Proud.RmiID)15107;
			msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(msg, Result);
			Nettention.Proud.Marshaler.Write(msg, Packet);
			return RmiSend(remotes,rmiContext,msg,RmiName_ReplyExShopItemGetList,__rmiID);
		}
		///@param remote 수신자의 지역 ID이다.
		///@see RmiContext
		public bool ReplyExShopItemRefreshList_CASH(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,System.Int32 Result,Nettention.Proud.ByteArray Packet)
		{
			Nettention.Proud.Message msg=new Nettention.Proud.Message();
			msg.SimplePacketMode=base.core.IsSimplePacketMode ();
			Nettention.Proud.RmiID __rmiID=(Nettention.Proud.RmiID)15108;
			msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(msg, Result);
			Nettention.Proud.Marshaler.Write(msg, Packet);
			Nettention.Proud.HostID[] __remotes=new Nettention.Proud.HostID[1];
			__remotes[0]=remote;
			return RmiSend(__remotes,rmiContext,msg,RmiName_ReplyExShopItemRefreshList_CASH,__rmiID);
		}
		///@brief send group casting
		///@param remotes 수신자의 지역 ID배열이다.
		///@see RmiContext
		public bool ReplyExShopItemRefreshList_CASH(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext,System.Int32 Result,Nettention.Proud.ByteArray Packet)
		{
			Nettention.Proud.Message msg=new Nettention.Proud.Message();
			msg.SimplePacketMode=base.core.IsSimplePacketMode ();
			Nettention.Proud.RmiID __rmiID=(Nettention.Proud.RmiID)15108;
			msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(msg, Result);
			Nettention.Proud.Marshaler.Write(msg, Packet);
			return RmiSend(remotes,rmiContext,msg,RmiName_ReplyExShopItemRefreshList_CASH,__rmiID);
		}
		///@param remote 수신자의 지역 ID이다.
		///@see RmiContext
		public bool ReplyExShopItemChange(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,System.Int32 Result,Nettention.Proud.ByteArray Packet)
		{
			Nettention.Proud.Message msg=new Nettention.Proud.Message();
			msg.SimplePacketMode=base.core.IsSimplePacketMode ();
			Nettention.Proud.RmiID __rmiID=(Nettention.Proud.RmiID)15109;
			msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(msg, Result);
			Nettention.Proud.Marshaler.Write(msg, Packet);
			Nettention.Proud.HostID[] __remotes=new Nettention.Proud.HostID[1];
			__remotes[0]=remote;
			return RmiSend(__remotes,rmiContext,msg,RmiName_ReplyExShopItemChange,__rmiID);
		}
		///@brief send group casting
		///@param remotes 수신자의 지역 ID배열이다.
		///@see RmiContext
		public bool ReplyExShopItemChange(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext,System.Int32 Result,Nettention.Proud.ByteArray Packet)
		{
			Nettention.Proud.Message msg=new Nettention.Proud.Message();
			msg.SimplePacketMode=base.core.IsSimplePacketMode ();
			Nettention.Proud.RmiID __rmiID=(Nettention.Proud.RmiID)15109;
			msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(msg, Result);
			Nettention.Proud.Marshaler.Write(msg, Packet);
			return RmiSend(remotes,rmiContext,msg,RmiName_ReplyExShopItemChange,__rmiID);
		}
		///@param remote 수신자의 지역 ID이다.
		///@see RmiContext
		public bool ReplyExShopStadiumGetList(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,System.Int32 Result,Nettention.Proud.ByteArray Packet)
		{
			Nettention.Proud.Message msg=new Nettention.Proud.Message();
			msg.SimplePacketMode=base.core.IsSimplePacketMode ();
			Nettention.Proud.RmiID __rmiID=(Nettention.Proud.RmiID)15110;
			msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(msg, Result);
			Nettention.Proud.Marshaler.Write(msg, Packet);
			Nettention.Proud.HostID[] __remotes=new Nettention.Proud.HostID[1];
			__remotes[0]=remote;
			return RmiSend(__remotes,rmiContext,msg,RmiName_ReplyExShopStadiumGetList,__rmiID);
		}
		///@brief send group casting
		///@param remotes 수신자의 지역 ID배열이다.
		///@see RmiContext
		public bool ReplyExShopStadiumGetList(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext,System.Int32 Result,Nettention.Proud.ByteArray Packet)
		{
			Nettention.Proud.Message msg=new Nettention.Proud.Message();
			msg.SimplePacketMode=base.core.IsSimplePacketMode ();
			Nettention.Proud.RmiID __rmiID=(Nettention.Proud.RmiID)15110;
			msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(msg, Result);
			Nettention.Proud.Marshaler.Write(msg, Packet);
			return RmiSend(remotes,rmiContext,msg,RmiName_ReplyExShopStadiumGetList,__rmiID);
		}
		///@param remote 수신자의 지역 ID이다.
		///@see RmiContext
		public bool ReplyExShopStadiumRefreshList_CASH(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,System.Int32 Result,Nettention.Proud.ByteArray Packet)
		{
			Nettention.Proud.Message msg=new Nettention.Proud.Message();
			msg.SimplePacketMode=base.core.IsSimplePacketMode ();
			Nettention.Proud.RmiID __rmiID=(Nettention.Proud.RmiID)15111;
			msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(msg, Result);
			Nettention.Proud.Marshaler.Write(msg, Packet);
			Nettention.Proud.HostID[] __remotes=new Nettention.Proud.HostID[1];
			__remotes[0]=remote;
			return RmiSend(__remotes,rmiContext,msg,RmiName_ReplyExShopStadiumRefreshList_CASH,__rmiID);
		}
		///@brief send group casting
		///@param remotes 수신자의 지역 ID배열이다.
		///@see RmiContext
		public bool ReplyExShopStadiumRefreshList_CASH(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext,System.Int32 Result,Nettention.Proud.ByteArray Packet)
		{
			Nettention.Proud.Message msg=new Nettention.Proud.Message();
			msg.SimplePacketMode=base.core.IsSimplePacketMode ();
			Nettention.Proud.RmiID __rmiID=(Nettention.Proud.RmiID)15111;
			msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(msg, Result);
			Nettention.Proud.Marshaler.Write(msg, Packet);
			return RmiSend(remotes,rmiContext,msg,RmiName_ReplyExShopStadiumRefreshList_CASH,__rmiID);
		}
		///@param remote 수신자의 지역 ID이다.
		///@see RmiContext
		public bool ReplyExShopStadiumChange(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,System.Int32 Result,Nettention.Proud.ByteArray Packet)
		{
			Nettention.Proud.Message msg=new Nettention.Proud.Message();
			msg.SimplePacketMode=base.core.IsSimplePacketMode ();
			Nettention.Proud.RmiID __rmiID=(Nettention.Proud.RmiID)15112;
			msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(msg, Result);
			Nettention.Proud.Marshaler.Write(msg, Packet);
			Nettention.Proud.HostID[] __remotes=new Nettention.Proud.HostID[1];
			__remotes[0]=remote;
			return RmiSend(__remotes,rmiContext,msg,RmiName_ReplyExShopStadiumChange,__rmiID);
		}
		///@brief send group casting
		///@param remotes 수신자의 지역 ID배열이다.
		///@see RmiContext
		public bool ReplyExShopStadiumChange(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext,System.Int32 Result,Nettention.Proud.ByteArray Packet)
		{
			Nettention.Proud.Message msg=new Nettention.Proud.Message();
			msg.SimplePacketMode=base.core.IsSimplePacketMode ();
			Nettention.Proud.RmiID __rmiID=(Nettention.Proud.RmiID)15112;
			msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(msg, Result);
			Nettention.Proud.Marshaler.Write(msg, Packet);
			return RmiSend(remotes,rmiContext,msg,RmiName_ReplyExShopStadiumChange,__rmiID);
		}
		///@param remote 수신자의 지역 ID이다.
		///@see RmiContext
		public bool ReplyExShopWorldbossGetList(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,System.Int32 Result,Nettention.Proud.ByteArray Packet)
		{
			Nettention.Proud.Message msg=new Nettention.Proud.Message();
			msg.SimplePacketMode=base.core.IsSimplePacketMode ();
			Nettention.Proud.RmiID __rmiID=(Nettention.Proud.RmiID)15113;
			msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(msg, Result);
			Nettention.Proud.Marshaler.Write(msg, Packet);
			Nettention.Proud.HostID[] __remotes=new Nettention.Proud.HostID[1];
			__remotes[0]=remote;
			return RmiSend(__remotes,rmiContext,msg,RmiName_ReplyExShopWorldbossGetList,__rmiID);
		}
		///@brief send group casting
		///@param remotes 수신자의 지역 ID배열이다.
		///@see RmiContext
		public bool ReplyExShopWorldbossGetList(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext,System.Int32 Result,Nettention.Proud.ByteArray Packet)
		{
			Nettention.Proud.Message msg=new Nettention.Proud.Message();
			msg.SimplePacketMode=base.core.IsSimplePacketMode ();
			Nettention.Proud.RmiID __rmiID=(Nettention.Proud.RmiID)15113;
			msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(msg, Result);
			Nettention.Proud.Marshaler.Write(msg, Packet);
			return RmiSend(remotes,rmiContext,msg,RmiName_ReplyExShopWorldbossGetList,__rmiID);
		}
		///@param remote 수신자의 지역 ID이다.
		///@see RmiContext
		public bool ReplyExShopWorldbossRefreshList_CASH(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,System.Int32 Result,Nettention.Proud.ByteArray Packet)
		{
			Nettention.Proud.Message msg=new Nettention.Proud.Message();
			msg.SimplePacketMode=base.core.IsSimplePacketMode ();
			Nettention.Proud.RmiID __rmiID=(Nettention.Proud.RmiID)15114;
			msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(msg, Result);
			Nettention.Proud.Marshaler.Write(msg, Packet);
			Nettention.Proud.HostID[] __remotes=new Nettention.Proud.HostID[1];
			__remotes[0]=remote;
			return RmiSend(__remotes,rmiContext,msg,RmiName_ReplyExShopWorldbossRefreshList_CASH,__rmiID);
		}
		///@brief send group casting
		///@param remotes 수신자의 지역 ID배열이다.
		///@see RmiContext
		public bool ReplyExShopWorldbossRefreshList_CASH(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext,System.Int32 Result,Nettention.Proud.ByteArray Packet)
		{
			Nettention.Proud.Message msg=new Nettention.Proud.Message();
			msg.SimplePacketMode=base.core.IsSimplePacketMode ();
			Nettention.Proud.RmiID __rmiID=(Nettention.Proud.RmiID)15114;
			msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(msg, Result);
			Nettention.Proud.Marshaler.Write(msg, Packet);
			return RmiSend(remotes,rmiContext,msg,RmiName_ReplyExShopWorldbossRefreshList_CASH,__rmiID);
		}
		///@param remote 수신자의 지역 ID이다.
		///@see RmiContext
		public bool ReplyExShopWorldbossChange(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,System.Int32 Result,Nettention.Proud.ByteArray Packet)
		{
			Nettention.Proud.Message msg=new Nettention.Proud.Message();
			msg.SimplePacketMode=base.core.IsSimplePacketMode ();
			Nettention.Proud.RmiID __rmiID=(Nettention.Proud.RmiID)15115;
			msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(msg, Result);
			Nettention.Proud.Marshaler.Write(msg, Packet);
			Nettention.Proud.HostID[] __remotes=new Nettention.Proud.HostID[1];
			__remotes[0]=remote;
			return RmiSend(__remotes,rmiContext,msg,RmiName_ReplyExShopWorldbossChange,__rmiID);
		}
		///@brief send group casting
		///@param remotes 수신자의 지역 ID배열이다.
		///@see RmiContext
		public bool ReplyExShopWorldbossChange(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext,System.Int32 Result,Nettention.Proud.ByteArray Packet)
		{
			Nettention.Proud.Message msg=new Nettention.Proud.Message();
			msg.SimplePacketMode=base.core.IsSimplePacketMode ();
			Nettention.Proud.RmiID __rmiID=(Nettention.Proud.RmiID)15115;
			msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(msg, Result);
			Nettention.Proud.Marshaler.Write(msg, Packet);
			return RmiSend(remotes,rmiContext,msg,RmiName_ReplyExShopWorldbossChange,__rmiID);
		}
		///@param remote 수신자의 지역 ID이다.
		///@see RmiContext
		public bool ReplyExShopBuyVIPGiftBox(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,System.Int32 Result,Nettention.Proud.ByteArray Packet)
		{
			Nettention.Proud.Message msg=new Nettention.Proud.Message();
			msg.SimplePacketMode=base.core.IsSimplePacketMode ();
			Nettention.Proud.RmiID __rmiID=(Nettention.Proud.RmiID)15116;
			msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(msg, Result);
			Nettention.Proud.Marshaler.Write(msg, Packet);
			Nettention.Proud.HostID[] __remotes=new Nettention.Proud.HostID[1];
			__remotes[0]=remote;
			return RmiSend(__remotes,rmiContext,msg,RmiName_ReplyExShopBuyVIPGiftBox,__rmiID);
		}
		///@brief send group casting
		///@param remotes 수신자의 지역 ID배열이다.
		///@see RmiContext
		public bool ReplyExShopBuyVIPGiftBox(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext,System.Int32 Result,Nettention.Proud.ByteArray Packet)
		{
			Nettention.Proud.Message msg=new Nettention.Proud.Message();
			msg.SimplePacketMode=base.core.IsSimplePacketMode ();
			Nettention.Proud.RmiID __rmiID=(Nettention.Proud.RmiID)15116;
			msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(msg, Result);
			Nettention.Proud.Marshaler.Write(msg, Packet);
			return RmiSend(remotes,rmiContext,msg,RmiName_ReplyExShopBuyVIPGiftBox,__rmiID);
		}
		///@param remote 수신자의 지역 ID이다.
		///@see RmiContext
		public bool ReplyExShopBuyCash(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,System.Int32 Result,Nettention.Proud.ByteArray Packet)
		{
			Nettention.Proud.Message msg=new Nettention.Proud.Message();
			msg.SimplePacketMode=base.core.IsSimplePacketMode ();
			Nettention.Proud.RmiID __rmiID=(Nettention.Proud.RmiID)15117;
			msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(msg, Result);
			Nettention.Proud.Marshaler.Write(msg, Packet);
			Nettention.Proud.HostID[] __remotes=new Nettention.Proud.HostID[1];
			__remotes[0]=remote;
			return RmiSend(__remotes,rmiContext,msg,RmiName_ReplyExShopBuyCash,__rmiID);
		}
		///@brief send group casting
		///@param remotes 수신자의 지역 ID배열이다.
		///@see RmiContext
		public bool ReplyExShopBuyCash(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext,System.Int32 Result,Nettention.Proud.ByteArray Packet)
		{
			Nettention.Proud.Message msg=new Nettention.Proud.Message();
			msg.SimplePacketMode=base.core.IsSimplePacketMode ();
			Nettention.Proud.RmiID __rmiID=(Nettention.Proud.RmiID)15117;
			msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(msg, Result);
			Nettention.Proud.Marshaler.Write(msg, Packet);
			return RmiSend(remotes,rmiContext,msg,RmiName_ReplyExShopBuyCash,__rmiID);
		}
		///@param remote 수신자의 지역 ID이다.
		///@see RmiContext
		public bool ReplyExShopBuyCashConfirm(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,System.Int32 Result,Nettention.Proud.ByteArray Packet)
		{
			Nettention.Proud.Message msg=new Nettention.Proud.Message();
			msg.SimplePacketMode=base.core.IsSimplePacketMode ();
			Nettention.Proud.RmiID __rmiID=(Nettention.Proud.RmiID)15118;
			msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(msg, Result);
			Nettention.Proud.Marshaler.Write(msg, Packet);
			Nettention.Proud.HostID[] __remotes=new Nettention.Proud.HostID[1];
			__remotes[0]=remote;
			return RmiSend(__remotes,rmiContext,msg,RmiName_ReplyExShopBuyCashConfirm,__rmiID);
		}
	}
}
