/*
 * Gives access to a panel's main-thread drawing view model collection, either directly through a
 * property or asynchronously with a cancellation token. The object is disposable.
 */
using System;
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;

namespace Mobile.ViewModels.Chart.Panels.Drawings
{
	public interface IUIThreadDrawingViewModelCollection : IDisposable
	{
		IMainThreadDrawingViewModelCollection MainThreadViewModel { get; }

		Task<IMainThreadDrawingViewModelCollection> GetMainThreadViewModelAsync(IPublicCancellationToken cancellationToken);
	}
}
