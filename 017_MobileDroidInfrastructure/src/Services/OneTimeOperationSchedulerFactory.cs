/*
 * Builds one-time operation schedulers that share this factory's UI thread dispatcher; each
 * scheduler keeps its own set of done keys and uses the given label in its logs.
 */
using Core.Framework.Extension.Threading;

namespace Mobile.Droid.Infrastructure.Services
{
    public class OneTimeOperationSchedulerFactory : IOneTimeOperationSchedulerFactory
    {
        private readonly IUIThreadDispatcher _dispatcher;

        public OneTimeOperationSchedulerFactory(IUIThreadDispatcher dispatcher)
        {
            _dispatcher = dispatcher;
        }

        public IOneTimeOperationScheduler Create(string labelForLogs)
        {
            return new OneTimeOperationScheduler(labelForLogs, _dispatcher);
        }
    }
}
