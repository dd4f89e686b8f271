/*
 * Receives a call when the scroll of a recycler changes.
 */
namespace Mobile.Droid.Infrastructure.Services
{
    public interface IRecyclerEventsListener
    {
        void OnScrollChanged();
    }
}
