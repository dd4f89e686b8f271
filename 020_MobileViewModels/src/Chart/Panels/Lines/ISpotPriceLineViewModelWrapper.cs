/*
 * Disposable wrapper that exposes a UI-thread price line view model.
 */
using System;

namespace Mobile.ViewModels.Chart.Panels.Lines
{
	public interface ISpotPriceLineViewModelWrapper : IDisposable
	{
		IUIThreadPriceLineViewModel UIThreadPriceLineViewModel { get; }
	}
}
