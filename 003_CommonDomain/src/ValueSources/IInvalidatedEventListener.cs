/*
 * Declares a single callback that is called with no arguments when an invalidation is reported.
 */
namespace Common.Domain.ValueSources
{
	public interface IInvalidatedEventListener
	{
		void OnInvalidated();
	}
}
