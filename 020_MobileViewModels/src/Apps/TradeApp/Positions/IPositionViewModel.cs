/*
 * Describes a row view model for a single open position that wraps the IPosition domain object
 * with display values. Size, entry time and symbol status come through thread-safe value source
 * view models, while profit, side and price are plain properties. Closing goes through a
 * confirmation command, and a separate command shows position details.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Positions
{
    using System;
    using Commands;
    using Common.Domain;
    using Common.Domain.Symbols.SymbolStatus;
    using Common.Domain.Trading.Positions;
    using Common.ViewModels.Threading;
    using Mobile.ViewModels.ValueSources.Threading;

    public interface IPositionViewModel : IViewModelWithRaisePropertyChanged, IDisposable
    {
        string SymbolName { get; }
        IThreadSafeValueSourceViewModel<string> FormattedSize { get; }
        TradeSide Side { get; }

        decimal? NetProfit { get; }
        ProfitSign NetProfitSign { get; }

        IThreadSafeValueSourceViewModel<DateTime?> EntryTime { get; }
        IThreadSafeValueSourceViewModel<ISymbolStatus> SymbolStatus { get; }
        IPosition Position { get; }
        /// <summary>
        /// Non-nullable here, unlike NetProfit and the Price of the aggregated position view model.
        /// </summary>
        decimal Price { get; }

        IClosePositionConfirmationCommand CloseWithDialogCommand { get; }
        IMobileCommand ShowPositionDetailsCommand { get; }
    }
}
