/*
 * Holds a character's SkillInfo list and indexes it for lookup, combo sequencing and cooldowns.
 * Init must run first: it splits entries into the combo list, which holds positions in ls, and the
 * id-to-position map. It also creates a cooldown pair for each id found in SkillTblMgr, with f1 as
 * remaining seconds and f2 as the full time. Starting a cooldown enables the component so Update
 * counts down and reports through Init's callback, and it disables itself when no timer remains.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[System.Serializable]
public class SkillInfoTarget : BaseBehaviour
{
    [HideInInspector]
    public List<SkillInfo> ls = new List<SkillInfo>();
    protected List<int> _lsCombos = null;
    /// <summary>
    /// Maps table id to position in ls for every entry not put in the starting combo list; it is
    /// null until Init runs.
    /// </summary>
    protected Dictionary<int, int> _dicSkills = null;
    private Dictionary<int, F2> _dicCooltime = new Dictionary<int, F2>();
    private bool _CheckCooltime = true;
    private Action<int, float, float> _CbChangeCooltime = null;

    public Dictionary<int, int> SKILLS
    {
        get { return _dicSkills; }
    }

    /// <summary>
    /// Starts disabled so Update does not run before any cooldown is started.
    /// </summary>
    protected override void onCreate()
    {
        base.onCreate();
        enabled = false;
    }

    public void Init(Action<int, float, float> cb)
    {
        _CbChangeCooltime = cb;

        _lsCombos = new List<int>();
        _dicSkills = new Dictionary<int, int>();

        _dicCooltime.Clear();

        // A repeated iTblId among the entries indexed by id, or among those found in SkillTblMgr,
        // makes Dictionary.Add throw.
        for (int i = 0; i < ls.Count; ++i)
        {
            SkillInfo info = ls[i];
            if (info.bCombo == true && info.eComboOrder == eCOMBO_ORDER.COMBO_FIRST)
            {
                _lsCombos.Add(i);
            }
            else
            {
                _dicSkills.Add(info.iTblId, i);
            }

            SkillTbl tbl = SkillTblMgr.PTR.Find(info.iTblId);
            if (tbl != null)
            {
                // With the quickstart option and at least seven skills, every cooldown lasts one
                // second instead of the table value.
                if (DevOptions.IS_QUICKSTART && ls.Count >= 7)
                {//개발옵션 용병 빨리 스킬 채우기.
                    _dicCooltime.Add(info.iTblId, new F2(0, 1));
                }
                else
                {
                    _dicCooltime.Add(info.iTblId, new F2(0, tbl.fCooltime));
                }               
            }
        }
    }

    void Update()
    {
        _UpdateCooltime();
    }

    /// <summary>
    /// Looks in the id map first. Combo-starting skills are missing from that map, so the linear
    /// scan still finds them, returning the first entry with that id.
    /// </summary>
    public SkillInfo GetSkill(int id)
    {
        int key;
        if (_dicSkills.TryGetValue(id, out key) == true)
        {
            return ls[key];
        }

        for (int i = 0; i < ls.Count; ++i)
        {
            SkillInfo info = ls[i];
            if (id == info.iTblId)
            {
                return info;
            }
        }

        return null;
    }

    public List<SkillInfo> GetSkillList()
    {
        return ls;
    }

    public int GetSkillInfoCount()
    {
        return ls.Count;
    }

    public SkillInfo GetSkillInfo(int index)
    {
        if (index < 0 || ls.Count <= index)
        {
            return null;
        }

        return ls[index];
    }

    /// <summary>
    /// cnt is 1-based and may be rewritten: 0 becomes 1, and a value past the end is clamped to the
    /// combo count with null returned. With three combos, a request of 5 sets cnt to 3 and yields
    /// null, while a request of 2 returns the entry at _lsCombos[1].
    /// </summary>
    public SkillInfo GetCombo(ref int cnt)
    {
        if(cnt == 0)
        {
            cnt = 1;
        }

        if (_lsCombos.Count < cnt)
        {
            cnt = _lsCombos.Count;
            return null;
        }

        int index = cnt - 1;

        int key = _lsCombos[index];

        return ls[key];
    }

    /// <summary>
    /// Only the first entry with the id is checked; if it is not a combo skill, the result is null.
    /// </summary>
    public SkillInfo GetCombo2(int skillid)
    {
        for(int i=0; i<ls.Count; ++i)
        {
            if(ls[i].iTblId != skillid)
            {
                continue;
            }

            if(ls[i].bCombo != true)
            {
                return null;
            }

            return ls[i];
        }

        return null;
    }

    public int GetComboCount()
    {
        return _lsCombos.Count;
    }

    /// <summary>
    /// With combos, a coin flip picks either the combo skill at the lowest position in ls or the
    /// id-map entry at the drawn position, without checking cooldown. Without combos, only the
    /// drawn entry is tried, and its id is returned if it is not cooling. Otherwise, or if no entry
    /// matches the draw, the result is 0.
    /// </summary>
    public int RandomSkill()
    {
        if (_lsCombos.Count > 0)
        {
            bool nor = Utils.RandomTF();
            if (nor == true)
            {
                int first = Int32.MaxValue;
                _lsCombos.ForEach((key) =>
                {
                    if (key < first)
                    {
                        first = key;
                    }
                });

                return ls[first].iTblId;
            }
            else
            {
                int skillindex = Utils.Random(_dicSkills.Count);
                int nextIndex = 0;
                foreach (KeyValuePair<int, int> kv in _dicSkills)
                {
                    if (nextIndex == skillindex)
                    {
                        return kv.Key;
                    }
                    ++nextIndex;
                }
            }
        }
        else
        {
            int skillindex = Utils.Random(_dicSkills.Count);
            int nextIndex = 0;
            foreach (KeyValuePair<int, int> kv in _dicSkills)
            {
                if (nextIndex == skillindex)
                {
                    if (IsCooltime(kv.Key) == false)
                    {
                        return kv.Key;
                    }
                }
                ++nextIndex;
            }
        }

        return 0;
    }

    /// <summary>
    /// Returns false and leaves timers untouched while checks are stopped or when the id has no
    /// cooldown entry.
    /// </summary>
    public bool StartCooldown(int skillId)
    {
        if(_CheckCooltime == false)
        {
            return false;
        }

        if (_dicCooltime.ContainsKey(skillId) == false)
        {
            return false;
        }

        _dicCooltime[skillId].f1 = _dicCooltime[skillId].f2;
        enabled = true;
        return true;
    }

    /// <summary>
    /// Passing true stops updates and makes both start calls do nothing until ResetAllCooltime
    /// re-allows checks.
    /// </summary>
    public void StopCooltimeCheck(bool IsDeath)
    {
        enabled = !IsDeath;
        _CheckCooltime = !IsDeath;
    }

    public void StartAllCooltime()
    {
        if(_CheckCooltime == false)
        {
            return;
        }

        foreach(KeyValuePair<int, F2> kv in _dicCooltime)
        {
            kv.Value.f1 = kv.Value.f2;
        }
        enabled = true;
    }

    private void _UpdateCooltime()
    {
        if (_CheckCooltime == false)
        {
            return;
        }

        bool isCool = false;
        foreach (KeyValuePair<int, F2> kv in _dicCooltime)
        {
            if (kv.Value.f1 <= 0)
            {
                continue;
            }

            isCool = true;

            kv.Value.f1 -= Time.deltaTime;
            if (kv.Value.f1 < 0)
            {
                kv.Value.f1 = 0;
            }

            if(_CbChangeCooltime != null)
            {
                // Fraction of the cooldown left, passed along with the seconds remaining: 2.5 of
                // 10 seconds gives 0.25.
                float per = kv.Value.f1 / kv.Value.f2;
                _CbChangeCooltime(kv.Key, per, kv.Value.f1);
            }
        }

        // Disabling here is what stops Update once every timer has reached zero; a start call
        // re-enables it.
        if (isCool == false)
        {
            enabled = false;
        }
    }

    /// <summary>
    /// Ids without a cooldown entry count as cooling, so RandomSkill's no-combo branch never
    /// returns them.
    /// </summary>
    public bool IsCooltime(int skillId)
    {
        if (_dicCooltime.ContainsKey(skillId) == false)
        {
            return true;
        }

        return _dicCooltime[skillId].f1 > 0;
    }

    /// <summary>
    /// Reports each timer at zero through the callback and re-allows checks, but leaves enabled as
    /// it is.
    /// </summary>
    public void ResetAllCooltime()
    {
        foreach(KeyValuePair<int, F2> kv in _dicCooltime)
        {
            kv.Value.f1 = 0;
            if (_CbChangeCooltime != null)
            {
                float per = kv.Value.f1 / kv.Value.f2;
                _CbChangeCooltime(kv.Key, per, kv.Value.f1);
            }
        }

        _CheckCooltime = true;
    }

    /// <summary>
    /// Rebuilds the combo list from combo entries of the given order, kept in ls order; the id map
    /// stays as Init built it.
    /// </summary>
    public void ComboOrderChange(eCOMBO_ORDER type)
    {
        _lsCombos.Clear();
        for (int i = 0; i < ls.Count; ++i)
        {
            SkillInfo info = ls[i];
            if (info.bCombo == false)
            {
                continue;
            }

            if (info.eComboOrder != type)
            {
                continue;
            }

            _lsCombos.Add(i);
     
        }
    }
}
