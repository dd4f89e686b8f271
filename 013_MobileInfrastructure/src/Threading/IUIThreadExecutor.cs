namespace Mobile.Infrastructure.Threading
{
	/// <summary>
	/// Runs actions on the UI thread.
	/// </summary>
	public interface IUIThreadExecutor : IThreadExecutor
	{
	}
}
