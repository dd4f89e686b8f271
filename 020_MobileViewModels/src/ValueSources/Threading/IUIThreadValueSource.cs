using Common.Domain.ValueSources;

namespace Mobile.ViewModels.ValueSources.Threading
{
	/// <summary>
	/// A value source read on the UI thread that mirrors a main-thread source.
	/// </summary>
	public interface IUIThreadValueSource<out T> : IValueSource<T>
	{
	}
}
