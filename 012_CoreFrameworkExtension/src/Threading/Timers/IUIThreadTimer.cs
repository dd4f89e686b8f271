namespace Core.Framework.Extension.Threading.Timers
{
	/// <summary>
	/// A dispatcher timer whose Tick is raised on the UI thread.
	/// </summary>
	public interface IUIThreadTimer : IDispatcherTimer
	{
	}
}
