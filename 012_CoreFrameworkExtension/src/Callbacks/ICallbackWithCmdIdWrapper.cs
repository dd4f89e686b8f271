/*
 * Invokes a wrapped callback with a response object and a command id.
 */
namespace Core.Framework.Extension.Callbacks
{
	public interface ICallbackWithCmdIdWrapper
	{
		void Invoke(object response, string cmdId);
	}
}
