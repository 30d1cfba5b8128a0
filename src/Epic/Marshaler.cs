/*
 * Converts game records, and lists of them, to and from Nettention.Proud.Message payloads through
 * pairs of static Write and Read overloads, one pair per type. Each Write appends fields in a
 * fixed order, and the matching Read pulls the same fields back in the same order into a freshly
 * created instance, so the message's read position is the state every pair shares. A list is sent
 * as a count prefix, usually one byte but a short for stages and posts, followed by each element
 * through that element type's single-record overload. Many fields are narrowed to byte or short on
 * the wire and widened again on read. The AccountInfo pair also reads from and writes into the
 * global Timer.PTR instance.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Nettention.Proud;


namespace Epic
{
	/// <summary>
	/// Holds only static overloads, and C# overload resolution on the second parameter's type picks
	/// the pair to use. For example, a List&lt;HeroInfo&gt; argument selects the hero-list Write,
	/// which then calls the single-HeroInfo Write once per element.
	/// </summary>
	public class Marshaler : Nettention.Proud.Marshaler
	{	
		/// <summary>
		/// Sends a one-byte count and then one byte per element. The cast keeps only the low 8 bits
		/// of Count, so the list must hold at most 255 entries for Read to take back as many
		/// elements as were written.
		/// </summary>
		public static void Write( Nettention.Proud.Message Msg, List<byte> vecByte)
		{
			byte ListCount = ( byte )vecByte.Count;
			Msg.Write( ListCount );
			
			foreach ( byte Data in vecByte )
			{
				Msg.Write( Data );
			}
		}

		/// <summary>
		/// Always creates a new list, so vecByte is never null on return. A count of zero gives an
		/// empty list and reads nothing more from the message.
		/// </summary>
		public static void Read( Nettention.Proud.Message Msg, out List<byte> vecByte )
		{
			vecByte = new List<byte>();
			
			byte ListCount;
			Msg.Read( out ListCount );
			
			for ( int i = 0; i < ListCount; i++ )
			{
				byte Data;
				Msg.Read( out Data );
				vecByte.Add( Data );
			}
		}


		/// <summary>
		/// Uses the same count-prefix layout as the byte list, but each element goes through the
		/// int overload of Message.Write.
		/// </summary>
		public static void Write( Nettention.Proud.Message Msg, List<int> vecInt)
		{
			byte ListCount = ( byte )vecInt.Count;
			Msg.Write( ListCount );
			
			foreach ( int Data in vecInt )
			{
				Msg.Write( Data );
			}
		}
		
		/// <summary>
		/// Mirrors the int-list Write: it reads a byte count and then that many ints, in order,
		/// into a new list.
		/// </summary>
		public static void Read( Nettention.Proud.Message Msg, out List<int> vecInt )
		{
			vecInt = new List<int>();
			
			byte ListCount;
			Msg.Read( out ListCount );
			
			for ( int i = 0; i < ListCount; i++ )
			{
				int Data;
				Msg.Read( out Data );
				vecInt.Add( Data );
			}
		}


		/// <summary>
		/// Uses the same byte-count layout, and each element is encoded by Message's own string
		/// overload.
		/// </summary>
		public static void Write( Nettention.Proud.Message Msg, List<string> vecStr)
		{
			byte ListCount = ( byte )vecStr.Count;
			Msg.Write( ListCount );
			
			foreach ( string Data in vecStr )
			{
				Msg.Write( Data );
			}
		}
		
		/// <summary>
		/// Reads a byte count and then that many strings. Even when the count is zero, the result
		/// is a non-null empty list.
		/// </summary>
		public static void Read( Nettention.Proud.Message Msg, out List<string> vecStr )
		{
			vecStr = new List<string>();
			
			byte ListCount;
			Msg.Read( out ListCount );
			
			for ( int i = 0; i < ListCount; i++ )
			{
				string Data;
				Msg.Read( out Data );
				vecStr.Add( Data );
			}
		}


		/// <summary>
		/// Fixes the wire order of NetDungeonPlayStatusData. Read below repeats this order exactly,
		/// so adding, removing or moving a field means changing both methods together, or every
		/// later field is read from the wrong bytes.
		/// </summary>
		public static void Write( Nettention.Proud.Message Msg, NetDungeonPlayStatusData Data)
		{
			Msg.Write(Data.m_HeroDamagedTotal);
			Msg.Write(Data.m_HeroDamagedCount);
			Msg.Write(Data.m_Mercenary1DamagedTotal);
			Msg.Write(Data.m_Mercenary1DamagedCount);
			Msg.Write(Data.m_Mercenary2DamagedTotal);
			Msg.Write(Data.m_Mercenary2DamagedCount);
			Msg.Write(Data.m_HeroDamageTotal);
			Msg.Write(Data.m_HeroDamageAttackCount);
			Msg.Write(Data.m_Mercenary1DamageTotal);
			Msg.Write(Data.m_Mercenary1DamageAttackCount);
			Msg.Write(Data.m_Mercenary2DamageTotal);
			Msg.Write(Data.m_Mercenary2DamageAttackCount);
			Msg.Write(Data.m_HeroSkillUseCount);
			Msg.Write(Data.m_Mercenary1HP);
			Msg.Write(Data.m_Mercenary2HP);
			
			// m_TransformerUseCnt travels as one byte, so only counts from 0 to 255 arrive
			// unchanged. Every other field in this record uses the overload for its own type.
			byte byTransformerUseCnt = (byte)Data.m_TransformerUseCnt;
			Msg.Write(byTransformerUseCnt);

			Msg.Write(Data.m_IsMercenary1Deaded);
			Msg.Write(Data.m_IsMercenary2Deaded);
			Msg.Write(Data.m_IsAutoPlayed);
			Msg.Write(Data.m_BattleTime);
		}

		/// <summary>
		/// Reads straight into the fields of a new instance through out arguments. Each field's
		/// type therefore decides how many bytes its Read consumes, and that type must match what
		/// Write sent.
		/// </summary>
		public static void Read( Nettention.Proud.Message Msg, out NetDungeonPlayStatusData Data)
		{
			Data = new NetDungeonPlayStatusData();

			Msg.Read( out Data.m_HeroDamagedTotal );
			Msg.Read( out Data.m_HeroDamagedCount );
			Msg.Read( out Data.m_Mercenary1DamagedTotal );
			Msg.Read( out Data.m_Mercenary1DamagedCount );
			Msg.Read( out Data.m_Mercenary2DamagedTotal );
			Msg.Read( out Data.m_Mercenary2DamagedCount );
			Msg.Read( out Data.m_HeroDamageTotal );
			Msg.Read( out Data.m_HeroDamageAttackCount );
			Msg.Read( out Data.m_Mercenary1DamageTotal );
			Msg.Read( out Data.m_Mercenary1DamageAttackCount );
			Msg.Read( out Data.m_Mercenary2DamageTotal );
			Msg.Read( out Data.m_Mercenary2DamageAttackCount );
			Msg.Read( out Data.m_HeroSkillUseCount );
			Msg.Read( out Data.m_Mercenary1HP );
			Msg.Read( out Data.m_Mercenary2HP );

			// This is the one field read through a local: the single byte is read first and then
			// widened into m_TransformerUseCnt.
			byte byTransformerUseCnt;
			Msg.Read( out byTransformerUseCnt );
			Data.m_TransformerUseCnt = byTransformerUseCnt;

			Msg.Read( out Data.m_IsMercenary1Deaded );
			Msg.Read( out Data.m_IsMercenary2Deaded );
			Msg.Read( out Data.m_IsAutoPlayed );
			Msg.Read( out Data.m_BattleTime );
		}
		
		/// <summary>
		/// Writes a byte count and then each hero through Write(Message, HeroInfo). The limit of
		/// 255 entries applies as it does to the other byte-count lists.
		/// </summary>
		public static void Write( Nettention.Proud.Message Msg, List<HeroInfo> Data)
		{
			byte ListCount = ( byte )Data.Count;
			Msg.Write( ListCount );
			
			foreach ( HeroInfo tempInfo in Data )
			{
				Write( Msg, tempInfo );
			}
		}

		/// <summary>
		/// Each Read(Message, out HeroInfo) call moves the message past one whole hero record, and
		/// elements are appended in wire order.
		/// </summary>
		public static void Read( Nettention.Proud.Message Msg, out List<HeroInfo> Data )
		{
			Data = new List<HeroInfo>();
			byte ListCount;
			Msg.Read( out ListCount );
			
			for ( int i = 0; i < ListCount; i++ )
			{
				HeroInfo tempInfo;
				Read( Msg, out tempInfo );
				Data.Add( tempInfo );
			}
		}
		
		/// <summary>
		/// Writes the four equipment slots first, then the table id, level, experience, attack
		/// skill, five skill ids and two passive ids. No server id is sent.
		/// </summary>
		public static void Write( Nettention.Proud.Message Msg, HeroInfo Data)
		{
			Msg.Write( Data.pEquip.iHelm );
			Msg.Write( Data.pEquip.iArmor );
			Msg.Write( Data.pEquip.iWeaponL );
			Msg.Write( Data.pEquip.iWeaponR );
			Msg.Write( Data.iTableId );
			Msg.Write( Data.iLv );
			Msg.Write( Data.iExp );
			Msg.Write( Data.iAtkSkillId );
			Msg.Write( Data.iSkill1Id );
			Msg.Write( Data.iSkill2Id );
			Msg.Write( Data.iSkill3Id );
			Msg.Write( Data.iSkill4Id );
			Msg.Write( Data.iSkill5Id );
			Msg.Write( Data.iPassive1Id );
			Msg.Write( Data.iPassive2Id );
		}
		
		/// <summary>
		/// Fills a new HeroInfo, starting with the equipment fields in pEquip and then the hero
		/// fields, in the order Write used.
		/// </summary>
		public static void Read( Nettention.Proud.Message Msg, out HeroInfo Data )
		{
			Data = new HeroInfo();
			Msg.Read( out Data.pEquip.iHelm );
			Msg.Read( out Data.pEquip.iArmor );
			Msg.Read( out Data.pEquip.iWeaponL );
			Msg.Read( out Data.pEquip.iWeaponR );

			Msg.Read( out Data.iTableId );
            // The hero record carries no separate server id, so the reader copies the table id it
            // just read into iServerId. Code on the receiving side that looks heroes up by
            // iServerId therefore sees the table id there.
            Data.iServerId = Data.iTableId;

            Msg.Read( out Data.iLv );
			Msg.Read( out Data.iExp );
			Msg.Read( out Data.iAtkSkillId );
			Msg.Read( out Data.iSkill1Id );
			Msg.Read( out Data.iSkill2Id );
			Msg.Read( out Data.iSkill3Id );
			Msg.Read( out Data.iSkill4Id );
			Msg.Read( out Data.iSkill5Id );
			Msg.Read( out Data.iPassive1Id );
			Msg.Read( out Data.iPassive2Id );
		}
		
		/// <summary>
		/// Writes the server id, table id and count at full width, then level, enchant and new-flag
		/// in narrowed form, then the growth id and the six combat stats, of which three are
		/// floats.
		/// </summary>
		public static void Write( Nettention.Proud.Message Msg, ItemInfo Data)
		{
			Msg.Write( Data.iServerId );
			Msg.Write( Data.iTableID );
			Msg.Write( Data.iCount );

			// These casts narrow the values: iLv keeps the short range of -32768 to 32767, while
			// iEnchant and iIsNew keep 0 to 255 each. Higher bits are dropped before the values
			// are sent.
			short tempLv = ( short )Data.iLv; Msg.Write( tempLv );
			byte tempEnchant = ( byte )Data.iEnchant; Msg.Write( tempEnchant );
			byte tempIsNew = ( byte )Data.iIsNew; Msg.Write( tempIsNew );

			Msg.Write( Data.iGrowID );
			Msg.Write( Data.iHP );
			Msg.Write( Data.iAttack_Physical );
			Msg.Write( Data.iAttack_Magic );
			Msg.Write( Data.iDefense_Physical );
			Msg.Write( Data.iDefense_Magic );
			Msg.Write( Data.fDodge );
			Msg.Write( Data.fCritical_Rate );
			Msg.Write( Data.fCritical_Damage );
		}
		
		/// <summary>
		/// Reads fields in Write's order into a new ItemInfo, moving several groups of values
		/// through locals before assigning them.
		/// </summary>
		public static void Read( Nettention.Proud.Message Msg, out ItemInfo Data )
		{
			Data = new ItemInfo();
			Msg.Read( out Data.iServerId );
			Msg.Read( out Data.iTableID );
			Msg.Read( out Data.iCount );

			// The three narrow fields are read into locals of the widths Write used (short, byte,
			// byte) and only then widened into Data. Reading them as int would consume too many
			// bytes and shift every field after them.
			short tempLv; Msg.Read( out tempLv );
			byte tempEnchant; Msg.Read( out tempEnchant );
			byte tempIsNew; Msg.Read( out tempIsNew );

			Data.iLv = tempLv;
			Data.iEnchant = tempEnchant;
			Data.iIsNew = tempIsNew;

			// Only the order of these Msg.Read calls matters to the wire. The assignments to Data
			// that follow could be arranged in any order.
			int tempGrowId; Msg.Read( out tempGrowId );
			int tempHP; Msg.Read( out tempHP );
			int tempAtkPhy; Msg.Read( out tempAtkPhy );
			int tempAtkMagic; Msg.Read( out tempAtkMagic );
			int tempDefPhy; Msg.Read( out tempDefPhy );
			int tempDefMagic; Msg.Read( out tempDefMagic );
			float tempDodge; Msg.Read( out tempDodge );
			float tempCritRate; Msg.Read( out tempCritRate );
			float tempCritDmg; Msg.Read( out tempCritDmg );
			
			Data.iGrowID = tempGrowId;
			Data.iHP = tempHP;
			Data.iAttack_Physical = tempAtkPhy;
			Data.iAttack_Magic = tempAtkMagic;
			Data.iDefense_Physical = tempDefPhy;
			Data.iDefense_Magic = tempDefMagic;
			Data.fDodge = tempDodge;
			Data.fCritical_Rate = tempCritRate;
			Data.fCritical_Damage = tempCritDmg;
		}
		
		/// <summary>
		/// Writes a byte count and then each item's full record.
		/// </summary>
		public static void Write( Nettention.Proud.Message Msg, List< ItemInfo > vecItems )
		{
			byte ListCount = ( byte )vecItems.Count;
			Msg.Write( ListCount );
			
			foreach ( ItemInfo tempInfo in vecItems )
			{
				Write( Msg, tempInfo );
			}
		}
		
		/// <summary>
		/// Reads a byte count and then that many item records, in wire order, into a new list.
		/// </summary>
		public static void Read( Nettention.Proud.Message Msg, out List< ItemInfo > vecItems )
		{
			vecItems = new List< ItemInfo >();
			byte ListCount;
			Msg.Read( out ListCount );
			for( int i = 0; i < ListCount; ++i )
			{
				// The out call always assigns a new ItemInfo, replacing this null.
				ItemInfo tempInfo = null;
				Read( Msg, out tempInfo );
				vecItems.Add( tempInfo );
			}
		}
		
		/// <summary>
		/// Writes eleven fields at their own types, with the account name in third place, and ends
		/// with the squad type as one byte.
		/// </summary>
		public static void Write( Nettention.Proud.Message Msg, PvPRankInfo Data )
		{
			Msg.Write( Data.iRank );
			Msg.Write( Data.iTotalRank );
			Msg.Write( Data.srAccount );
			Msg.Write( Data.iWin );
			Msg.Write( Data.iLose );
			Msg.Write( Data.iHeroTblId );
			Msg.Write( Data.iTransTblId );
			Msg.Write( Data.iMercTblId1 );
			Msg.Write( Data.iMercTblId2 );
			Msg.Write( Data.iTeamScore );
			Msg.Write( Data.iLoseChanged );

			// Sends the enum's underlying value as a byte, so only values from 0 to 255 survive
			// the trip; Read casts the byte back to PvpSquadType.
			byte temp = ( byte )Data.eSquadType; Msg.Write( temp );
		}
		
		/// <summary>
		/// Reads the eleven fields straight into a new PvPRankInfo, then the trailing squad byte.
		/// </summary>
		public static void Read( Nettention.Proud.Message Msg, out PvPRankInfo Data )
		{
			Data = new PvPRankInfo();
			Msg.Read( out Data.iRank );
			Msg.Read( out Data.iTotalRank );
			Msg.Read( out Data.srAccount );
			Msg.Read( out Data.iWin );
			Msg.Read( out Data.iLose );
			Msg.Read( out Data.iHeroTblId );
			Msg.Read( out Data.iTransTblId );
			Msg.Read( out Data.iMercTblId1 );
			Msg.Read( out Data.iMercTblId2 );
			Msg.Read( out Data.iTeamScore );
			Msg.Read( out Data.iLoseChanged );

			byte temp;Msg.Read( out temp );
			// A byte with no matching PvpSquadType member still converts without error, because C#
			// enum casts do not check for defined values.
			Data.eSquadType = (PvpSquadType)temp;
		}
		
		/// <summary>
		/// Writes a byte count and then each rank record.
		/// </summary>
		public static void Write( Nettention.Proud.Message Msg, List<PvPRankInfo> Data )
		{
			byte ListCount = ( byte )Data.Count;
			Msg.Write( ListCount );
			
			foreach ( PvPRankInfo tempInfo in Data )
			{
				Write( Msg, tempInfo );
			}
		}

		/// <summary>
		/// Reads a byte count and then that many rank records, in order, into a new list.
		/// </summary>
		public static void Read( Nettention.Proud.Message Msg, out List< PvPRankInfo > Data )
		{
			Data = new List< PvPRankInfo >();
			
			byte ListCount;
			Msg.Read( out ListCount );
			for( int i = 0; i < ListCount; ++i )
			{
				PvPRankInfo tempInfo = null; 
				Read( Msg, out tempInfo );
				Data.Add( tempInfo );
			}
		}
		
		/// <summary>
		/// Writes level, experience, currencies, stamina, play point, power, representative hero
		/// and greeting from Data, then the two recovery times from Timer.PTR, then the two
		/// inventory limits from Data.
		/// </summary>
		public static void Write( Nettention.Proud.Message Msg, AccountInfo Data )
		{
			// These locals fix the wire widths: level and play point go as int, and the two
			// stamina values go as short. Stamina above 32767 does not survive the short cast.
			short tempShort;
			int tempInt;

			tempInt = ( int )Data.iAccountLv;
			Msg.Write( tempInt );
			
			Msg.Write( Data.iAccountExp );
			Msg.Write( Data.iGold );
			Msg.Write( Data.iCash );
			
			tempShort = ( short )Data.iStamina;
			Msg.Write( tempShort );
			
			tempShort = ( short )Data.iPVPStamina;
			Msg.Write( tempShort );
			
			tempInt = ( int )Data.iPlayPoint;
			Msg.Write( tempInt );
			
			Msg.Write( Data.iPower );
			Msg.Write( Data.iRepHero );
			Msg.Write( Data.sGreetings );

			// The recovery times come from the shared Timer instance rather than from Data, so the
			// encoded account depends on the current Timer state as well as on the record.
			Timer timer = Timer.PTR;
			
			// Mirrors Read: with no Timer the record ends here, without the recovery times and
			// inventory limits.
			if( timer == null )
			{
				Debug.Log( "timer is not existed." );
				return;
			}
			else
			{
				Msg.Write( Timer.PTR._iStaminaRecoveryTime );
				Msg.Write( Timer.PTR._iPvpStaminaRecoveryTime );
			}
			
			Msg.Write( Data.iItemInventoryMax );
			Msg.Write( Data.iMerInventoryMax );
		}

		/// <summary>
		/// Reads the account fields in Write's order. Part of what it reads goes into the shared
		/// Timer instance rather than into Data.
		/// </summary>
		public static void Read( Nettention.Proud.Message Msg, out AccountInfo Data )
		{
			Data = new AccountInfo();
			short tempShort;
			int tempInt;

			// Level and play point are read as int and both stamina values as short, matching the
			// widths Write chose. The locals carry the values into Data.
			Msg.Read( out tempInt );
			Data.iAccountLv = tempInt;
			
			Msg.Read( out Data.iAccountExp );
			Msg.Read( out Data.iGold );
			Msg.Read( out Data.iCash );
			
			Msg.Read( out tempShort );
			Data.iStamina = tempShort;
			
			Msg.Read( out tempShort );
			Data.iPVPStamina = tempShort;
			
			Msg.Read( out tempInt );
			Data.iPlayPoint = tempInt;
			
			Msg.Read( out Data.iPower );
			Msg.Read( out Data.iRepHero );
			Msg.Read( out Data.sGreetings );

			Timer timer = Timer.PTR;
			
			if( timer == null )
			{
				Debug.Log( "timer is not existed." );
				return;
			}
			else
			{
				// The two recovery times are written straight into the shared Timer instance and
				// are not stored on the returned AccountInfo, so decoding an account changes Timer
				// state as a side effect.
				Msg.Read( out Timer.PTR._iStaminaRecoveryTime );
				Msg.Read( out Timer.PTR._iPvpStaminaRecoveryTime );
			}
			
			// These lines run only when a Timer exists. Otherwise the two inventory limits keep
			// whatever values new AccountInfo() gave them.
			Msg.Read( out Data.iItemInventoryMax );
			Msg.Read( out Data.iMerInventoryMax );
		}
		
		/// <summary>
		/// Team Info 배열 파싱
		/// </summary>
		public static void Write( Nettention.Proud.Message Msg, List<TeamInfo> vecData)
		{
			// Writes a byte count and then each team record.
			byte ListCount = ( byte )vecData.Count;
			Msg.Write( ListCount );
			
			foreach ( TeamInfo tempInfo in vecData )
			{
				Write( Msg, tempInfo );
			}
		}
		
		public static void Read( Nettention.Proud.Message Msg, out List< TeamInfo > vecData )
		{
			vecData = new List< TeamInfo >();
			
			byte ListCount;
			Msg.Read( out ListCount );
			// The loop index is a byte. ListCount is at most 255, so the index reaches ListCount
			// and the loop ends without wrapping.
			for( byte i = 0; i < ListCount; ++i )
			{
				TeamInfo tempInfo = null; 
				Read( Msg, out tempInfo );
				vecData.Add( tempInfo );
			}
		}
		
		/// <summary>
		/// Team Info 파싱
		/// </summary>
		public static void Write( Nettention.Proud.Message Msg, TeamInfo Data)
		{
			// Sends the team index as one byte, followed by the hero id and the transformer id.
			byte tempByte = ( byte )Data.iIndex; Msg.Write( tempByte );
			
			Msg.Write( Data.iHero );
			Msg.Write( Data.iTransformer );

			// Exactly two mercenary entries and three team-buff entries are written by index. The
			// lists must hold at least that many, or List indexing throws
			// ArgumentOutOfRangeException, and any further entries are not sent.
			Msg.Write( Data.lsMercenary[0] );
			Msg.Write( Data.lsMercenary[1] );

			Msg.Write( Data.lsTeamBuff[0] );
			Msg.Write( Data.lsTeamBuff[1] );
			Msg.Write( Data.lsTeamBuff[2] );
		}
		
		public static void Read( Nettention.Proud.Message Msg, out TeamInfo Data )
		{
			Data = new TeamInfo();
			// Reads the team index byte first, as Write sent it, and then widens it into iIndex.
			byte tempByte; Msg.Read( out tempByte );
			int tempInt;
			
			Data.iIndex = tempByte;
			Msg.Read( out Data.iHero );
			Msg.Read( out Data.iTransformer );

            // lsMercenary is emptied before the two values are added, so the result holds exactly
            // two mercenaries. Neither list is assigned here, so both calls rely on the TeamInfo
            // constructor having created them.
            Data.lsMercenary.Clear();
			Msg.Read( out tempInt ); Data.lsMercenary.Add(tempInt);
			Msg.Read( out tempInt ); Data.lsMercenary.Add(tempInt);

            // The three buff ids are appended to lsTeamBuff in wire order.
            Msg.Read(out tempInt); Data.lsTeamBuff.Add(tempInt);
            Msg.Read(out tempInt); Data.lsTeamBuff.Add(tempInt);
            Msg.Read(out tempInt); Data.lsTeamBuff.Add(tempInt);
		}
		
		/// <summary>
		/// Mercenary Info 파싱
		/// </summary>
		public static void Write( Nettention.Proud.Message Msg, MercenaryInfo Data)
		{
			// Writes the server and table ids, grade and enchant level as bytes, the base id
			// between them, level as short, then experience, four equipment slots, and the skill
			// ids with their levels.
			Msg.Write( Data.iServerId );
			Msg.Write( Data.iTableId );

			// Casting inside the call picks Message's byte overload. Read consumes exactly one
			// byte at each of these points, so a cast changed here must change the matching read
			// width too.
			Msg.Write( ( byte )Data.iGrade );
			Msg.Write( Data.iBaseId );
			Msg.Write( ( byte )Data.iEnchantLv );

			Msg.Write( ( short )Data.iLv );

			Msg.Write( Data.iExp );
			Msg.Write( Data.pEquip.iHelm );
			Msg.Write( Data.pEquip.iArmor );
			Msg.Write( Data.pEquip.iWeaponL );
			Msg.Write( Data.pEquip.iWeaponR );
			Msg.Write( Data.iSkillAtkId );
			Msg.Write( Data.iSkillUserActive );
			Msg.Write( Data.iSkillUserActiveLv );
			Msg.Write( Data.iSkillAutoActive );
			Msg.Write( Data.iSkillAutoActiveLv );
			Msg.Write( Data.iPassiveSkill1Id );
			Msg.Write( Data.iPassiveSkill2Id );
		}
		
		/// <summary>
		/// Reads the narrow fields through the two locals, in the same positions Write placed them,
		/// and every other field directly.
		/// </summary>
		public static void Read( Nettention.Proud.Message Msg, out MercenaryInfo Data )
		{
			Data = new MercenaryInfo();
			short tempShort;
			byte tempByte;
			
			Msg.Read( out Data.iServerId );
			Msg.Read( out Data.iTableId );

			Msg.Read( out tempByte );		Data.iGrade = tempByte;
			Msg.Read( out Data.iBaseId );
			Msg.Read( out tempByte ); 		Data.iEnchantLv = tempByte;

			// The level arrives as a short and is widened into iLv.
			Msg.Read( out tempShort );		Data.iLv = tempShort;

			Msg.Read( out Data.iExp );
			
			// The four equipment reads follow experience, matching where Write placed them for a
			// mercenary. In a hero record they come first.
			Msg.Read( out Data.pEquip.iHelm );
			
			Msg.Read( out Data.pEquip.iArmor );
			
			Msg.Read( out Data.pEquip.iWeaponL );
			
			Msg.Read( out Data.pEquip.iWeaponR );
			
			Msg.Read( out Data.iSkillAtkId );
			
			Msg.Read( out Data.iSkillUserActive );
			
			Msg.Read( out Data.iSkillUserActiveLv );
			
			Msg.Read( out Data.iSkillAutoActive );
			
			Msg.Read( out Data.iSkillAutoActiveLv );
			
			Msg.Read( out Data.iPassiveSkill1Id );
			
			Msg.Read( out Data.iPassiveSkill2Id );

		}
		
		/// <summary>
		/// Mercenary Info 배열 파싱
		/// </summary>
		public static void Write( Nettention.Proud.Message Msg, List<MercenaryInfo> vecData)
		{
			// Writes a byte count and then each mercenary record.
			byte ListCount = ( byte )vecData.Count;
			Msg.Write( ListCount );
			
			foreach ( MercenaryInfo tempInfo in vecData )
			{
				Write( Msg, tempInfo );
			}
		}
		
		/// <summary>
		/// Reads a byte count and then that many mercenary records, in order, into a new list.
		/// </summary>
		public static void Read( Nettention.Proud.Message Msg, out List< MercenaryInfo > vecData )
		{
			vecData = new List< MercenaryInfo >();
			
			byte ListCount;
			Msg.Read( out ListCount );
			for( int i = 0; i < ListCount; ++i )
			{
				MercenaryInfo tempInfo = null; 
				Read( Msg, out tempInfo );
				vecData.Add( tempInfo );
			}
		}
		
		/// <summary>
		/// Transformer Info 파싱
		/// </summary>
		public static void Write( Nettention.Proud.Message Msg, TransformerInfo Data)
		{
			// A transformer record is the server id and table id at full width, followed by grade
			// and enchant level as one byte each.
			Msg.Write( Data.iServerId );
			Msg.Write( Data.iTableId );
			
			Msg.Write( ( byte )Data.iGrade );
			Msg.Write( ( byte )Data.iEnchantLv );
		}
		
		/// <summary>
		/// Reads the two ids directly and the two byte fields through one reused local.
		/// </summary>
		public static void Read( Nettention.Proud.Message Msg, out TransformerInfo Data )
		{
			Data = new TransformerInfo();
			byte tempByte;
			
			Msg.Read( out Data.iServerId );
			Msg.Read( out Data.iTableId );
			
			Msg.Read( out tempByte );		Data.iGrade = tempByte;
			Msg.Read( out tempByte );		Data.iEnchantLv = tempByte;
		}
		
		/// <summary>
		/// Transformer Info 배열 파싱
		/// </summary>
		public static void Write( Nettention.Proud.Message Msg, List<TransformerInfo> vecData)
		{
			// Writes a byte count and then each transformer record.
			byte ListCount = ( byte )vecData.Count;
			Msg.Write( ListCount );
			
			foreach ( TransformerInfo tempInfo in vecData )
			{
				Write( Msg, tempInfo );
			}
		}
		
		/// <summary>
		/// Reads a byte count and then that many transformer records, in order, into a new list.
		/// </summary>
		public static void Read( Nettention.Proud.Message Msg, out List< TransformerInfo > vecData )
		{
			vecData = new List< TransformerInfo >();
			
			byte ListCount;
			Msg.Read( out ListCount );
			for( int i = 0; i < ListCount; ++i )
			{
				TransformerInfo tempInfo = null; 
				Read( Msg, out tempInfo );
				vecData.Add( tempInfo );
			}
		}
		
		/// <summary>
		/// WorldUserBossInfo 파싱
		/// </summary>
		public static void Write( Nettention.Proud.Message Msg, WorldUserBossInfo Data)
		{
			// Writes boss table id, current and maximum HP, the active flag as one byte, and the
			// remaining time.
			Msg.Write( Data.iBossTableID );
			Msg.Write( Data.iCurHP );
			Msg.Write( Data.iMaxHP );
			Msg.Write( ( byte )Data.iIsActive );
			Msg.Write( Data.iRemainTime );
		}
		
		public static void Read( Nettention.Proud.Message Msg, out WorldUserBossInfo Data )
		{
			Data = new WorldUserBossInfo();

			byte Active; 

			Msg.Read( out Data.iBossTableID);
			Msg.Read( out Data.iCurHP);
			Msg.Read( out Data.iMaxHP);
			// The active flag is the fourth field on the wire. It is read into a local here and
			// only assigned after iRemainTime has been read.
			Msg.Read( out Active);
			Msg.Read( out Data.iRemainTime);

			Data.iIsActive = Active;
		}
		
		/// <summary>
		/// WorldUserBossLog 파싱
		/// </summary>
		public static void Write( Nettention.Proud.Message Msg, WorldUserBossLog Data)
		{
			// Writes boss table id, damage, the killed flag as one byte, battle date and battle
			// time.
			Msg.Write( Data.iBossTableID );
			Msg.Write( Data.iDamage );
			Msg.Write( ( byte )Data.iIsKilled );
			Msg.Write( Data.iBattleDate );
			Msg.Write( Data.iBattleTime );
		}
		
		public static void Read( Nettention.Proud.Message Msg, out WorldUserBossLog Data )
		{
			Data = new WorldUserBossLog();
			
			byte IsKilled;		

			Msg.Read(out Data.iBossTableID);
			Msg.Read( out Data.iDamage);
			// The killed flag goes into a byte local in third position and is copied into
			// iIsKilled once the record is fully read.
			Msg.Read( out IsKilled);
			Msg.Read(out Data.iBattleDate);
			Msg.Read(out Data.iBattleTime);	

			Data.iIsKilled = IsKilled;
		}
		
		/// <summary>
		/// WorldUserBossLog 배열 파싱
		/// </summary>
		public static void Write( Nettention.Proud.Message Msg, List<WorldUserBossLog> vecData)
		{
			// Writes a byte count and then each boss log record.
			byte ListCount = ( byte )vecData.Count;
			Msg.Write( ListCount );
			
			foreach ( WorldUserBossLog tempInfo in vecData )
			{
				Write( Msg, tempInfo );
			}
		}
		
		/// <summary>
		/// Reads a byte count and then that many boss log records, in order, into a new list.
		/// </summary>
		public static void Read( Nettention.Proud.Message Msg, out List< WorldUserBossLog > vecData )
		{
			vecData = new List< WorldUserBossLog >();
			
			byte ListCount;
			Msg.Read( out ListCount );
			for( int i = 0; i < ListCount; ++i )
			{
				WorldUserBossLog tempInfo = null; 
				Read( Msg, out tempInfo );
				vecData.Add( tempInfo );
			}
		}
		
		/// <summary>
		/// Skill Info 배열 파싱
		/// </summary>
		public static void Write( Nettention.Proud.Message Msg, List<NetSkillData> vecData)
		{
			// Writes a byte count and then each skill record.
			byte ListCount = ( byte )vecData.Count;
			Msg.Write( ListCount );
			
			foreach ( NetSkillData tempInfo in vecData )
			{
				Write( Msg, tempInfo );
			}
		}
		
		/// <summary>
		/// Reads a byte count and then that many skill records, in order, into a new list.
		/// </summary>
		public static void Read( Nettention.Proud.Message Msg, out List< NetSkillData > vecData )
		{
			vecData = new List< NetSkillData >();
			
			byte ListCount;
			Msg.Read( out ListCount );
			for( int i = 0; i < ListCount; ++i )
			{
				NetSkillData tempInfo = null; 
				Read( Msg, out tempInfo );
				vecData.Add( tempInfo );
			}
		}
		
		/// <summary>
		/// Skill Info 파싱
		/// </summary>
		public static void Write( Nettention.Proud.Message Msg, NetSkillData Data)
		{
			// A skill record is the server id, table id and level, with the level narrowed to one
			// byte, so levels above 255 do not survive.
			Msg.Write( Data.iServerID );
			Msg.Write( Data.iTableID );
			Msg.Write( ( byte )Data.iLevel );
		}
		
		/// <summary>
		/// Reads the two ids directly, then the level byte, which is widened into iLevel.
		/// </summary>
		public static void Read( Nettention.Proud.Message Msg, out NetSkillData Data )
		{
			Data = new NetSkillData();

			Msg.Read( out Data.iServerID);
			Msg.Read( out Data.iTableID);

			byte by;
			Msg.Read( out by);
			
			Data.iLevel = by;
		}
		
		/// <summary>
		/// NetDailyInfoData 데이터 형식체크
		/// </summary>
		public static void Write( Nettention.Proud.Message Msg, NetDailyInfoData Data)
		{
			// Writes forty daily counters, each at its own field type, in this fixed order. Read
			// lists the same forty fields in the same order, so the two must change together.
			Msg.Write( Data.bySpecialLowEnterClearCnt );
			Msg.Write( Data.bySpecialHighEnterClearCnt );
			Msg.Write( Data.byDailyEnterClearCnt );
			Msg.Write( Data.byInfinityCnt );
			Msg.Write( Data.byWorldUserBoss );
			Msg.Write( Data.byVIPDrawHeroItemCnt );
			Msg.Write( Data.byVIPDrawMercItemCnt );
			Msg.Write( Data.byVIPDrawMercenaryCnt );
			Msg.Write( Data.bySpecialTheme1HighCnt );
			Msg.Write( Data.bySpecialTheme1LowCnt );
			Msg.Write( Data.bySpecialTheme2HighCnt );
			Msg.Write( Data.bySpecialTheme2LowCnt );
			Msg.Write( Data.bySpecialTheme3HighCnt );
			Msg.Write( Data.bySpecialTheme3LowCnt );
			Msg.Write( Data.bySpecialTheme4HighCnt );
			Msg.Write( Data.bySpecialTheme4LowCnt );
			Msg.Write( Data.bySpecialTheme5HighCnt );
			Msg.Write( Data.bySpecialTheme5LowCnt );
			Msg.Write( Data.bySpecialTheme6HighCnt );
			Msg.Write( Data.bySpecialTheme6LowCnt );
			Msg.Write( Data.bySpecialTheme7HighCnt );
			Msg.Write( Data.bySpecialTheme7LowCnt );
			Msg.Write( Data.bySpecialTheme8HighCnt );
			Msg.Write( Data.bySpecialTheme8LowCnt );
			Msg.Write( Data.bySpecialTheme9HighCnt );
			Msg.Write( Data.bySpecialTheme9LowCnt );
			Msg.Write( Data.bySpecialTheme10HighCnt );
			Msg.Write( Data.bySpecialTheme10LowCnt );
			Msg.Write( Data.bySpecialTheme11HighCnt );
			Msg.Write( Data.bySpecialTheme11LowCnt );
			Msg.Write( Data.bySpecialTheme12HighCnt );
			Msg.Write( Data.bySpecialTheme12LowCnt );
			Msg.Write( Data.bySpecialTheme13HighCnt );
			Msg.Write( Data.bySpecialTheme13LowCnt );
			Msg.Write( Data.bySpecialTheme14HighCnt );
			Msg.Write( Data.bySpecialTheme14LowCnt );
			Msg.Write( Data.bySpecialTheme15HighCnt );
			Msg.Write( Data.bySpecialTheme15LowCnt );
			Msg.Write( Data.byTodayDailyDungeonType );
			Msg.Write( Data.byTodayDailyDungeonCnt );
		}
		
		public static void Read( Nettention.Proud.Message Msg, out NetDailyInfoData Data )
		{
			// Reads the forty counters directly into a new NetDailyInfoData in Write's order.
			Data = new NetDailyInfoData();
			Msg.Read( out Data.bySpecialLowEnterClearCnt);
			Msg.Read( out Data.bySpecialHighEnterClearCnt);
			Msg.Read( out Data.byDailyEnterClearCnt);
			Msg.Read( out Data.byInfinityCnt);
            Msg.Read( out Data.byWorldUserBoss);
            Msg.Read( out Data.byVIPDrawHeroItemCnt);
            Msg.Read( out Data.byVIPDrawMercItemCnt);
            Msg.Read( out Data.byVIPDrawMercenaryCnt);
			Msg.Read( out Data.bySpecialTheme1HighCnt);
			Msg.Read( out Data.bySpecialTheme1LowCnt);
			Msg.Read( out Data.bySpecialTheme2HighCnt);
			Msg.Read( out Data.bySpecialTheme2LowCnt);
			Msg.Read( out Data.bySpecialTheme3HighCnt);
			Msg.Read( out Data.bySpecialTheme3LowCnt);
			Msg.Read( out Data.bySpecialTheme4HighCnt);
			Msg.Read( out Data.bySpecialTheme4LowCnt);
			Msg.Read( out Data.bySpecialTheme5HighCnt);
			Msg.Read( out Data.bySpecialTheme5LowCnt);
			Msg.Read( out Data.bySpecialTheme6HighCnt);
			Msg.Read( out Data.bySpecialTheme6LowCnt);
			Msg.Read( out Data.bySpecialTheme7HighCnt);
			Msg.Read( out Data.bySpecialTheme7LowCnt);
			Msg.Read( out Data.bySpecialTheme8HighCnt);
			Msg.Read( out Data.bySpecialTheme8LowCnt);
			Msg.Read( out Data.bySpecialTheme9HighCnt);
			Msg.Read( out Data.bySpecialTheme9LowCnt);
			Msg.Read( out Data.bySpecialTheme10HighCnt);
			Msg.Read( out Data.bySpecialTheme10LowCnt);
			Msg.Read( out Data.bySpecialTheme11HighCnt);
			Msg.Read( out Data.bySpecialTheme11LowCnt);
			Msg.Read( out Data.bySpecialTheme12HighCnt);
			Msg.Read( out Data.bySpecialTheme12LowCnt);
			Msg.Read( out Data.bySpecialTheme13HighCnt);
			Msg.Read( out Data.bySpecialTheme13LowCnt);
			Msg.Read( out Data.bySpecialTheme14HighCnt);
			Msg.Read( out Data.bySpecialTheme14LowCnt);
			Msg.Read( out Data.bySpecialTheme15HighCnt);
			Msg.Read( out Data.bySpecialTheme15LowCnt);
			Msg.Read( out Data.byTodayDailyDungeonType);
			Msg.Read( out Data.byTodayDailyDungeonCnt);
		}
		
		/// <summary>
		/// NetMissionData 배열 형식체크
		/// </summary>
		public static void Write( Nettention.Proud.Message Msg, List<NetMissionData> vecData)
		{
			// Writes a byte count and then each mission record.
			byte ListCount = ( byte )vecData.Count;
			Msg.Write( ListCount );
			
			foreach ( NetMissionData tempInfo in vecData )
			{
				Write( Msg, tempInfo );
			}
		}
		
		/// <summary>
		/// Reads a byte count and then that many mission records, in order, into a new list.
		/// </summary>
		public static void Read( Nettention.Proud.Message Msg, out List< NetMissionData > vecData )
		{
			vecData = new List< NetMissionData >();
			
			byte ListCount;
			Msg.Read( out ListCount );
			for( int i = 0; i < ListCount; ++i )
			{
				NetMissionData tempInfo = null; 
				Read( Msg, out tempInfo );
				vecData.Add( tempInfo );
			}
		}
		
		/// <summary>
		/// NetMissionData 데이터 형식체크
		/// </summary>
		public static void Write( Nettention.Proud.Message Msg, NetMissionData Data)
		{
			// Writes twenty mission fields at their own types, from the remaining timeout to the
			// target count.
			Msg.Write( Data.iRemainTimeOut );
			Msg.Write( Data.iTableID );
			Msg.Write( Data.byCurHeroLevel );
			Msg.Write( Data.byCurTransLevel );
			Msg.Write( Data.byCurMercLevel );
			Msg.Write( Data.byCurAccountLevel );
			Msg.Write( Data.iCurMonsterKillCnt );
			Msg.Write( Data.byCurStageClearCount );
			Msg.Write( Data.byCurMercenaryEnchantCnt );
			Msg.Write( Data.byCurTransformerEnchantCnt );
			Msg.Write( Data.byCurItemEnchantCnt );
			Msg.Write( Data.byCurPVPCount );
			Msg.Write( Data.byCurPVPWinCount );
			Msg.Write( Data.byCurTransUseCount );
			Msg.Write( Data.byCurHeroLevelUpCnt );
			Msg.Write( Data.byCurTransformerLevelUpCnt );
			Msg.Write( Data.byCurMercenaryLevelUpCnt );
			Msg.Write( Data.iCurItemOwnCount );
			Msg.Write( Data.byCleared );
			Msg.Write( Data.iTargetCount );
		}
		
		public static void Read( Nettention.Proud.Message Msg, out NetMissionData Data )
		{
			// Reads the twenty mission fields directly into a new record in Write's order.
			Data = new NetMissionData();
			
			Msg.Read( out Data.iRemainTimeOut );
			Msg.Read( out Data.iTableID );
			Msg.Read( out Data.byCurHeroLevel );
			Msg.Read( out Data.byCurTransLevel );
			Msg.Read( out Data.byCurMercLevel );
			Msg.Read( out Data.byCurAccountLevel );
			Msg.Read( out Data.iCurMonsterKillCnt );
			Msg.Read( out Data.byCurStageClearCount );
			Msg.Read( out Data.byCurMercenaryEnchantCnt );
			Msg.Read( out Data.byCurTransformerEnchantCnt );
			Msg.Read( out Data.byCurItemEnchantCnt );
			Msg.Read( out Data.byCurPVPCount );
			Msg.Read( out Data.byCurPVPWinCount );
			Msg.Read( out Data.byCurTransUseCount );
			Msg.Read( out Data.byCurHeroLevelUpCnt );
			Msg.Read( out Data.byCurTransformerLevelUpCnt );
			Msg.Read( out Data.byCurMercenaryLevelUpCnt );
			Msg.Read( out Data.iCurItemOwnCount );
			Msg.Read( out Data.byCleared );
			Msg.Read( out Data.iTargetCount );
		}
		
		/// <summary>
		/// NetShopInfo데이터 형식체크
		/// </summary>
		public static void Write( Nettention.Proud.Message Msg, NetShopInfo Data)
		{
			// The six shop slots are grouped by field: all six table ids, then all six contents
			// ids, then all six bought flags. Slot n's values are therefore spread across three
			// positions, not kept together.
			Msg.Write( Data._iShopTblID1 );
			Msg.Write( Data._iShopTblID2 );
			Msg.Write( Data._iShopTblID3 );
			Msg.Write( Data._iShopTblID4 );
			Msg.Write( Data._iShopTblID5 );
			Msg.Write( Data._iShopTblID6 );
			Msg.Write( Data._ContentsID1 );
			Msg.Write( Data._ContentsID2 );
			Msg.Write( Data._ContentsID3 );
			Msg.Write( Data._ContentsID4 );
			Msg.Write( Data._ContentsID5 );
			Msg.Write( Data._ContentsID6 );
			Msg.Write( Data._byIsBought1 );
			Msg.Write( Data._byIsBought2 );
			Msg.Write( Data._byIsBought3 );
			Msg.Write( Data._byIsBought4 );
			Msg.Write( Data._byIsBought5 );
			Msg.Write( Data._byIsBought6 );
		}
		
		public static void Read( Nettention.Proud.Message Msg, out NetShopInfo Data )
		{
			// Reads the three groups of six in the same order Write sent them.
			Data = new NetShopInfo();

			Msg.Read( out Data._iShopTblID1);
			Msg.Read( out Data._iShopTblID2);
			Msg.Read( out Data._iShopTblID3);
			Msg.Read( out Data._iShopTblID4);
			Msg.Read( out Data._iShopTblID5);
			Msg.Read( out Data._iShopTblID6);
			Msg.Read( out Data._ContentsID1);
			Msg.Read( out Data._ContentsID2);
			Msg.Read( out Data._ContentsID3);
			Msg.Read( out Data._ContentsID4);
			Msg.Read( out Data._ContentsID5);
			Msg.Read( out Data._ContentsID6);
			Msg.Read( out Data._byIsBought1);
			Msg.Read( out Data._byIsBought2);
			Msg.Read( out Data._byIsBought3);
			Msg.Read( out Data._byIsBought4);
			Msg.Read( out Data._byIsBought5);
			Msg.Read( out Data._byIsBought6);
		}
		
		/// <summary>
		/// 스테이지 정보 배열 데이터 형식체크
		/// </summary>
		public static void Write( Nettention.Proud.Message Msg, List<StageInfo> vecData)
		{
			// The stage list uses a short count, unlike the byte counts elsewhere. It can carry up
			// to 32767 entries, and the reader must read a short to stay in step.
			short ListCount = ( short )vecData.Count;
			Msg.Write( ListCount );
			
			foreach ( StageInfo tempInfo in vecData )
			{
				Write( Msg, tempInfo );
			}
		}
		
		public static void Read( Nettention.Proud.Message Msg, out List< StageInfo > vecData )
		{
			vecData = new List< StageInfo >();
			
			short ListCount;
			Msg.Read( out ListCount );
			// A negative count read from the message makes this loop run zero times.
			for( short i = 0; i < ListCount; ++i )
			{
				StageInfo tempInfo = null; 
				Read( Msg, out tempInfo );
				vecData.Add( tempInfo );
			}

			// The stages are sorted by iStageID in ascending order after reading, so callers get
			// stage order rather than wire order. List.Sort is not stable, so stages with equal
			// ids may come out in either order.
			vecData.Sort( SortByStageInfo );
		}

		/// <summary>
		/// Serves as the Comparison for the sort. For example, ids 12 and 7 give 12.CompareTo(7) =
		/// 1, which places stage 7 first.
		/// </summary>
		private static int SortByStageInfo( StageInfo dataA, StageInfo dataB )
		{
			int lhs = dataA.iStageID;
			int rhs = dataB.iStageID;
			return lhs.CompareTo(rhs);
		}
		
		/// <summary>
		/// 스테이지 정보 데이터 형식체크
		/// </summary>
		public static void Write( Nettention.Proud.Message Msg, StageInfo Data)
		{
			// Writes stage id, theme, three mission-condition values, the DPS value and the clear
			// time, each at its field's own type.
			Msg.Write( Data.iStageID );
			Msg.Write( Data.iTheme );
			Msg.Write( Data.bMissionCondition1 );
			Msg.Write( Data.bMissionCondition2 );
			Msg.Write( Data.bMissionCondition3 );
			Msg.Write( Data.fMyDps );
			Msg.Write( Data.iClearTime );
		}
		
		public static void Read( Nettention.Proud.Message Msg, out StageInfo Data )
		{
			// Reads the seven stage fields directly into a new StageInfo in Write's order.
			Data = new StageInfo();
			
			Msg.Read( out Data.iStageID );
			Msg.Read( out Data.iTheme );
			Msg.Read( out Data.bMissionCondition1 );
			Msg.Read( out Data.bMissionCondition2 );
			Msg.Read( out Data.bMissionCondition3 );
			Msg.Read( out Data.fMyDps );
			Msg.Read( out Data.iClearTime );
		}
		
		/// <summary>
		/// Theme Info 데이터 형식체크
		/// </summary>
		public static void Write( Nettention.Proud.Message Msg, ThemeInfo Data)
		{
			// Writes the theme id and then five StageUseState values, each sent as its underlying
			// value narrowed to one byte.
			Msg.Write( Data.iThemeId );

			Msg.Write( ( byte )Data.eStageTreasure1 );
			Msg.Write( ( byte )Data.eStageTreasure2 );
			Msg.Write( ( byte )Data.eStarTreasure1 );
			Msg.Write( ( byte )Data.eStarTreasure2 );
			Msg.Write( ( byte )Data.eStarTreasure3 );
		}
		
		public static void Read( Nettention.Proud.Message Msg, out ThemeInfo Data )
		{
			Data = new ThemeInfo();
			
			Msg.Read( out Data.iThemeId );

			byte temp;
            // Each byte is cast back to StageUseState with no check that it names a defined
            // member.
            Msg.Read(out temp); Data.eStageTreasure1 = (StageUseState)temp;
            Msg.Read(out temp); Data.eStageTreasure2 = (StageUseState)temp;
            Msg.Read(out temp); Data.eStarTreasure1 = (StageUseState)temp;
            Msg.Read(out temp); Data.eStarTreasure2 = (StageUseState)temp;
            Msg.Read(out temp); Data.eStarTreasure3 = (StageUseState)temp;
		}
		
		/// <summary>
		/// VIP 정보 데이터 형식체크
		/// </summary>
		public static void Write( Nettention.Proud.Message Msg, NetVIPData Data)
		{
			// Writes VIP level and experience, then the list of bought gifts inline as a byte
			// count followed by one int per entry.
			Msg.Write( Data._byVIPLv );
			Msg.Write( Data._Exp );

			byte bylistCount = ( byte )Data._lsGiftBought.Count;
			Msg.Write( bylistCount );

			foreach ( int tempint in Data._lsGiftBought )
			{
				Msg.Write( tempint );
			}
		}

		public static void Read(Nettention.Proud.Message Msg, out NetVIPData Data)
		{
			Data = new NetVIPData();
			Msg.Read(out Data._byVIPLv);
			Msg.Read(out Data._Exp);

			byte bylistCount;
			Msg.Read(out bylistCount);

			// The gift list is always replaced by a new list, so a count of zero leaves it empty
			// rather than null.
			Data._lsGiftBought = new List<int>();

			for (int i = 0; i < bylistCount; ++i)
			{
				int tempint;
				Msg.Read(out tempint);
				Data._lsGiftBought.Add(tempint);
			}
		}
		
		/// <summary>
		/// Post 정보 배열 데이터 형식체크
		/// </summary>
		public static void Write( Nettention.Proud.Message Msg, List<NetPostData> vecPost)
		{
			// Like the stage list, the post list uses a short count, allowing up to 32767 posts.
			// Read must read a short here.
			short ListCount = ( short )vecPost.Count;
			Msg.Write( ListCount );
			
			foreach ( NetPostData tempInfo in vecPost )
			{
				Write( Msg, tempInfo );
			}
		}
		
		public static void Read( Nettention.Proud.Message Msg, out List< NetPostData > vecPost )
		{
			vecPost = new List< NetPostData >();
			
			short ListCount;
			Msg.Read( out ListCount );
			// The int index is compared against the short count. A negative count means no posts
			// are read.
			for( int i = 0; i < ListCount; ++i )
			{
				NetPostData tempInfo = null; 
				Read( Msg, out tempInfo );
				vecPost.Add( tempInfo );
			}
		}
		
		/// <summary>
		/// PostData 데이터 형식체크
		/// </summary>
		public static void Write( Nettention.Proud.Message Msg, NetPostData Data)
		{
			// Writes the server id, receive time and expire time as year, month, day and hour
			// parts, then the sender, the template id as one byte, the message text and the
			// contents type, id and amount.
			Msg.Write( Data._ServerID );
			Msg.Write( Data._ReceiveYear );
			Msg.Write( Data._ReceiveMonth );
			Msg.Write( Data._ReceiveDay );
			Msg.Write( Data._ReceiveHour );
			Msg.Write( Data._ExpireYear );
			Msg.Write( Data._ExpireMonth );
			Msg.Write( Data._ExpireDay );
			Msg.Write( Data._ExpireHour );
			Msg.Write( Data._Sender );

			Msg.Write( ( byte )Data._PostTempleteID );
			
			Msg.Write( Data._StrMessage );
			Msg.Write( Data._ContentsType );
			Msg.Write( Data._ContentsID );
			Msg.Write( Data._Amount );
		}
		
		public static void Read( Nettention.Proud.Message Msg, out NetPostData Data )
		{
			Data = new NetPostData();
			
			Msg.Read( out Data._ServerID );
			Msg.Read( out Data._ReceiveYear );
			Msg.Read( out Data._ReceiveMonth );
			Msg.Read( out Data._ReceiveDay );
			Msg.Read( out Data._ReceiveHour );
			Msg.Read( out Data._ExpireYear );
			Msg.Read( out Data._ExpireMonth );
			Msg.Read( out Data._ExpireDay );
			Msg.Read( out Data._ExpireHour );
			Msg.Read( out Data._Sender );

			// The template id comes back through a byte local and is widened into _PostTempleteID
			// before the message text is read.
			byte postTempleteID;
			Msg.Read( out postTempleteID );
			Data._PostTempleteID = postTempleteID;
			
			Msg.Read( out Data._StrMessage );
			Msg.Read( out Data._ContentsType );
			Msg.Read( out Data._ContentsID );
			Msg.Read( out Data._Amount );
		}

		/// <summary>
		///  NetFriendInfo_Game 정보 데이터 형식체크
		/// </summary>
		public static void Write(Nettention.Proud.Message Msg, NetFriendInfo_Game Data)
		{
			// A friend record is just the server id and the remaining social-send value.
			Msg.Write( Data._ServerID );
			Msg.Write( Data._SocialSendRemain );
		}

		public static void Read(Nettention.Proud.Message Msg, out NetFriendInfo_Game Data)
		{
			// Reads the same two fields into a new record.
			Data = new NetFriendInfo_Game();

			Msg.Read(out Data._ServerID);
			Msg.Read(out Data._SocialSendRemain);
		}

		/// <summary>
		/// NetFriendInfo_Game 배열 정보 데이터 형식체크
		/// </summary>
		public static void Write(Nettention.Proud.Message Msg, List<NetFriendInfo_Game> vecData)
		{
			// Writes a byte count and then each friend record.
			byte ListCount = ( byte )vecData.Count;
			Msg.Write( ListCount );
			
			foreach ( NetFriendInfo_Game tempInfo in vecData )
			{
				Write( Msg, tempInfo );
			}
		}

		public static void Read(Nettention.Proud.Message Msg, out List< NetFriendInfo_Game > vecData)
		{
			// Reads a byte count and then that many friend records, in order, into a new list.
			vecData = new List<NetFriendInfo_Game>();

			byte ListCount;
			Msg.Read(out ListCount);
			for (int i = 0; i < ListCount; ++i)
			{
				NetFriendInfo_Game tempInfo = null;
				Read(Msg, out tempInfo);
				vecData.Add(tempInfo);
			}
		}

		/// <summary>
		/// NetFriendRequestInfo 정보 데이터 형식체크
		/// </summary>
		public static void Write(Nettention.Proud.Message Msg, NetFriendRequestInfo Data)
		{
			// Writes the request index, nickname, greeting, attack value, representative hero,
			// account level and the request time as year, month, day, hour and minute.
			Msg.Write( Data._Index );
			Msg.Write( Data._FriendNick );
			Msg.Write( Data._Greetings );
			Msg.Write( Data._Atk );
			Msg.Write( Data._RepHeroTableID );
			Msg.Write( Data._AccountLevel );
			Msg.Write( Data._Year );
			Msg.Write( Data._Month );
			Msg.Write( Data._Day );
			Msg.Write( Data._Hour );
			Msg.Write( Data._Minute );
		}

		public static void Read(Nettention.Proud.Message Msg, out NetFriendRequestInfo Data)
		{
			// Reads the eleven request fields directly in Write's order.
			Data = new NetFriendRequestInfo();

			Msg.Read(out Data._Index);
			Msg.Read(out Data._FriendNick);
			Msg.Read(out Data._Greetings);
			Msg.Read(out Data._Atk);
			Msg.Read(out Data._RepHeroTableID);
			Msg.Read(out Data._AccountLevel);
			Msg.Read(out Data._Year);
			Msg.Read(out Data._Month);
			Msg.Read(out Data._Day);
			Msg.Read(out Data._Hour);
			Msg.Read(out Data._Minute);
		}

		/// <summary>
		/// NetFriendRequestInfo 배열 정보 데이터 형식체크
		/// </summary>
		public static void Write(Nettention.Proud.Message Msg, List<NetFriendRequestInfo> vecData)
		{
			// Writes a byte count and then each friend request.
			byte ListCount = ( byte )vecData.Count;
			Msg.Write( ListCount );
			
			foreach ( NetFriendRequestInfo tempInfo in vecData )
			{
				Write( Msg, tempInfo );
			}
		}

		public static void Read(Nettention.Proud.Message Msg, out List< NetFriendRequestInfo > vecData)
		{
			// Reads a byte count and then that many friend requests, in order, into a new list.
			vecData = new List< NetFriendRequestInfo >();

			byte ListCount;
			Msg.Read(out ListCount);
			for (int i = 0; i < ListCount; ++i)
			{
				NetFriendRequestInfo tempInfo = null;
				Read(Msg, out tempInfo);
				vecData.Add(tempInfo);
			}
		}

		/// <summary>
		/// NetFarmRecordInfo 정보
		/// </summary>
		public static void Write(Nettention.Proud.Message Msg, NetFarmRecordInfo Data)
		{
			// Writes farm level and experience, the five mercenary server ids in front, middle and
			// back slots, then the map, the counters, the acting flag, the ruby gain and two
			// remaining times.
			Msg.Write( Data._Level );
			Msg.Write( Data._Exp );
			Msg.Write( Data._MercServerIDFront1 );
			Msg.Write( Data._MercServerIDFront2 );
			Msg.Write( Data._MercServerIDMiddle1 );
			Msg.Write( Data._MercServerIDMiddle2 );
			Msg.Write( Data._MercServerIDBack );
			Msg.Write( Data._MapID );
			Msg.Write( Data._DefenceFailCnt );
			Msg.Write( Data._AttackCnt );
			Msg.Write( Data._CashAttackCnt );
			Msg.Write( Data._WinCnt );
			Msg.Write( Data._IsActing );
			Msg.Write( Data._RubyGain );
			Msg.Write( Data._RefreshAbleRemainTime );
			Msg.Write( Data._CompleteRemainTime );
		}

		public static void Read(Nettention.Proud.Message Msg, out NetFarmRecordInfo Data)
		{
			// Reads the sixteen farm fields directly in Write's order.
			Data = new NetFarmRecordInfo();
			Msg.Read(out Data._Level);
			Msg.Read(out Data._Exp);
			Msg.Read(out Data._MercServerIDFront1);
			Msg.Read(out Data._MercServerIDFront2);
			Msg.Read(out Data._MercServerIDMiddle1);
			Msg.Read(out Data._MercServerIDMiddle2);
			Msg.Read(out Data._MercServerIDBack);
			Msg.Read(out Data._MapID);
			Msg.Read(out Data._DefenceFailCnt);
			Msg.Read(out Data._AttackCnt);
			Msg.Read(out Data._CashAttackCnt);
			Msg.Read(out Data._WinCnt);
			Msg.Read(out Data._IsActing);
			Msg.Read(out Data._RubyGain);
			Msg.Read(out Data._RefreshAbleRemainTime);
			Msg.Read(out Data._CompleteRemainTime);
		}

		/// <summary>
		/// NetFarmPlunderInfo 정보
		/// </summary>
		public static void Write(Nettention.Proud.Message Msg, NetFarmPlunderInfo Data)
		{
			// Writes the target's server id, nickname, level, result and map, then a table id and
			// a level for each of the five slots, in pairs.
			Msg.Write( Data._ServerID );
			Msg.Write( Data._Nick );
			Msg.Write( Data._Level );
			Msg.Write( Data._Result );
			Msg.Write( Data._MapID );
			Msg.Write( Data._MercTblIDFront1 );
			Msg.Write( Data._MercLvFront1 );
			Msg.Write( Data._MercTblIDFront2 );
			Msg.Write( Data._MercLvFront2 );
			Msg.Write( Data._MercTblIDMiddle1 );
			Msg.Write( Data._MercLvMiddle1 );
			Msg.Write( Data._MercTblIDMiddle2 );
			Msg.Write( Data._MercLvMiddle2 );
			Msg.Write( Data._MercTblIDBack );
			Msg.Write( Data._MercLvBack );
		}

		public static void Read(Nettention.Proud.Message Msg, out NetFarmPlunderInfo Data)
		{
			// Reads the fifteen fields in the same order; each slot's table id comes just before
			// its level.
			Data = new NetFarmPlunderInfo();
			Msg.Read(out Data._ServerID);
			Msg.Read(out Data._Nick);
			Msg.Read(out Data._Level);
			Msg.Read(out Data._Result);
			Msg.Read(out Data._MapID);
			Msg.Read(out Data._MercTblIDFront1);
			Msg.Read(out Data._MercLvFront1);
			Msg.Read(out Data._MercTblIDFront2);
			Msg.Read(out Data._MercLvFront2);
			Msg.Read(out Data._MercTblIDMiddle1);
			Msg.Read(out Data._MercLvMiddle1);
			Msg.Read(out Data._MercTblIDMiddle2);
			Msg.Read(out Data._MercLvMiddle2);
			Msg.Read(out Data._MercTblIDBack);
			Msg.Read(out Data._MercLvBack);
		}

		/// <summary>
		/// NetFarmPlunderInfo 정보
		/// </summary>
		public static void Write(Nettention.Proud.Message Msg, List<NetFarmPlunderInfo> vecData)
		{
			// Writes a byte count and then each plunder target.
			byte ListCount = ( byte )vecData.Count;
			Msg.Write( ListCount );
			
			foreach ( NetFarmPlunderInfo tempInfo in vecData )
			{
				Write( Msg, tempInfo );
			}
		}

		public static void Read(Nettention.Proud.Message Msg, out List<NetFarmPlunderInfo> vecData)
		{
			// Reads a byte count and then that many plunder targets, in order, into a new list.
			vecData = new List<NetFarmPlunderInfo>();
			byte iItemCount;
			Msg.Read(out iItemCount);

			for (int i = 0; i < iItemCount; ++i)
			{
				NetFarmPlunderInfo temp = null;
				Read(Msg, out temp);
				vecData.Add(temp);
			}
		}

		/// <summary>
		/// NetFarmPlunderLog 정보
		/// </summary>
		public static void Write(Nettention.Proud.Message Msg, NetFarmPlunderLog LogData)
		{
			// Writes the log's server id, target hero, power, farm level, nickname, ruby gain and
			// result, then the log time from year to second, then a table id and level per slot,
			// and finally the new-defence-failed flag.
			Msg.Write( LogData._ServerID );
			Msg.Write( LogData._TargetRepHeroTblID );
			Msg.Write( LogData._TargetPower );
			Msg.Write( LogData._FarmLevel );
			Msg.Write( LogData._TargetNick );
			Msg.Write( LogData._RubyGain );
			Msg.Write( LogData._Result );
			Msg.Write( LogData._LogTimeYear );
			Msg.Write( LogData._LogTimeMonth );
			Msg.Write( LogData._LogTimeDay );
			Msg.Write( LogData._LogTimeHour );
			Msg.Write( LogData._LogTimeMinute );
			Msg.Write( LogData._LogTimeSec );
			Msg.Write( LogData._Front1TblID );
			Msg.Write( LogData._Front1Lv );
			Msg.Write( LogData._Front2TblID );
			Msg.Write( LogData._Front2Lv );
			Msg.Write( LogData._Middle1TblID );
			Msg.Write( LogData._Middle1Lv );
			Msg.Write( LogData._Middle2TblID );
			Msg.Write( LogData._Middle2Lv );
			Msg.Write( LogData._BackTblID );
			Msg.Write( LogData._BackLv );
			Msg.Write( LogData._IsNewDefenceFailed );
		}

		public static void Read(Nettention.Proud.Message Msg, out NetFarmPlunderLog LogData)
		{
			// Reads the twenty-four log fields directly in Write's order.
			LogData = new NetFarmPlunderLog();
			Msg.Read(out LogData._ServerID);
			Msg.Read(out LogData._TargetRepHeroTblID);
			Msg.Read(out LogData._TargetPower);
			Msg.Read(out LogData._FarmLevel);
			Msg.Read(out LogData._TargetNick);
			Msg.Read(out LogData._RubyGain);
			Msg.Read(out LogData._Result);
			Msg.Read(out LogData._LogTimeYear);
			Msg.Read(out LogData._LogTimeMonth);
			Msg.Read(out LogData._LogTimeDay);
			Msg.Read(out LogData._LogTimeHour);
			Msg.Read(out LogData._LogTimeMinute);
			Msg.Read(out LogData._LogTimeSec);
			Msg.Read(out LogData._Front1TblID);
			Msg.Read(out LogData._Front1Lv);
			Msg.Read(out LogData._Front2TblID);
			Msg.Read(out LogData._Front2Lv);
			Msg.Read(out LogData._Middle1TblID);
			Msg.Read(out LogData._Middle1Lv);
			Msg.Read(out LogData._Middle2TblID);
			Msg.Read(out LogData._Middle2Lv);
			Msg.Read(out LogData._BackTblID);
			Msg.Read(out LogData._BackLv);
			Msg.Read(out LogData._IsNewDefenceFailed);
		}

		/// <summary>
		/// NetFarmPlunderLog 정보
		/// </summary>
		public static void Write(Nettention.Proud.Message Msg, List<NetFarmPlunderLog> vecData)
		{
			// Writes a byte count and then each plunder log.
			byte ListCount = ( byte )vecData.Count;
			Msg.Write( ListCount );
			
			foreach ( NetFarmPlunderLog tempInfo in vecData )
			{
				Write( Msg, tempInfo );
			}
		}

		public static void Read(Nettention.Proud.Message Msg, out List< NetFarmPlunderLog > vecData)
		{
			// Reads a byte count and then that many plunder logs, in order, into a new list.
			vecData = new List<NetFarmPlunderLog>();
			byte iItemCount;
			Msg.Read(out iItemCount);

			for (int i = 0; i < iItemCount; ++i)
			{
				NetFarmPlunderLog Data = null;
				Read(Msg, out Data);
				vecData.Add(Data);
			}
		}

		/// <summary>
		/// 쿠폰 이벤트 데이터 형식체크
		/// </summary>
		public static void Write(Nettention.Proud.Message Msg, NetCouponEventInfo Data)
		{
			// Writes the coupon type and then the event's image URL, title and text, each through
			// the overload for its field type.
			Msg.Write( Data._CouponType );
			Msg.Write( Data._CouponEventImageUrl );
			Msg.Write( Data._CouponEventTitle );
			Msg.Write( Data._CouponEventText );
		}

		public static void Read(Nettention.Proud.Message Msg, out NetCouponEventInfo Data)
		{
			// Reads the four coupon fields in Write's order.
			Data = new NetCouponEventInfo();

			Msg.Read(out Data._CouponType);
			Msg.Read(out Data._CouponEventImageUrl);
			Msg.Read(out Data._CouponEventTitle);
			Msg.Read(out Data._CouponEventText);
		}

		/// <summary>
		/// 쿠폰 이벤트 배열 데이터 형식체크
		/// </summary>
		public static void Write(Nettention.Proud.Message Msg, List<NetCouponEventInfo> vecData)
		{
			// Writes a byte count and then each coupon event.
			byte ListCount = ( byte )vecData.Count;
			Msg.Write( ListCount );
			
			foreach ( NetCouponEventInfo tempInfo in vecData )
			{
				Write( Msg, tempInfo );
			}
		}

		public static void Read(Nettention.Proud.Message Msg, out List<NetCouponEventInfo> vecData)
		{
			// Reads a byte count and then that many coupon events, in order, into a new list.
			vecData = new List<NetCouponEventInfo>();

			byte ListCount;
			Msg.Read(out ListCount);
			for (int i = 0; i < ListCount; ++i)
			{
				NetCouponEventInfo tempInfo = null;
				Read(Msg, out tempInfo);
				vecData.Add(tempInfo);
			}
		}

		/// <summary>
		/// 통합 상점 정보
		/// </summary>
		public static void Write(Nettention.Proud.Message Msg, NetTotalShopInfoData Data)
		{
			// A shop entry is its record UUID, shop id, and current and maximum purchase counts.
			Msg.Write( Data._RecordUUID );
			Msg.Write( Data._ShopID );
			Msg.Write( Data._CurPurchaseCnt );
			Msg.Write( Data._MaxPurchaseCnt );
		}

		public static void Read(Nettention.Proud.Message Msg, out NetTotalShopInfoData Data)
		{
			// Reads the four shop-entry fields in Write's order.
			Data = new NetTotalShopInfoData();

			Msg.Read(out Data._RecordUUID);
			Msg.Read(out Data._ShopID);
			Msg.Read(out Data._CurPurchaseCnt);
			Msg.Read(out Data._MaxPurchaseCnt);
		}

		/// <summary>
		/// 통합 상점 배열
		/// </summary>
		public static void Write(Nettention.Proud.Message Msg, List<NetTotalShopInfoData> vecData)
		{
			// Writes a byte count and then each shop entry.
			byte ListCount = ( byte )vecData.Count;
			Msg.Write( ListCount );
			
			foreach ( NetTotalShopInfoData tempInfo in vecData )
			{
				Write( Msg, tempInfo );
			}
		}

		public static void Read(Nettention.Proud.Message Msg, out List<NetTotalShopInfoData> vecData)
		{
			// Reads a byte count and then that many shop entries, in order, into a new list.
			vecData = new List<NetTotalShopInfoData>();

			byte ListCount;
			Msg.Read(out ListCount);
			for (int i = 0; i < ListCount; ++i)
			{
				NetTotalShopInfoData tempInfo = null;
				Read(Msg, out tempInfo);
				vecData.Add(tempInfo);
			}
		}

        /// <summary>
        /// 랭킹 정보
        /// </summary>
		public static void Write(Nettention.Proud.Message Msg, WorldBossRankInfo Data)
		{
			// A rank entry is the rank, the name and the score, in that order.
			Msg.Write( Data.rank );
			Msg.Write( Data.name );
			Msg.Write( Data.score );
		}

		public static void Read(Nettention.Proud.Message Msg, out WorldBossRankInfo Data)
		{
            // Reads the three rank fields into a new entry.
            Data = new WorldBossRankInfo();

			Msg.Read(out Data.rank);
			Msg.Read(out Data.name);
			Msg.Read(out Data.score);
		}
		
		/// <summary>
		/// 랭킹 배열
		/// </summary>
		public static void Write(Nettention.Proud.Message Msg, List<WorldBossRankInfo> vecData)
		{
			// Writes a byte count and then each rank entry, with the same limit of 255 entries.
			byte ListCount = ( byte )vecData.Count;
			Msg.Write( ListCount );
			
			foreach ( WorldBossRankInfo tempInfo in vecData )
			{
				Write( Msg, tempInfo );
			}
		}

		public static void Read(Nettention.Proud.Message Msg, out List<WorldBossRankInfo> vecData)
		{
			// Reads a byte count and then that many rank entries, in wire order, into a new list.
			// The result is never null.
			vecData = new List<WorldBossRankInfo>();
			
			byte ListCount;
			Msg.Read(out ListCount);
			for (int i = 0; i < ListCount; ++i)
			{
				WorldBossRankInfo tempInfo = null;
				Read(Msg, out tempInfo);
				vecData.Add(tempInfo);
			}
		}
	}
}
