/*
 * Holds an actor's server and table ids and one Stats object, and fixes the order in which
 * subclasses fill it: level, strength, equipment, then passive stats, followed by SetMax(true).
 * Each Update method reruns a single step and then calls SetMax again.
 */
using	UnityEngine;

[System.Serializable]
public abstract class ActorInfo
{
	abstract protected void		_CalcBaseStats();			// 레벨
	abstract protected void		_CalcStrengthStats();		// 강화
	abstract protected void		_CalcEquipStats();			// 장비	
	abstract protected void		_CalcPassiveStats();		// 패시브
    abstract protected void     _CalcTeamBuffStats(int teamDeckType); // 팀버프     

	public	int					iServerId;
	public	int					iTableId;
	public	Stats				pStats			=	new Stats();	

	/// <summary>
	/// Skips the team-buff step, so UpdateTeamBuffStats must be called afterwards when a deck type
	/// applies.
	/// </summary>
	public	virtual	void	CalculateStats()
	{
		_CalcBaseStats();
		_CalcStrengthStats();
		_CalcEquipStats();    
		_CalcPassiveStats();        
		pStats.SetMax(true);
	}


	// 어그로 정보 생성용으로 장비 이펙트는 제외 합니다.	
	public	void	FarmCalculateStats()
	{
		_CalcBaseStats();
		_CalcStrengthStats();
		_CalcPassiveStats();
		pStats.SetMax(true);
	}
    
	public void		UpdateBaseStats()
	{
		_CalcBaseStats();
		pStats.SetMax(true);
	}
    
	public void		UpdateStrengthStats()
	{
		_CalcStrengthStats();
		pStats.SetMax(true);
	}
    
	public void		UpdateEquipStats()
	{
		_CalcEquipStats();
		pStats.SetMax(true);
	}
    
	public void		UpdatePassiveStats()
	{
		_CalcPassiveStats();
		pStats.SetMax(true);
	}
    
    public void		UpdateTeamBuffStats(int teamDeckType)
    {
        _CalcTeamBuffStats(teamDeckType);
        pStats.SetMax(true);
    }

}
