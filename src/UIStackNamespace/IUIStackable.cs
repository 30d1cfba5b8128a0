namespace UIStackNamespace
{
	/// <summary>
	/// A value kept on a UIStackController. Each call gets the value's own key.
	/// </summary>
	public interface IUIStackable<K>
	{
		void onAddStack(K topPanel);
		void onPopStack(K topPanel);
		void onTopRegistered(K topPanel);
		void onTopReleased(K topPanel);
	}
}
