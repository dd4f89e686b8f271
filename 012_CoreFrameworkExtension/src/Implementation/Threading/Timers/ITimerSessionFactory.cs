/*
 * Creates a timer session bound to a given thread dispatcher.
 */
using Core.Framework.Extension.Threading;

namespace Core.Framework.Extension.Implementation.Threading.Timers
{
	public interface ITimerSessionFactory
	{
		ITimerSession Create(IThreadDispatcher threadDispatcher);
	}
}
