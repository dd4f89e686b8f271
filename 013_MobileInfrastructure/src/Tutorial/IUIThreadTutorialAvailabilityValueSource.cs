using Common.Domain.ValueSources;

namespace Mobile.Infrastructure.Tutorial
{
	/// <summary>
	/// Whether the tutorial is available, read on the UI thread.
	/// </summary>
	public interface IUIThreadTutorialAvailabilityValueSource : IValueSource<bool>
	{
	}
}
