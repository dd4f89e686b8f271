namespace Mobile.Infrastructure.Threading
{
	/// <summary>
	/// Runs actions on the application's main thread.
	/// </summary>
	public interface IMainThreadExecutor : IThreadExecutor
	{
	}
}
