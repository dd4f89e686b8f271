using Core.Framework.Extension.Threading;

namespace Core.Framework.Extension.Implementation.Tasks
{
	/// <summary>
	/// Runs the tasks given to it on the application's main thread, through its dispatcher.
	/// </summary>
	public class MainThreadTaskScheduler : ThreadDispatcherTaskScheduler
	{
		public MainThreadTaskScheduler(IMainThreadDispatcher mainThreadDispatcher)
			: base(mainThreadDispatcher)
		{
		}
	}
}
