/*
 * Holds per-character state for the skill being cast. HandleSkillInvoked clears everything and
 * records the skill id, start time and combo flag, while RecordLastHit stamps when a hit landed
 * and which cast it came from. A CurrentSkillID of -1 means no skill is active.
 */
using UnityEngine;

public class SkillContext
{
    public SkillContext()
    {
        Reset();

    }
    public bool HasSkillActivation
    {
        get { return CurrentSkillID != -1; }
    }
    public virtual void Update()
    {
    }
    /// <summary>
    /// Also called from the constructor, so a new context starts with no active skill.
    /// </summary>
    public void Reset()
    {
        CurrentSkillID = -1;
        SkillTimestamp = 0;
        LastHittedTime = 0;
        LastHittedSkillTimestamp = 0;
        IsProjectileCreated = false;
        IsCameraShaked = false;
        bCombo = false;
    }
    public void HandleSkillInvoked(int skillID, bool isCombo = false
        )
    {
        Reset();
        CurrentSkillID = skillID;
        SkillTimestamp = Time.time;
        bCombo = isCombo;
    }

    public void RecordLastHit(float skillTimestamp)
    {
        LastHittedSkillTimestamp = skillTimestamp;
        LastHittedTime = Time.time;
    }

    public int CurrentSkillID;
    public float SkillTimestamp;
    public float LastHittedTime;
    public float LastHittedSkillTimestamp;
    public bool IsProjectileCreated;
    public bool IsCameraShaked;
    public bool bCombo = false;
}
