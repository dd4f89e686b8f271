namespace Core.Framework.Extension.Threading
{
	/// <summary>
	/// The dispatcher of the application's main thread.
	/// </summary>
	public interface IMainThreadDispatcher : IThreadDispatcher
	{
	}
}
