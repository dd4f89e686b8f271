using Common.Domain.Application.Events;
using Core.Framework.Extension.Threading;
using Mobile.Droid.Infrastructure.Services;

namespace Mobile.Droid.miriNex.Services
{
	/// <summary>
	/// Tells its listeners, on the UI thread, that one of the app's lists has scrolled.
	/// </summary>
	public class RecyclerViewEvents : IRecyclerViewEvents
	{
		private readonly Event<IRecyclerEventsListener> _event = new Event<IRecyclerEventsListener>(ThreadKind.UI);

		public IEvent<IRecyclerEventsListener> Event => _event;

		public void RaiseScrollChanged()
		{
			_event.ForEachListener(listener => listener.OnScrollChanged());
		}
	}
}
