using Common.Domain.ValueSources;

namespace Mobile.Infrastructure.Blotter.Bootstrapper
{
	/// <summary>
	/// Becomes true once the Blotter app has been activated and stays true.
	/// </summary>
	public interface IBlotterAppOnceActivatedValueSource : IValueSource<bool>
	{
	}
}
