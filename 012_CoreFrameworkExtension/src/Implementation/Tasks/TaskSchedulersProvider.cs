using System.Threading.Tasks;
using Core.Framework.Extension.Tasks;
using Core.Framework.Extension.Threading;

namespace Core.Framework.Extension.Implementation.Tasks
{
	/// <summary>
	/// One scheduler per thread kind, made once: the main thread and the UI thread run their tasks
	/// through their dispatchers, the thread pool through the default scheduler.
	/// </summary>
	public class TaskSchedulersProvider : ITaskSchedulersProvider
	{
		public TaskSchedulersProvider(IMainThreadDispatcher mainThreadDispatcher, IUIThreadDispatcher uiThreadDispatcher)
		{
			MainThread = new MainThreadTaskScheduler(mainThreadDispatcher);
			UIThread = new UIThreadTaskScheduler(uiThreadDispatcher);
		}

		public TaskScheduler MainThread { get; }

		public TaskScheduler ThreadPool => TaskScheduler.Default;

		public TaskScheduler UIThread { get; }
	}
}
