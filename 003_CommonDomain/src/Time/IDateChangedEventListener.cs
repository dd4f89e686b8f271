/*
 * Callback for listeners registered on the clock service's date-changed event.
 */
namespace Common.Domain.Time
{
    public interface IDateChangedEventListener
    {
        void OnDateChanged();
    }
}
