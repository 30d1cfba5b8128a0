/// <summary>
/// The player's farm: level, the mercenaries sent out, the map, attack and defence counts and the
/// run's timers. The last two fields hold the result of the plunder just played.
/// </summary>
public class NetFarmRecordInfo
{
	public enum eIsActing
	{
		NO = 0,
		ACTING = 1,
	}

	public int	_Level;
	public int	_Exp;
	public int	_MercServerIDFront1;
	public int	_MercServerIDFront2;
	public int	_MercServerIDMiddle1;
	public int	_MercServerIDMiddle2;
	public int	_MercServerIDBack;
	public int	_MapID;
	public int	_DefenceFailCnt;
	public int	_AttackCnt;
	public int	_CashAttackCnt;
	public int	_WinCnt;
	public int	_IsActing;
	public int	_RubyGain;
	public int	_RefreshAbleRemainTime;
	public int	_CompleteRemainTime;

	public int	_iPlunderResult;
	public int	_iPlunderRewardRuby;

	public int GetComplateRemainTime()
	{
		return _CompleteRemainTime;
	}

	public void SetComplateRemainTime( int remainTime )
	{
		_CompleteRemainTime = remainTime;
	}

	/// <summary>
	/// Attacks used against the daily limit: the attacks bought with cash give that many back.
	/// </summary>
	public int GetFarmAttackCount()
	{
		return _AttackCnt - _CashAttackCnt;
	}
}
