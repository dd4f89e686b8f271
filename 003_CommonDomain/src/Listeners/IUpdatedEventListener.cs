/*
 * Listener called through OnUpdated; INotifyUpdatedEvent publishes to it.
 */
namespace Common.Domain.Listeners
{
	public interface IUpdatedEventListener
	{
		void OnUpdated();
	}
}
