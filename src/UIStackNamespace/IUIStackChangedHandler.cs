namespace UIStackNamespace
{
	/// <summary>
	/// Owner of a UIStackController: shows and hides the values and decides whether back may pop.
	/// </summary>
	public interface IUIStackChangedHandler<K, V> where V : IUIStackable<K>
	{
		void onAddUI(K key, V value);
		void onPopUI(K key, V value);
		void onSetClosed(K key, V value);
		void onSetOpened(K key, V value);
		bool canGoPrev(K key, V value);
	}
}
