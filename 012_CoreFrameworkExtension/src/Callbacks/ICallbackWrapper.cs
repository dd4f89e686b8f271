/*
 * Invokes a wrapped callback with an untyped response object.
 */
namespace Core.Framework.Extension.Callbacks
{
	public interface ICallbackWrapper
	{
		void Invoke(object response);
	}
}
