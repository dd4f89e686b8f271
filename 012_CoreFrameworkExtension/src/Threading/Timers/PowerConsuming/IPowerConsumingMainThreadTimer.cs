namespace Core.Framework.Extension.Threading.Timers.PowerConsuming
{
	/// <summary>
	/// A dispatcher timer that ticks on the main thread and keeps ticking whatever the application
	/// state, so it costs power while started.
	/// </summary>
	public interface IPowerConsumingMainThreadTimer : IDispatcherTimer
	{
	}
}
