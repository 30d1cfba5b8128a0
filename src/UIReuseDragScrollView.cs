/// <summary>
/// On a UIReuseGrid cell: drags that start on the cell scroll the UIReuseScrollView above it.
/// </summary>
public class UIReuseDragScrollView : UIDragScrollView
{
}
