/// <summary>
/// One row of data shown by a UIReuseGrid cell. Index is the row position.
/// </summary>
public interface IReuseCellData
{
	int Index { get; set; }
}
