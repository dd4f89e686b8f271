using System;
using JetBrains.Annotations;

namespace Mobile.Infrastructure.Services
{
	/// <summary>
	/// provides information about the state of the first view being actiavted and shown on the screen.
	/// </summary>
	public interface IFirstViewShownProvider: IDisposable
    {
	    /// <summary>
	    /// fired when <see cref="IsShown"/> value has changed from false to true.
	    /// Is always fired in UIThread/MainThread.
	    ///
	    /// Is executed once and then stays true forever.
	    /// 
	    /// At the point of firing the event <see cref="IsShown"/> will always give true.
	    /// </summary>
		event Action IsShownChanged;

		/// <summary>
		/// true if the first view is shown. Always false by default.
		/// see <see cref="IsShownChanged"/> for data update event.
		/// </summary>
		bool IsShown { get; }
    }
}
