/// <summary>
/// A monster offered by the map tool: its table id, name and prefab.
/// </summary>
[System.Serializable]
public class MonInfo
{
	public int		monId;
	public string	monName;
	public string	monPrefab;
}
