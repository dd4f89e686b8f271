namespace Core.Framework.Extension.Threading
{
	/// <summary>
	/// The dispatcher of the application's user interface thread.
	/// </summary>
	public interface IUIThreadDispatcher : IThreadDispatcher
	{
	}
}
