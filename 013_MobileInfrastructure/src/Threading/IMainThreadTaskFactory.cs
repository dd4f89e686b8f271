using Mobile.ViewModels.Threading;

namespace Mobile.Infrastructure.Threading
{
	/// <summary>
	/// Starts tasks on the application's main thread.
	/// </summary>
	public interface IMainThreadTaskFactory : ITaskFactory
	{
	}
}
