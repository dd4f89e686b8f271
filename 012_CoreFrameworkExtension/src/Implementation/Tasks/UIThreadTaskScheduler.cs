using Core.Framework.Extension.Threading;

namespace Core.Framework.Extension.Implementation.Tasks
{
	/// <summary>
	/// Runs the tasks given to it on the UI thread, through its dispatcher.
	/// </summary>
	public class UIThreadTaskScheduler : ThreadDispatcherTaskScheduler
	{
		public UIThreadTaskScheduler(IUIThreadDispatcher uiThreadDispatcher)
			: base(uiThreadDispatcher)
		{
		}
	}
}
