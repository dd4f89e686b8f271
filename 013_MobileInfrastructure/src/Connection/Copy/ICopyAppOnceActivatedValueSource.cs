using Common.Domain.ValueSources;

namespace Mobile.Infrastructure.Connection.Copy
{
	/// <summary>
	/// Becomes true once the Copy app has been activated and stays true.
	/// </summary>
	public interface ICopyAppOnceActivatedValueSource : IValueSource<bool>
	{
	}
}
