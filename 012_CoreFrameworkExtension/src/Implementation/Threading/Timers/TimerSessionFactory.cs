/*
 * Makes a new TimerSession per call, bound to the dispatcher passed in. Nothing is cached or
 * shared between calls.
 */
using Core.Framework.Extension.Threading;

namespace Core.Framework.Extension.Implementation.Threading.Timers
{
    public class TimerSessionFactory : ITimerSessionFactory
    {
        public ITimerSession Create(IThreadDispatcher threadDispatcher)
        {
            return new TimerSession(threadDispatcher);
        }
    }
}
