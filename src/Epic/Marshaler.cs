using System;
using System.Collections.Generic;
using UnityEngine;
using Nettention.Proud;


namespace Epic
{
	/// <summary>
	/// Msg is read front to back with no field tags, so every Read here must take fields in exactly
	/// the order and width the server writes them. One misplaced or missing field shifts every
	/// field after it.
	/// </summary>
	public class Marshaler : Nettention.Proud.Marshaler
	{	
		public static void Write( Nettention.Proud.Message Msg, List<byte> vecByte)
		{
			// The count travels as one byte and the reader takes exactly that many elements, so
			// the list must hold at most 255 entries. For example, (byte)256 is 0, which would no
			// longer match the 256 elements written after it.
			byte ListCount = ( byte )vecByte.Count;
			Msg.Write( ListCount );
			
			foreach ( byte Data in vecByte )
			{
				Msg.Write( Data );
			}
		}

		/// <summary>
		/// Reads a byte count followed by that many elements. A count of 0 gives an empty list,
		/// never null.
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


		public static void Write( Nettention.Proud.Message Msg, List<int> vecInt)
		{
			byte ListCount = ( byte )vecInt.Count;
			Msg.Write( ListCount );
			
			foreach ( int Data in vecInt )
			{
				Msg.Write( Data );
			}
		}
		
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


		public static void Write( Nettention.Proud.Message Msg, List<string> vecStr)
		{
			byte ListCount = ( byte )vecStr.Count;
			Msg.Write( ListCount );
			
			foreach ( string Data in vecStr )
			{
				Msg.Write( Data );
			}
		}
		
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
		/// Fields are written in a fixed order that the receiving side must read back identically.
		/// Reordering or inserting a field changes the layout for every field after it.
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
			
			// The counter is narrowed to a single byte on the wire, so it must stay within 0..255.
			// For example, (byte)256 sends 0.
			byte byTransformerUseCnt = (byte)Data.m_TransformerUseCnt;
			Msg.Write(byTransformerUseCnt);

			Msg.Write(Data.m_IsMercenary1Deaded);
			Msg.Write(Data.m_IsMercenary2Deaded);
			Msg.Write(Data.m_IsAutoPlayed);
			Msg.Write(Data.m_BattleTime);
		}

		/// <summary>
		/// Leaves Data null and consumes nothing from Msg, so a message carrying this structure
		/// cannot be parsed back here.
		/// </summary>
		public static void Read( Nettention.Proud.Message Msg, out NetDungeonPlayStatusData Data)
		{
			Data = null;
		}
		
		public static void Write( Nettention.Proud.Message Msg, List<HeroInfo> Data)
		{
			
		}

		/// <summary>
		/// Each element is read by the single-HeroInfo overload, so the list layout is a byte count
		/// followed by back-to-back hero records.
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
		
		public static void Write( Nettention.Proud.Message Msg, HeroInfo Data)
		{
		
		}
		
		public static void Read( Nettention.Proud.Message Msg, out HeroInfo Data )
		{
			Data = new HeroInfo();
			// Hero layout starts with the four equipment slots, before the table id.
			Msg.Read( out Data.pEquip.iHelm );
			Msg.Read( out Data.pEquip.iArmor );
			Msg.Read( out Data.pEquip.iWeaponL );
			Msg.Read( out Data.pEquip.iWeaponR );

			Msg.Read( out Data.iTableId );
            // The hero layout has no separate server id, so iServerId mirrors the table id just
            // read.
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
		
		public static void Write( Nettention.Proud.Message Msg, ItemInfo Data)
		{
		
		}
		
		public static void Read( Nettention.Proud.Message Msg, out ItemInfo Data )
		{
			Data = new ItemInfo();
			Msg.Read( out Data.iServerId );
			Msg.Read( out Data.iTableID );
			Msg.Read( out Data.iCount );

			// Level arrives as a 16-bit short, and enchant and the new flag as single bytes. All
			// three are widened into Data's fields after being read.
			short tempLv; Msg.Read( out tempLv );
			byte tempEnchant; Msg.Read( out tempEnchant );
			byte tempIsNew; Msg.Read( out tempIsNew );

			Data.iLv = tempLv;
			Data.iEnchant = tempEnchant;
			Data.iIsNew = tempIsNew;

			// Stats are read into locals in wire order first: grow id, HP, physical and magic
			// attack, physical and magic defense, then three floats for dodge, critical rate and
			// critical damage.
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
		
		public static void Write( Nettention.Proud.Message Msg, List< ItemInfo > vecItems )
		{
		
		}
		
		public static void Read( Nettention.Proud.Message Msg, out List< ItemInfo > vecItems )
		{
			vecItems = new List< ItemInfo >();
			byte ListCount;
			Msg.Read( out ListCount );
			for( int i = 0; i < ListCount; ++i )
			{
				ItemInfo tempInfo = null;
				Read( Msg, out tempInfo );
				vecItems.Add( tempInfo );
			}
		}
		
		public static void Write( Nettention.Proud.Message Msg, PvPRankInfo Data )
		{
		
		}
		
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

			// The squad type arrives as a byte and is cast without a range check. A value
			// PvpSquadType does not name stays as its bare number.
			byte temp;Msg.Read( out temp );
			Data.eSquadType = (PvpSquadType)temp;
		}
		
		public static void Write( Nettention.Proud.Message Msg, List<PvPRankInfo> Data )
		{
		}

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
		
		public static void Write( Nettention.Proud.Message Msg, AccountInfo Data )
		{
		}

		public static void Read( Nettention.Proud.Message Msg, out AccountInfo Data )
		{
			Data = new AccountInfo();
			short tempShort;
			int tempInt;

			Msg.Read( out tempInt );
			Data.iAccountLv = tempInt;
			
			Msg.Read( out Data.iAccountExp );
			Msg.Read( out Data.iGold );
			Msg.Read( out Data.iCash );
			
			// Stamina and PvP stamina arrive as 16-bit shorts, while level and play point arrive
			// as ints. Each goes through a temp of that width before being stored.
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
			
			// With no Timer the method returns here, so the two recovery times and both inventory
			// limits stay unread. Data keeps its constructor values for iItemInventoryMax and
			// iMerInventoryMax, and the next read from Msg starts at the stamina recovery time.
			if( timer == null )
			{
				Debug.Log( "timer is not existed." );
				return;
			}
			else
			{
				// The recovery times go straight into the Timer singleton rather than into Data,
				// so this read has a side effect beyond the returned AccountInfo.
				Msg.Read( out Timer.PTR._iStaminaRecoveryTime );
				Msg.Read( out Timer.PTR._iPvpStaminaRecoveryTime );
			}
			
			Msg.Read( out Data.iItemInventoryMax );
			Msg.Read( out Data.iMerInventoryMax );
		}
		
		/// <summary>
		/// Team Info 배열 파싱
		/// </summary>
		public static void Write( Nettention.Proud.Message Msg, List<TeamInfo> vecData)
		{
		
		}
		
		public static void Read( Nettention.Proud.Message Msg, out List< TeamInfo > vecData )
		{
			vecData = new List< TeamInfo >();
			
			byte ListCount;
			Msg.Read( out ListCount );
			// A byte counter is enough here because ListCount is at most 255 and the loop stops at
			// ListCount before i could wrap.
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
		
		}
		
		public static void Read( Nettention.Proud.Message Msg, out TeamInfo Data )
		{
			Data = new TeamInfo();
			// The team index is a single byte, so it ranges over 0..255.
			byte tempByte; Msg.Read( out tempByte );
			int tempInt;
			
			Data.iIndex = tempByte;
			Msg.Read( out Data.iHero );
			Msg.Read( out Data.iTransformer );

            // Exactly two mercenary ids follow the transformer on the wire. Clearing first makes
            // lsMercenary hold just those two.
            Data.lsMercenary.Clear();
			Msg.Read( out tempInt ); Data.lsMercenary.Add(tempInt);
			Msg.Read( out tempInt ); Data.lsMercenary.Add(tempInt);

            // Three team buff ids always follow the two mercenaries.
            Msg.Read(out tempInt); Data.lsTeamBuff.Add(tempInt);
            Msg.Read(out tempInt); Data.lsTeamBuff.Add(tempInt);
            Msg.Read(out tempInt); Data.lsTeamBuff.Add(tempInt);
		}
		
		/// <summary>
		/// Mercenary Info 파싱
		/// </summary>
		public static void Write( Nettention.Proud.Message Msg, MercenaryInfo Data)
		{

		}
		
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

			Msg.Read( out tempShort );		Data.iLv = tempShort;

			Msg.Read( out Data.iExp );
			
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
		
		}
		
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
		
		}
		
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
		
		}
		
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
		
		}
		
		public static void Read( Nettention.Proud.Message Msg, out WorldUserBossInfo Data )
		{
			Data = new WorldUserBossInfo();

			byte Active; 

			Msg.Read( out Data.iBossTableID);
			Msg.Read( out Data.iCurHP);
			Msg.Read( out Data.iMaxHP);
			// The active flag is a byte placed between max HP and remaining time. It is stored
			// only after all fields are read.
			Msg.Read( out Active);
			Msg.Read( out Data.iRemainTime);

			Data.iIsActive = Active;
		}
		
		/// <summary>
		/// WorldUserBossLog 파싱
		/// </summary>
		public static void Write( Nettention.Proud.Message Msg, WorldUserBossLog Data)
		{
		
		}
		
		public static void Read( Nettention.Proud.Message Msg, out WorldUserBossLog Data )
		{
			Data = new WorldUserBossLog();
			
			byte IsKilled;		

			Msg.Read(out Data.iBossTableID);
			Msg.Read( out Data.iDamage);
			// The killed flag is a byte placed between damage and battle date.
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
		
		}
		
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
		
		}
		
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
		
		}
		
		public static void Read( Nettention.Proud.Message Msg, out NetSkillData Data )
		{
			Data = new NetSkillData();

			Msg.Read( out Data.iServerID);
			Msg.Read( out Data.iTableID);

			byte by;
			// The skill level is a single byte, so it ranges over 0..255.
			Msg.Read( out by);
			
			Data.iLevel = by;
		}
		
		/// <summary>
		/// NetDailyInfoData 데이터 형식체크
		/// </summary>
		public static void Write( Nettention.Proud.Message Msg, NetDailyInfoData Data)
		{
		
		}
		
		public static void Read( Nettention.Proud.Message Msg, out NetDailyInfoData Data )
		{
			Data = new NetDailyInfoData();
			// The theme counters come in high-then-low pairs for themes 1 to 15. Today's daily
			// dungeon type and count close the record.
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
		
		}
		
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
		
		}
		
		public static void Read( Nettention.Proud.Message Msg, out NetMissionData Data )
		{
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
		
		}
		
		public static void Read( Nettention.Proud.Message Msg, out NetShopInfo Data )
		{
			Data = new NetShopInfo();

			// The six shop slots are grouped by field rather than by slot: all six table ids, then
			// six contents ids, then six bought flags.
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
		
		}
		
		public static void Read( Nettention.Proud.Message Msg, out List< StageInfo > vecData )
		{
			vecData = new List< StageInfo >();
			
			// Unlike the other lists, the stage count is a 16-bit short. A zero or negative count
			// yields an empty list.
			short ListCount;
			Msg.Read( out ListCount );
			for( short i = 0; i < ListCount; ++i )
			{
				StageInfo tempInfo = null; 
				Read( Msg, out tempInfo );
				vecData.Add( tempInfo );
			}

			// Sorting after the read gives callers ascending iStageID order whatever order the
			// server sent. List.Sort is not stable, so entries with equal stage ids may swap.
			vecData.Sort( SortByStageInfo );
		}

		/// <summary>
		/// Ascending order by stage id. Two equal ids compare as 0.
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
		
		}
		
		public static void Read( Nettention.Proud.Message Msg, out StageInfo Data )
		{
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
		
		}
		
		public static void Read( Nettention.Proud.Message Msg, out ThemeInfo Data )
		{
			Data = new ThemeInfo();
			
			Msg.Read( out Data.iThemeId );

			byte temp;
            // Each treasure state is one byte cast to StageUseState without a range check. The
            // order is two stage treasures, then three star treasures.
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

		}

		public static void Read(Nettention.Proud.Message Msg, out NetVIPData Data)
		{
			Data = new NetVIPData();
			Msg.Read(out Data._byVIPLv);
			Msg.Read(out Data._Exp);

			// The bought-gift list has its own byte count, so at most 255 ids. A fresh list
			// replaces whatever Data held, and a count of 0 leaves it empty.
			byte bylistCount;
			Msg.Read(out bylistCount);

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
		
		}
		
		public static void Read( Nettention.Proud.Message Msg, out List< NetPostData > vecPost )
		{
			vecPost = new List< NetPostData >();
			
			// The post count is also a 16-bit short, so up to 32767 entries can arrive. A negative
			// count yields an empty list.
			short ListCount;
			Msg.Read( out ListCount );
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
		
		}
		
		public static void Read( Nettention.Proud.Message Msg, out NetPostData Data )
		{
			Data = new NetPostData();
			
			// The receive date and hour come before the expiry date and hour, and the sender
			// follows both.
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

			byte postTempleteID;
			// The post template id is a single byte, widened into _PostTempleteID.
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

		}

		public static void Read(Nettention.Proud.Message Msg, out NetFriendInfo_Game Data)
		{
			Data = new NetFriendInfo_Game();

			Msg.Read(out Data._ServerID);
			Msg.Read(out Data._SocialSendRemain);
		}

		/// <summary>
		/// NetFriendInfo_Game 배열 정보 데이터 형식체크
		/// </summary>
		public static void Write(Nettention.Proud.Message Msg, List<NetFriendInfo_Game> vecData)
		{

		}

		public static void Read(Nettention.Proud.Message Msg, out List< NetFriendInfo_Game > vecData)
		{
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

		}

		public static void Read(Nettention.Proud.Message Msg, out NetFriendRequestInfo Data)
		{
			Data = new NetFriendRequestInfo();

			Msg.Read(out Data._Index);
			Msg.Read(out Data._FriendNick);
			Msg.Read(out Data._Greetings);
			Msg.Read(out Data._Atk);
			Msg.Read(out Data._RepHeroTableID);
			Msg.Read(out Data._AccountLevel);
			// The request time is sent as separate year, month, day, hour and minute fields after
			// the account level.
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

		}

		public static void Read(Nettention.Proud.Message Msg, out List< NetFriendRequestInfo > vecData)
		{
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

		}

		public static void Read(Nettention.Proud.Message Msg, out NetFarmRecordInfo Data)
		{
			Data = new NetFarmRecordInfo();
			// The farm record reads the five mercenary server ids in fixed front, middle, back
			// order between the exp and map id.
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

		}

		public static void Read(Nettention.Proud.Message Msg, out NetFarmPlunderInfo Data)
		{
			Data = new NetFarmPlunderInfo();
			Msg.Read(out Data._ServerID);
			Msg.Read(out Data._Nick);
			Msg.Read(out Data._Level);
			Msg.Read(out Data._Result);
			Msg.Read(out Data._MapID);
			// Each of the five positions sends a table id followed by its level, in front, middle,
			// back order.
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

		}

		public static void Read(Nettention.Proud.Message Msg, out List<NetFarmPlunderInfo> vecData)
		{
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

		}

		public static void Read(Nettention.Proud.Message Msg, out NetFarmPlunderLog LogData)
		{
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
			// After the time fields come five table id and level pairs in front, middle, back
			// order, then the new-defence-failed flag last.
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

		}

		public static void Read(Nettention.Proud.Message Msg, out List< NetFarmPlunderLog > vecData)
		{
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

		}

		public static void Read(Nettention.Proud.Message Msg, out NetCouponEventInfo Data)
		{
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

		}

		public static void Read(Nettention.Proud.Message Msg, out List<NetCouponEventInfo> vecData)
		{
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

		}

		public static void Read(Nettention.Proud.Message Msg, out NetTotalShopInfoData Data)
		{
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

		}

		public static void Read(Nettention.Proud.Message Msg, out List<NetTotalShopInfoData> vecData)
		{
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

		}

		public static void Read(Nettention.Proud.Message Msg, out WorldBossRankInfo Data)
		{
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

		}

		public static void Read(Nettention.Proud.Message Msg, out List<WorldBossRankInfo> vecData)
		{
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
