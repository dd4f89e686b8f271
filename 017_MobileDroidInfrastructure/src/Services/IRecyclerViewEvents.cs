using Common.Domain.Application.Events;

namespace Mobile.Droid.Infrastructure.Services
{
    /// <summary>
    /// Scroll events of the app's lists, passed to the listeners of Event.
    /// </summary>
    public interface IRecyclerViewEvents
    {
        IEvent<IRecyclerEventsListener> Event { get; }

        void RaiseScrollChanged();
    }
}
