/// <summary>
/// Base for reusable scroll-view cells that display the data they are given.
/// </summary>
public abstract class UIReuseScrollViewCell : BaseBehaviour
{
	public virtual int Index
	{
		get
		{
			UnityEngine.Debug.LogWarning("override me");
			return 0;
		}
	}

	public abstract void UpdateData(IReuseCellData CellData);
}
