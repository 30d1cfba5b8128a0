/*
 * Serializes server-to-client remote calls for shop purchases, skills, a world user boss event,
 * missions, posts and a friend list into ProudNet messages, then hands each message to RmiSend.
 * Every method follows the same path. It creates a Message, copies the simple-packet flag from
 * core, writes its RmiID, writes its arguments in declared order, and passes the message, a name
 * constant and the same ID to RmiSend. Each call comes as an overload pair: one takes a single
 * HostID and wraps it in a one-element array, the other takes an array and passes it straight
 * through. The write order is the wire layout, so the receiving side must read the same fields in
 * the same order.
 */
namespace EpicHeroS2C
{
    internal partial class Proxy : Nettention.Proud.RmiProxy
    {
        /// <summary>
        /// Sends the cash-purchase confirmation to every host in remotes under ID 0x3b0e. The
        /// boolean result is RmiSend's return value passed back unchanged; this method adds no
        /// check of its own.
        /// </summary>
        public bool ReplyExShopBuyCashConfirm(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet)
        {
            // Each call builds a fresh Message, so no state carries over between sends. Two calls
            // on the same Proxy produce independent messages.
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            // The flag is copied from core before any Write. Every later write, the ID included,
            // therefore happens with the mode already set on the message.
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            // The numeric ID tags this call. The same literal is cast again in the RmiSend call
            // below, so changing one without the other would give the message header and the send
            // call different IDs.
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 0x3b0e;
            // The ID is written before any argument so the receiver can pick the matching handler
            // before it reads the payload.
            __msg.Write(__rmiID);
            // Result goes first and Packet second. The receiver reads an int and then a byte
            // array, so swapping these two lines would shift every field it decodes.
            Nettention.Proud.Marshaler.Write(__msg, Result);
            Nettention.Proud.Marshaler.Write(__msg, Packet);
            // The name constant and the ID go to RmiSend with the filled message. The call's
            // outcome is whatever RmiSend reports for this recipient list.
            return this.RmiSend(remotes, rmiContext, __msg, RmiName_ReplyExShopBuyCashConfirm, (Nettention.Proud.RmiID) 0x3b0e);
        }

        /// <summary>
        /// Single-recipient form of the gold-by-cash reply, with ID 0x3b0f and the same
        /// int-then-ByteArray payload as the other shop replies.
        /// </summary>
        public bool ReplyExShopBuyGoldByCash(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 0x3b0f;
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, Result);
            Nettention.Proud.Marshaler.Write(__msg, Packet);
            // The single HostID is wrapped into a one-element array after the message is built.
            // Both overloads then end in the same RmiSend call shape, so one host and an array of
            // one host yield identical sends.
            Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[] { remote };
            return this.RmiSend(__remotes, rmiContext, __msg, RmiName_ReplyExShopBuyGoldByCash, (Nettention.Proud.RmiID) 0x3b0f);
        }

        /// <summary>
        /// Array form of the gold-by-cash reply. Its body matches the single-host overload except
        /// that remotes goes to RmiSend as given, without a copy or wrap.
        /// </summary>
        public bool ReplyExShopBuyGoldByCash(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 0x3b0f;
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, Result);
            Nettention.Proud.Marshaler.Write(__msg, Packet);
            // With remotes holding two hosts, one message is built and handed to RmiSend once with
            // both hosts. Serialization is not repeated per recipient.
            return this.RmiSend(remotes, rmiContext, __msg, RmiName_ReplyExShopBuyGoldByCash, (Nettention.Proud.RmiID) 0x3b0f);
        }

        /// <summary>
        /// Stamina-by-cash reply under ID 0x3b10. Its payload layout equals the gold-by-cash reply,
        /// so the receiver tells the two apart only by the ID written first.
        /// </summary>
        public bool ReplyExShopBuyStaminaByCash(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 0x3b10;
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, Result);
            Nettention.Proud.Marshaler.Write(__msg, Packet);
            // Same wrapping step as in the other single-host overloads: one HostID becomes an
            // array of length one.
            Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[] { remote };
            return this.RmiSend(__remotes, rmiContext, __msg, RmiName_ReplyExShopBuyStaminaByCash, (Nettention.Proud.RmiID) 0x3b10);
        }

        /// <summary>
        /// Array overload for the stamina reply. The ID literal 0x3b10 appears twice here as well
        /// and must stay equal in both places.
        /// </summary>
        public bool ReplyExShopBuyStaminaByCash(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 0x3b10;
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, Result);
            Nettention.Proud.Marshaler.Write(__msg, Packet);
            return this.RmiSend(remotes, rmiContext, __msg, RmiName_ReplyExShopBuyStaminaByCash, (Nettention.Proud.RmiID) 0x3b10);
        }

        /// <summary>
        /// Package purchase reply. Unlike the ByteArray replies, its second argument is a typed
        /// NetTotalShopInfoData, so the game's own Epic.Marshaler writes it while the library
        /// marshaler still writes Result.
        /// </summary>
        public bool ReplyExShopBuyPackage(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, NetTotalShopInfoData totalshopData)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 0x3b11;
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, Result);
            // Both marshalers append to the same message in sequence, so the shop data bytes
            // follow directly after the int. The receiver must decode them with a matching reader
            // for NetTotalShopInfoData.
            Epic.Marshaler.Write(__msg, totalshopData);
            Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[] { remote };
            return this.RmiSend(__remotes, rmiContext, __msg, RmiName_ReplyExShopBuyPackage, (Nettention.Proud.RmiID) 0x3b11);
        }

        /// <summary>
        /// Array form of the package reply under ID 0x3b11, with the same int-then-shop-data
        /// layout.
        /// </summary>
        public bool ReplyExShopBuyPackage(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int Result, NetTotalShopInfoData totalshopData)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 0x3b11;
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, Result);
            Epic.Marshaler.Write(__msg, totalshopData);
            return this.RmiSend(remotes, rmiContext, __msg, RmiName_ReplyExShopBuyPackage, (Nettention.Proud.RmiID) 0x3b11);
        }

        /// <summary>
        /// Package-confirm reply under ID 0x3b12. It has exactly the same argument types and write
        /// order as ReplyExShopBuyPackage, so only the ID and name constant separate the two on the
        /// wire.
        /// </summary>
        public bool ReplyExShopBuyPackageConfirm(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, NetTotalShopInfoData totalshopData)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 0x3b12;
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, Result);
            // The shop data is written through Epic.Marshaler here too. A change to how
            // NetTotalShopInfoData is marshaled affects both the package and package-confirm
            // calls.
            Epic.Marshaler.Write(__msg, totalshopData);
            Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[] { remote };
            return this.RmiSend(__remotes, rmiContext, __msg, RmiName_ReplyExShopBuyPackageConfirm, (Nettention.Proud.RmiID) 0x3b12);
        }

        /// <summary>
        /// Array overload of the package-confirm reply, passing remotes through unchanged.
        /// </summary>
        public bool ReplyExShopBuyPackageConfirm(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int Result, NetTotalShopInfoData totalshopData)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 0x3b12;
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, Result);
            Epic.Marshaler.Write(__msg, totalshopData);
            return this.RmiSend(remotes, rmiContext, __msg, RmiName_ReplyExShopBuyPackageConfirm, (Nettention.Proud.RmiID) 0x3b12);
        }

        /// <summary>
        /// Skill list reply under ID 0x3b13. It carries Result and then a List of NetSkillData,
        /// written by the Epic.Marshaler overload for that list, which decides how the element
        /// count and items are encoded.
        /// </summary>
        public bool ReplySkillGetlist(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, System.Collections.Generic.List<NetSkillData> vecSkills)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 0x3b13;
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, Result);
            // The whole list is written in one call after Result. Element order in vecSkills is
            // the order the receiver gets.
            Epic.Marshaler.Write(__msg, vecSkills);
            Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[] { remote };
            return this.RmiSend(__remotes, rmiContext, __msg, RmiName_ReplySkillGetlist, (Nettention.Proud.RmiID) 0x3b13);
        }

        /// <summary>
        /// Array form of the skill list reply. Each recipient is handed the same serialized list.
        /// </summary>
        public bool ReplySkillGetlist(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int Result, System.Collections.Generic.List<NetSkillData> vecSkills)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 0x3b13;
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, Result);
            Epic.Marshaler.Write(__msg, vecSkills);
            return this.RmiSend(remotes, rmiContext, __msg, RmiName_ReplySkillGetlist, (Nettention.Proud.RmiID) 0x3b13);
        }

        /// <summary>
        /// Skill level-up reply under ID 0x3b14. Packet is an opaque ByteArray whose contents are
        /// fixed by the caller, not by this method.
        /// </summary>
        public bool ReplySkillLevelUp(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 0x3b14;
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, Result);
            Nettention.Proud.Marshaler.Write(__msg, Packet);
            Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[] { remote };
            return this.RmiSend(__remotes, rmiContext, __msg, RmiName_ReplySkillLevelUp, (Nettention.Proud.RmiID) 0x3b14);
        }

        /// <summary>
        /// Array overload of the level-up reply, with the same Result-then-Packet layout.
        /// </summary>
        public bool ReplySkillLevelUp(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 0x3b14;
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, Result);
            Nettention.Proud.Marshaler.Write(__msg, Packet);
            return this.RmiSend(remotes, rmiContext, __msg, RmiName_ReplySkillLevelUp, (Nettention.Proud.RmiID) 0x3b14);
        }

        /// <summary>
        /// Skill equip reply under ID 0x3b15. It returns a HeroInfo after Result, written by
        /// Epic.Marshaler, rather than a raw byte array.
        /// </summary>
        public bool ReplySkillEquip(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, HeroInfo pHero)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 0x3b15;
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, Result);
            // The hero object is serialized at call time. Later changes to pHero after this line
            // do not alter the message already written.
            Epic.Marshaler.Write(__msg, pHero);
            Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[] { remote };
            return this.RmiSend(__remotes, rmiContext, __msg, RmiName_ReplySkillEquip, (Nettention.Proud.RmiID) 0x3b15);
        }

        /// <summary>
        /// Array form of the equip reply. Its body is identical apart from remotes going straight
        /// to RmiSend.
        /// </summary>
        public bool ReplySkillEquip(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int Result, HeroInfo pHero)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 0x3b15;
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, Result);
            Epic.Marshaler.Write(__msg, pHero);
            return this.RmiSend(remotes, rmiContext, __msg, RmiName_ReplySkillEquip, (Nettention.Proud.RmiID) 0x3b15);
        }

        /// <summary>
        /// World user boss base info reply under ID 0x3b16. Its payload is Result followed by a
        /// WorldUserBossInfo through Epic.Marshaler.
        /// </summary>
        public bool ReplyWorldUserBossGetBaseInfo(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, WorldUserBossInfo UserBossInfo)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 0x3b16;
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, Result);
            Epic.Marshaler.Write(__msg, UserBossInfo);
            Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[] { remote };
            return this.RmiSend(__remotes, rmiContext, __msg, RmiName_ReplyWorldUserBossGetBaseInfo, (Nettention.Proud.RmiID) 0x3b16);
        }

        /// <summary>
        /// Array overload for the base info reply.
        /// </summary>
        public bool ReplyWorldUserBossGetBaseInfo(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int Result, WorldUserBossInfo UserBossInfo)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 0x3b16;
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, Result);
            Epic.Marshaler.Write(__msg, UserBossInfo);
            return this.RmiSend(remotes, rmiContext, __msg, RmiName_ReplyWorldUserBossGetBaseInfo, (Nettention.Proud.RmiID) 0x3b16);
        }

        /// <summary>
        /// Battle log reply under ID 0x3b17. It carries Result and then a List of WorldUserBossLog;
        /// the list marshaler decides the count and item encoding.
        /// </summary>
        public bool ReplyWorldUserBossGetBattleLog(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, System.Collections.Generic.List<WorldUserBossLog> vecLog)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 0x3b17;
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, Result);
            Epic.Marshaler.Write(__msg, vecLog);
            Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[] { remote };
            return this.RmiSend(__remotes, rmiContext, __msg, RmiName_ReplyWorldUserBossGetBattleLog, (Nettention.Proud.RmiID) 0x3b17);
        }

        /// <summary>
        /// Array form of the battle log reply, with the same two-field layout.
        /// </summary>
        public bool ReplyWorldUserBossGetBattleLog(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int Result, System.Collections.Generic.List<WorldUserBossLog> vecLog)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 0x3b17;
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, Result);
            Epic.Marshaler.Write(__msg, vecLog);
            return this.RmiSend(remotes, rmiContext, __msg, RmiName_ReplyWorldUserBossGetBattleLog, (Nettention.Proud.RmiID) 0x3b17);
        }

        /// <summary>
        /// Play-start reply under ID 0x3b18. It returns to the int-plus-ByteArray layout shared by
        /// most replies in this file.
        /// </summary>
        public bool ReplyWorldUserBossPlayStart(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 0x3b18;
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, Result);
            Nettention.Proud.Marshaler.Write(__msg, Packet);
            Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[] { remote };
            return this.RmiSend(__remotes, rmiContext, __msg, RmiName_ReplyWorldUserBossPlayStart, (Nettention.Proud.RmiID) 0x3b18);
        }

        public bool ReplyWorldUserBossPlayStart(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 0x3b18;
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, Result);
            Nettention.Proud.Marshaler.Write(__msg, Packet);
            return this.RmiSend(remotes, rmiContext, __msg, RmiName_ReplyWorldUserBossPlayStart, (Nettention.Proud.RmiID) 0x3b18);
        }

        /// <summary>
        /// Boss clear reply under ID 0x3b19, with the same Result-then-Packet layout as play-start.
        /// Only the ID distinguishes them.
        /// </summary>
        public bool ReplyWorldUserBossClear(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 0x3b19;
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, Result);
            Nettention.Proud.Marshaler.Write(__msg, Packet);
            Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[] { remote };
            return this.RmiSend(__remotes, rmiContext, __msg, RmiName_ReplyWorldUserBossClear, (Nettention.Proud.RmiID) 0x3b19);
        }

        /// <summary>
        /// Array overload of the clear reply.
        /// </summary>
        public bool ReplyWorldUserBossClear(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 0x3b19;
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, Result);
            Nettention.Proud.Marshaler.Write(__msg, Packet);
            return this.RmiSend(remotes, rmiContext, __msg, RmiName_ReplyWorldUserBossClear, (Nettention.Proud.RmiID) 0x3b19);
        }

        /// <summary>
        /// Event-open notification under ID 0x3b1a. It is the one call here whose payload is a
        /// single bool with no Result, so the body is just the ID followed by bOpen.
        /// </summary>
        public bool NotifyWorldUserBossEventOpen(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, bool bOpen)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 0x3b1a;
            __msg.Write(__rmiID);
            // Only bOpen is written. A receiver that expects an int Result first, as in the reply
            // calls, would misread this message.
            Nettention.Proud.Marshaler.Write(__msg, bOpen);
            Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[] { remote };
            return this.RmiSend(__remotes, rmiContext, __msg, RmiName_NotifyWorldUserBossEventOpen, (Nettention.Proud.RmiID) 0x3b1a);
        }

        /// <summary>
        /// Array form of the event-open notification. It can carry the same flag to many hosts in
        /// one RmiSend call.
        /// </summary>
        public bool NotifyWorldUserBossEventOpen(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, bool bOpen)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 0x3b1a;
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, bOpen);
            return this.RmiSend(remotes, rmiContext, __msg, RmiName_NotifyWorldUserBossEventOpen, (Nettention.Proud.RmiID) 0x3b1a);
        }

        /// <summary>
        /// Boss time reply under ID 0x3b1b, using the int-plus-ByteArray layout.
        /// </summary>
        public bool ReplyWorldUserBossTime(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 0x3b1b;
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, Result);
            Nettention.Proud.Marshaler.Write(__msg, Packet);
            Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[] { remote };
            return this.RmiSend(__remotes, rmiContext, __msg, RmiName_ReplyWorldUserBossTime, (Nettention.Proud.RmiID) 0x3b1b);
        }

        public bool ReplyWorldUserBossTime(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 0x3b1b;
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, Result);
            Nettention.Proud.Marshaler.Write(__msg, Packet);
            return this.RmiSend(remotes, rmiContext, __msg, RmiName_ReplyWorldUserBossTime, (Nettention.Proud.RmiID) 0x3b1b);
        }

        /// <summary>
        /// Rank list reply under ID 0x3b1c. Its layout is identical to the time reply, so the ID
        /// alone tells the receiver which one arrived.
        /// </summary>
        public bool ReplyWorldUserBossRankList(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 0x3b1c;
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, Result);
            Nettention.Proud.Marshaler.Write(__msg, Packet);
            Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[] { remote };
            return this.RmiSend(__remotes, rmiContext, __msg, RmiName_ReplyWorldUserBossRankList, (Nettention.Proud.RmiID) 0x3b1c);
        }

        public bool ReplyWorldUserBossRankList(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 0x3b1c;
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, Result);
            Nettention.Proud.Marshaler.Write(__msg, Packet);
            return this.RmiSend(remotes, rmiContext, __msg, RmiName_ReplyWorldUserBossRankList, (Nettention.Proud.RmiID) 0x3b1c);
        }

        /// <summary>
        /// Rank reward reply under ID 0x3b1d, again Result followed by an opaque Packet.
        /// </summary>
        public bool ReplyWorldUserBossGetRankReward(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 0x3b1d;
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, Result);
            Nettention.Proud.Marshaler.Write(__msg, Packet);
            Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[] { remote };
            return this.RmiSend(__remotes, rmiContext, __msg, RmiName_ReplyWorldUserBossGetRankReward, (Nettention.Proud.RmiID) 0x3b1d);
        }

        /// <summary>
        /// Array overload of the rank reward reply.
        /// </summary>
        public bool ReplyWorldUserBossGetRankReward(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 0x3b1d;
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, Result);
            Nettention.Proud.Marshaler.Write(__msg, Packet);
            return this.RmiSend(remotes, rmiContext, __msg, RmiName_ReplyWorldUserBossGetRankReward, (Nettention.Proud.RmiID) 0x3b1d);
        }

        /// <summary>
        /// Mission clear reply under ID 0x3b1e, with the Result-then-Packet layout.
        /// </summary>
        public bool ReplyMissionClear(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 0x3b1e;
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, Result);
            Nettention.Proud.Marshaler.Write(__msg, Packet);
            Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[] { remote };
            return this.RmiSend(__remotes, rmiContext, __msg, RmiName_ReplyMissionClear, (Nettention.Proud.RmiID) 0x3b1e);
        }

        public bool ReplyMissionClear(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 0x3b1e;
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, Result);
            Nettention.Proud.Marshaler.Write(__msg, Packet);
            return this.RmiSend(remotes, rmiContext, __msg, RmiName_ReplyMissionClear, (Nettention.Proud.RmiID) 0x3b1e);
        }

        /// <summary>
        /// Mission expire update under ID 0x3b1f. It carries only Result, so the message body is
        /// the ID plus one int.
        /// </summary>
        public bool ReplyMissionExpireUpdate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 0x3b1f;
            __msg.Write(__rmiID);
            // Result is the sole field. Adding a field here would also require the receiver to
            // read one more value after it.
            Nettention.Proud.Marshaler.Write(__msg, Result);
            Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[] { remote };
            return this.RmiSend(__remotes, rmiContext, __msg, RmiName_ReplyMissionExpireUpdate, (Nettention.Proud.RmiID) 0x3b1f);
        }

        /// <summary>
        /// Array form of the expire update, with the same single-int payload.
        /// </summary>
        public bool ReplyMissionExpireUpdate(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int Result)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 0x3b1f;
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, Result);
            return this.RmiSend(remotes, rmiContext, __msg, RmiName_ReplyMissionExpireUpdate, (Nettention.Proud.RmiID) 0x3b1f);
        }

        /// <summary>
        /// Mission info notification under ID 0x3b20. Like the other Notify calls it has no Result,
        /// so the mission list comes right after the ID.
        /// </summary>
        public bool NotifyMissionInfomation(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Collections.Generic.List<NetMissionData> vecMissions)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 0x3b20;
            __msg.Write(__rmiID);
            // The list goes through Epic.Marshaler. Element order in vecMissions is the order
            // written.
            Epic.Marshaler.Write(__msg, vecMissions);
            Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[] { remote };
            return this.RmiSend(__remotes, rmiContext, __msg, RmiName_NotifyMissionInfomation, (Nettention.Proud.RmiID) 0x3b20);
        }

        /// <summary>
        /// Array overload of the mission notification.
        /// </summary>
        public bool NotifyMissionInfomation(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, System.Collections.Generic.List<NetMissionData> vecMissions)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 0x3b20;
            __msg.Write(__rmiID);
            Epic.Marshaler.Write(__msg, vecMissions);
            return this.RmiSend(remotes, rmiContext, __msg, RmiName_NotifyMissionInfomation, (Nettention.Proud.RmiID) 0x3b20);
        }

        /// <summary>
        /// Post info notification under ID 0x3b21. It carries only a List of NetPostData after the
        /// ID, with no status field.
        /// </summary>
        public bool NotifyPostInfomation(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Collections.Generic.List<NetPostData> vecPost)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 0x3b21;
            __msg.Write(__rmiID);
            Epic.Marshaler.Write(__msg, vecPost);
            Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[] { remote };
            return this.RmiSend(__remotes, rmiContext, __msg, RmiName_NotifyPostInfomation, (Nettention.Proud.RmiID) 0x3b21);
        }

        /// <summary>
        /// Array form of the post notification, passing remotes unchanged to RmiSend.
        /// </summary>
        public bool NotifyPostInfomation(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, System.Collections.Generic.List<NetPostData> vecPost)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 0x3b21;
            __msg.Write(__rmiID);
            Epic.Marshaler.Write(__msg, vecPost);
            return this.RmiSend(remotes, rmiContext, __msg, RmiName_NotifyPostInfomation, (Nettention.Proud.RmiID) 0x3b21);
        }

        /// <summary>
        /// Receive-post reply under ID 0x3b22. It uses the Result-then-ByteArray layout, where the
        /// caller decides what Packet holds.
        /// </summary>
        public bool ReplyReceivePost(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 0x3b22;
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, Result);
            Nettention.Proud.Marshaler.Write(__msg, Packet);
            Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[] { remote };
            return this.RmiSend(__remotes, rmiContext, __msg, RmiName_ReplyReceivePost, (Nettention.Proud.RmiID) 0x3b22);
        }

        /// <summary>
        /// Array overload of the receive-post reply.
        /// </summary>
        public bool ReplyReceivePost(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 0x3b22;
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, Result);
            Nettention.Proud.Marshaler.Write(__msg, Packet);
            return this.RmiSend(remotes, rmiContext, __msg, RmiName_ReplyReceivePost, (Nettention.Proud.RmiID) 0x3b22);
        }

        /// <summary>
        /// Friend list reply under ID 0x3b23. It carries Result and then a List of
        /// NetFriendInfo_Game written by Epic.Marshaler.
        /// </summary>
        public bool ReplyFriendList(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, System.Collections.Generic.List<NetFriendInfo_Game> vecFriendList)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 0x3b23;
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, Result);
            // The friend list is written after Result. The receiver must read the int first and
            // then the list.
            Epic.Marshaler.Write(__msg, vecFriendList);
            Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[] { remote };
            return this.RmiSend(__remotes, rmiContext, __msg, RmiName_ReplyFriendList, (Nettention.Proud.RmiID) 0x3b23);
        }

        /// <summary>
        /// Array form of the friend list reply. As in every array overload here, the message is
        /// built once and all hosts in remotes go to a single RmiSend call.
        /// </summary>
        public bool ReplyFriendList(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int Result, System.Collections.Generic.List<NetFriendInfo_Game> vecFriendList)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 0x3b23;
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, Result);
            Epic.Marshaler.Write(__msg, vecFriendList);
            return this.RmiSend(remotes, rmiContext, __msg, RmiName_ReplyFriendList, (Nettention.Proud.RmiID) 0x3b23);
        }
    }
}
