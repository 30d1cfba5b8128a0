/// <summary>
/// The scroll view that holds a UIReuseGrid ("ReuseScrollView/ReuseGrid").
/// </summary>
public class UIReuseScrollView : UIScrollView
{
}
