using System.Threading.Tasks;
using Core.Framework.Extension.Tasks;

namespace Client.Tests.Connection
{
    /// <summary>
    /// Every thread kind on the default scheduler: the pipelines' work runs on the thread pool.
    /// </summary>
    public sealed class DefaultTaskSchedulers : ITaskSchedulersProvider
    {
        public TaskScheduler MainThread => TaskScheduler.Default;
        public TaskScheduler ThreadPool => TaskScheduler.Default;
        public TaskScheduler UIThread => TaskScheduler.Default;
    }
}
