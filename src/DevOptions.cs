/// <summary>
/// Developer switches. They only take effect in quick-start runs (IS_QUICKSTART), which
/// LoadScene.ShowLoadScene turns off.
/// </summary>
public static class DevOptions
{
	public static bool IS_QUICKSTART = false;

	public static bool MON_AI_ENABLED = true;
	public static bool MONSTER_DAMEGE = false;
	public static int MONSTER_DAMEGE_NUM = 0;

	public static bool RANDOM_MON_SHOW_CHECK = false;
	public static int RANDOM_MON_SHOW_STEP = 0;

	public static bool SKILL_DIRECTION = true;
	public static float SKILL_DIRECTION_PER = 100f;
}
