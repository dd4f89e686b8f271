/*
 * Declares a factory whose single parameterless method returns an IUIThreadTimer.
 */
namespace Core.Framework.Extension.Threading.Timers
{
	public interface IUIThreadTimerFactory
	{
		IUIThreadTimer Create ();
	}
}
