/// <summary>
/// Formation sizes of the battle screens.
/// </summary>
public class Config
{
	// party mercenaries of a team; the support (buff) mercenaries come after them
	public const int NUM_FORMATION_TEAM_MERCENARY = 2;
}
