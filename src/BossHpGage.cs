/// <summary>
/// Damage dealt to the world boss, sent to its gauge.
/// </summary>
public struct BossHpGage
{
	public int iDmg;
	public int IMaxHp;
}
