public class CameraProcedure
{
    /// <summary>
    /// Values are the implicit 0 and 1, so reordering the members changes any stored or compared
    /// numbers.
    /// </summary>
    public enum ShakeTimingType
    {
        HitShake = 0,					// 주인공이 피격 시
        SkillFramed,					// 주인공이 스킬 후 딜레이 시간이 있을 경우, 카메라 쉐이크
    }
}
