/*
 * Accumulates combat statistics for the hero and two mercenaries into one NetDungeonPlayStatusData
 * and writes them as a two-column CSV file. Every damage-total setter also bumps the matching hit
 * counter, so callers call the total setter once per hit rather than both. The instance is found
 * or created on a GameObject named PlayStatusMgr on first access, and the data lives as long as
 * that component.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using System.Text;

public class PlayStatusMgr : MonoBehaviour
{
    static PlayStatusMgr Instance;
    public static PlayStatusMgr PTR
    {
        get
        {
            // The implicit bool test also treats a destroyed component as missing, so a new one is
            // found or created.
            if (!Instance)
            {
                GameObject go = GameObject.Find("PlayStatusMgr");
                // Reuses an object with that name when one is present, and adds the component only
                // if it lacks one.
                if (!go) go = new GameObject("PlayStatusMgr");
                Instance = go.GetComponent<PlayStatusMgr>();
                if (!Instance) Instance = go.AddComponent<PlayStatusMgr>();
            }
            return Instance;
        }
    }

    /// <summary>
    /// Nothing in this class resets it, so totals accumulate for the component's lifetime.
    /// </summary>
    public NetDungeonPlayStatusData _playStatusData = new NetDungeonPlayStatusData();
    
    // 영웅에 준 피해 총량
    public void SetHeroDamagedTotal(float value)
    {
        // Example: calling SetHeroDamagedTotal(12.5f) twice gives a total of 25 and a count of 2.
        _playStatusData.m_HeroDamagedTotal += value;
        SetHeroDamageCount();
    }
    // 영웅이 피해받은 횟수
    public void SetHeroDamageCount()
    {
        _playStatusData.m_HeroDamagedCount++;
    }

    // 용병1에 준 피해 총량
    public void SetMercenary1DamagedTotal(float value)
    {
        _playStatusData.m_Mercenary1DamagedTotal += value;
        SetMercenary1DamagedCount();
    }
    // 용병1이 피해받은 횟수
    public void SetMercenary1DamagedCount()
    {
        _playStatusData.m_Mercenary1DamagedCount++;
    }
    
    // 용병2에 준 피해 총량
    public void SetMercenary2DamagedTotal(float value)
    {
        _playStatusData.m_Mercenary2DamagedTotal += value;
        SetMercenary2DamagedCount();
    }
    // 용병2가 피해받은 횟수
    public void SetMercenary2DamagedCount()
    {
        _playStatusData.m_Mercenary2DamagedCount++;
    }

    // --------------------
    // 영웅이 준 피해 총량
    public void SetHeroDamageTotal(float value)
    {
        _playStatusData.m_HeroDamageTotal += value;
        SetHeroDamageAttackCount();
    }
    // 영웅이 타격을 준 횟수
    public void SetHeroDamageAttackCount()
    {
        _playStatusData.m_HeroDamageAttackCount++;
    }

    // 용병1이 준 피해 총량
    public void SetMercenary1DamageTotal(float value)
    {
        _playStatusData.m_Mercenary1DamageTotal += value;
        SetMercenary1DamageAttackCount();
    }
    // 용병1이 타격을 입힌 횟수
    public void SetMercenary1DamageAttackCount()
    {
        _playStatusData.m_Mercenary1DamageAttackCount++;
    }

    // 용병2가 준 피해 총량
    public void SetMercenary2DamageTotal(float value)
    {
        _playStatusData.m_Mercenary2DamageTotal += value;
        SetMercenary2DamageAttackCount();
    }
    // 용병2가 타격을 입힌 횟수
    public void SetMercenary2DamageAttackCount()
    {
        _playStatusData.m_Mercenary2DamageAttackCount++;
    }
    // --------------------

    // 영웅이 스킬을 사용한 횟수
    public void SetHeroSkillUseCount()
    {
        _playStatusData.m_HeroSkillUseCount++;
    }
    // 용병1의 남은 HP량
    public void SetMercenary1HP(int value)
    {
        // HP setters overwrite rather than add, so the last reported value wins.
        _playStatusData.m_Mercenary1HP = value;
    }
    // 용병2의 남은 HP량
    public void SetMercenary2HP(int value)
    {
        _playStatusData.m_Mercenary2HP = value;
    }
    // 용병1이 사망했음
    public void SetIsMercenary1Deaded()
    {
        // Death forces HP to 0, whatever value was last given to SetMercenary1HP.
        _playStatusData.m_Mercenary1HP = 0;
        _playStatusData.m_IsMercenary1Deaded = true;
    }
    // 변신구 사용횟수
    public void UseTransformerCount()
    {
        _playStatusData.m_TransformerUseCnt++;
    }
    // 용병2이 사망했음
    public void SetIsMercenary2Deaded()
    {
        _playStatusData.m_Mercenary2HP = 0;
        _playStatusData.m_IsMercenary2Deaded = true;
    }
    // 자동사냥을 진행함
    public void SetIsAutoPlayed()
    {
        _playStatusData.m_IsAutoPlayed = true;
    }

    // 플레이 시간
    public void SetBattleTime(int time)
    {
        // Overwritten, not summed, so pass the whole elapsed time.
        _playStatusData.m_BattleTime = time;
    }

    public void WritePlayStatus()
    {
        List<string> list = new List<string>();
        // Each entry is "label , value" with its own newline, giving one CSV row per stat. Bool
        // values print as True or False.
        list.Add(string.Format("영웅 피격 데미지 총량 , {0}\n", _playStatusData.m_HeroDamagedTotal));
        list.Add(string.Format("영웅 피격 횟수 , {0}\n", _playStatusData.m_HeroDamagedCount));
        list.Add(string.Format("용병1 피격 데미지 총량 , {0}\n", _playStatusData.m_Mercenary1DamagedTotal));
        list.Add(string.Format("용병1 피격 횟수 , {0}\n", _playStatusData.m_Mercenary1DamagedCount));
        list.Add(string.Format("용병2 피격 데미지 총량 , {0}\n", _playStatusData.m_Mercenary2DamagedTotal));
        list.Add(string.Format("용병2 피격 횟수 , {0}\n", _playStatusData.m_Mercenary2DamagedCount));
        list.Add(string.Format("영웅 타격데미지 총량 , {0}\n", _playStatusData.m_HeroDamageTotal));
        list.Add(string.Format("영웅 타격 횟수 , {0}\n", _playStatusData.m_HeroDamageAttackCount));
        list.Add(string.Format("용병1 타격데미지 총량 , {0}\n", _playStatusData.m_Mercenary1DamageTotal));
        list.Add(string.Format("용병1 타격 횟수 , {0}\n", _playStatusData.m_Mercenary1DamageAttackCount));
        list.Add(string.Format("용병2 타격데미지 총량 , {0}\n", _playStatusData.m_Mercenary2DamageTotal));
        list.Add(string.Format("용병2 타격 횟수 , {0}\n", _playStatusData.m_Mercenary2DamageAttackCount));
        list.Add(string.Format("영웅 스킬 사용횟수 , {0}\n", _playStatusData.m_HeroSkillUseCount));
        list.Add(string.Format("용병1 HP 잔량 , {0}\n", _playStatusData.m_Mercenary1HP));
        list.Add(string.Format("용병2 HP 잔량 , {0}\n", _playStatusData.m_Mercenary2HP));
        list.Add(string.Format("변신수 사용횟수 , {0}\n", _playStatusData.m_TransformerUseCnt));
        list.Add(string.Format("용병1 사망 여부 , {0}\n", _playStatusData.m_IsMercenary1Deaded));
        list.Add(string.Format("용병2 사망 여부 , {0}\n", _playStatusData.m_IsMercenary2Deaded));
        list.Add(string.Format("자동 사냥 사용 여부 , {0}\n", _playStatusData.m_IsAutoPlayed));
        list.Add(string.Format("플레이 시간, {0}\n", _playStatusData.m_BattleTime));
        list.Add("\n");
        // A blank line separates the stats from the stage id, which is read from StageMgr at write
        // time.
        list.Add(string.Format("현재 스테이지 , {0}\n", StageMgr.PTR._iStageId));
        
        
        string strTmp =string.Empty; 
        for(int i = 0 ; i < list.Count ; ++i)
        {
            // Plain string concatenation; with about twenty rows the copying cost is small.
            strTmp += list[i];
        }
        
        FileStream fs = null;        
        try
        {
            // FileMode.Create truncates any earlier file, so each call leaves only the latest
            // results.
            fs = new FileStream(Application.persistentDataPath+"/PlayResult.csv", FileMode.Create);
            
            fs.Seek(0, SeekOrigin.Begin);
            
            // Encoding.Default is the platform's default encoding, so how the Korean labels are
            // encoded depends on the device.
            using(StreamWriter sw = new StreamWriter(
                        fs, Encoding.Default))
            {
                sw.Write(strTmp);
            }
        }
        finally
        {
            // Disposing the writer already closes fs. This block still closes fs when the
            // StreamWriter constructor throws, and a second Dispose does no harm.
            if(fs != null)
                fs.Dispose();        
        }
    }
}
