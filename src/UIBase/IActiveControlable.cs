namespace UIBase
{
	/// <summary>
	/// A view shown and hidden by its owner.
	/// </summary>
	public interface IActiveControlable
	{
		void show();
		void hide();
	}

	/// <summary>
	/// A child view shown by its root, which it keeps.
	/// </summary>
	public interface IActiveControlable<T>
	{
		void show(T root);
		void hide();
	}
}
