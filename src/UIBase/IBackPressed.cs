namespace UIBase
{
	/// <summary>
	/// A view that may take the back key. true means it handled the press.
	/// </summary>
	public interface IBackPressed
	{
		bool onBackPressed();
	}
}
