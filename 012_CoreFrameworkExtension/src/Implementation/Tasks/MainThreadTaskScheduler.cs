using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Core.Framework.Extension.Threading;

namespace Core.Framework.Extension.Implementation.Tasks
{
	/// <summary>
	/// Runs the tasks given to it on the application's main thread, through its dispatcher. A task
	/// is never run inline on the caller's thread.
	/// </summary>
	public class MainThreadTaskScheduler : TaskScheduler
	{
		private readonly IMainThreadDispatcher _mainThreadDispatcher;

		public MainThreadTaskScheduler(IMainThreadDispatcher mainThreadDispatcher)
		{
			_mainThreadDispatcher = mainThreadDispatcher;
		}

		protected override void QueueTask(Task task)
		{
			_mainThreadDispatcher.ExecuteAsync(() => TryExecuteTask(task), DispatcherPriority.Middle, CancellationToken.None);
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
