namespace SyriLix
{
	/// <summary>
	/// A popup that sets itself up under the current camera, then shows and hides.
	/// </summary>
	public interface JJInterface
	{
		void JJInit();
		void show();
		void hide();
	}
}
