/// <summary>
/// Inventory size: iSize slots per step, iIncrease steps.
/// </summary>
[System.Serializable]
public class InvenInfo
{
	public int	iItemCount;
	public int	iSize;
	public int	iIncrease = 1;
}
