/*
 * UI-thread owner of the main-thread trade collection view model that also reports ready status.
 */
using Common.Domain.Application.Ready;
using System;

namespace Mobile.ViewModels.Chart.Trades
{
	public interface IUIThreadTradeCollectionViewModel : IDisposable, IReadyStatusProvider
	{
		IMainThreadTradeCollectionViewModel MainThreadViewModel { get; }
	}
}
