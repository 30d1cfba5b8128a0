/*
 * Serializable container of play statistics with no methods. For the hero and two mercenaries it
 * keeps damage taken and damage dealt as float totals with int counts. It also holds skill and
 * transformer use counts, mercenary HP, death and auto-play flags, and battle time, all starting
 * at zero or false.
 */
using UnityEngine;

[System.Serializable]
public class NetDungeonPlayStatusData
{
    public float m_HeroDamagedTotal;
    public int m_HeroDamagedCount;

    public float m_Mercenary1DamagedTotal;
    public int m_Mercenary1DamagedCount;

    public float m_Mercenary2DamagedTotal;
    public int m_Mercenary2DamagedCount;

    public float m_HeroDamageTotal;
    public int m_HeroDamageAttackCount;

    public float m_Mercenary1DamageTotal;
    public int m_Mercenary1DamageAttackCount;

    public float m_Mercenary2DamageTotal;
    public int m_Mercenary2DamageAttackCount;


    public int m_HeroSkillUseCount = 0;

    public int m_Mercenary1HP = 0;
    public int m_Mercenary2HP = 0;


    public int m_TransformerUseCnt = 0;

    public bool m_IsMercenary1Deaded = false;
    public bool m_IsMercenary2Deaded = false;

    public bool m_IsAutoPlayed = false;

    public int m_BattleTime = 0;
}
