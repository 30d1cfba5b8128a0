/*
 * Declares a view that its owner can hide, with no matching show.
 */
namespace UIBase
{
	public interface IClosable
	{
		void hide();
	}
}
