using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Core.Framework.Extension.Threading;

namespace Core.Framework.Extension.Implementation.Tasks
{
	/// <summary>
	/// Runs the tasks given to it on the thread of its dispatcher. A task is never run inline on the
	/// caller's thread.
	/// </summary>
	public abstract class ThreadDispatcherTaskScheduler : TaskScheduler
	{
		private readonly IThreadDispatcher _threadDispatcher;

		protected ThreadDispatcherTaskScheduler(IThreadDispatcher threadDispatcher)
		{
			_threadDispatcher = threadDispatcher;
		}

		protected override void QueueTask(Task task)
		{
			_threadDispatcher.ExecuteAsync(() => TryExecuteTask(task), DispatcherPriority.Middle, CancellationToken.None);
		}

		protected override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued)
		{
			return false;
		}

		protected override IEnumerable<Task> GetScheduledTasks()
		{
			return Enumerable.Empty<Task>();
		}
	}
}
