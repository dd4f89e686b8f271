/*
 * History row contract for one historical trade. Plain values such as the symbol name, side, net
 * P/L and deal id sit beside thread-safe value sources for the symbol status, the formatted size
 * and the nullable opening and closing times. It keeps the source trade and a command for opening
 * details, and it is disposable.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Common.Domain.Symbols.SymbolStatus;
using Common.Domain;
using Common.ViewModels.Threading;
using Common.Domain.Trading.History;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Apps.TradeApp.History
{
    public interface IDealViewModel : IViewModelWithRaisePropertyChanged, INotifyPropertyChanged, IDisposable
    {
        string SymbolName { get; }
        IThreadSafeValueSourceViewModel<ISymbolStatus> SymbolStatus { get; }
        IThreadSafeValueSourceViewModel<string> FormattedSize { get; }
        TradeSide Side { get; }
        decimal NetPL { get; }
        IThreadSafeValueSourceViewModel<DateTime?> OpeningTime { get; }
        IThreadSafeValueSourceViewModel<DateTime?> ClosingTime { get; }
        long DealId { get; }

        [SuppressMessage("ReSharper", "VirtualMemberNeverOverridden.Global")]
        IHistoricalTrade HistoricalTrade { get; }

        [SuppressMessage("ReSharper", "VirtualMemberNeverOverridden.Global")]
        IMobileCommand ShowDealDetailsCommand { get; }
    }
}
