/*
 * Contract for one pending order row. It exposes thread-safe sources for symbol status, formatted
 * size and nullable open time. It also carries a nullable distance, the symbol name, the trade
 * side with order type, the order id, and cancel and modify commands, and it is disposable.
 */
using System;
using System.ComponentModel;
using Common.Domain.Symbols;
using Common.Domain.Symbols.SymbolStatus;
using Common.ViewModels.Threading;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Apps.TradeApp.Orders
{
	public interface IOrderViewModel : IViewModelWithRaisePropertyChanged, INotifyPropertyChanged, IDisposable
	{
		IThreadSafeValueSourceViewModel<ISymbolStatus> SymbolStatus { get; }

		decimal? Distance { get; }

		IThreadSafeValueSourceViewModel<string> FormattedSize { get; }

		IThreadSafeValueSourceViewModel<DateTime?> OpenTime { get; }

		ICancelPendingOrderCommand CancelOrderCommand { get; }

		string SymbolName { get; }

		TradeSideAndOrderType TradeSideAndOrderType { get; }

		long OrderId { get; }

		IMobileCommand ModifyPendingOrderCommand { get; }
	}
}
