/*
 * Row view model for one position. The constructor hooks the position's Updated and ProfitChanged
 * events and builds thread-safe sources for symbol status and entry time, plus a formatted size.
 * It also creates calculated fields for side, net profit, profit sign and entry price, a close
 * command that asks for confirmation, and a command that opens the modify-position screen. A
 * profit change refreshes only the two profit fields. A general update refreshes side and price,
 * rebuilds the formatted size and raises change for all properties. Dispose runs once.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.CrossDomain;
using Mobile.Domain.Properties.Calculations;
using Mobile.ViewModels.Apps.TradeApp.Positions.Modify;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Threading;
using Mobile.ViewModels.ValueSources;
using Mobile.ViewModels.ValueSources.Threading;
using Common.Domain;
using Common.Domain.Symbols.SymbolStatus.Factories;
using Common.Domain.Trade.Calculations;
using Common.Domain.Trading.Parameters;
using Common.Domain.Trading.Positions;
using Common.ViewModels.Threading;

namespace Mobile.ViewModels.Apps.TradeApp.Positions
{
    [Export(InstanceKind.PerDependency, typeof(IPositionViewModel), typeof(PositionViewModel))]
    public class PositionViewModel : ViewModel, IPositionViewModel
    {
        private readonly IFormattedSizeValueSourceViewModelFactory _formattedSizeValueSourceViewModelFactory;
        private readonly INavigationService _navigationService;
        private readonly ICalculatedField<decimal?> _netProfit;
        private readonly ICalculatedField<ProfitSign> _netProfitSign;
        private readonly ICalculatedField<decimal> _price;
        private readonly ICalculatedField<TradeSide> _side;
        private bool _isDisposed;

        [ImportingConstructor]
        [SuppressMessage("ReSharper", "TooManyArguments")]
        public PositionViewModel(
            INavigationCommandFactory navigationCommandFactory,
            IPosition position,
            ISymbolStatusValueSourceFactory symbolStatusValueSourceFactory,
            IUserOffsetTimeValueSourceFactory userOffsetTimeValueSourceFactory,
            IFormattedSizeValueSourceViewModelFactory formattedSizeValueSourceViewModelFactory,
            INavigationService navigationService,
            IPositionTradingCommandsFactory positionTradingCommandsFactory)
        {
            Position = position;
            Position.Updated += PositionUpdated;
            Position.ProfitChanged += PositionProfitChanged;
            _formattedSizeValueSourceViewModelFactory = formattedSizeValueSourceViewModelFactory;
            _navigationService = navigationService;


            var symbolStatusValueSource = symbolStatusValueSourceFactory.CreateValueSource(Position.Symbol);
            SymbolStatus =
                symbolStatusValueSource.ToThreadSafeViewModel();


            EntryTime =
                userOffsetTimeValueSourceFactory.CreateViewModel(
                    Position.OpenTime);


            // The symbol name is copied once and is not refreshed on Updated.
            SymbolName = Position.SymbolName;

            // The formatted size depends on both the symbol and the size, so it is rebuilt rather
            // than refreshed. It is first built here, while FormattedSize is still null.
            RecreateSizeViewModel();

            // Each calculated field is tied to this view model under the name of the property it
            // backs. Its lambda reads the live position, and the event handlers below call Refresh
            // when the position changes.
            _side = CalculatedFields.CreateCalculatedField(
                this,
                nameof(Side),
                () => Position.TradeSide);
            _netProfit = CalculatedFields.CreateCalculatedField(
                this,
                nameof(NetProfit),
                () => Position.Profits.NetProfit);
            _netProfitSign = CalculatedFields.CreateCalculatedField(
                this,
                nameof(NetProfitSign),
                () => Position.NetProfitSign);
            _price = CalculatedFields.CreateCalculatedField(
                this,
                nameof(Price),
                () => Position.EntryPrice);
            // Each row passes its own new PositionCommandExecutionContext to the close command.
            CloseWithDialogCommand =
                positionTradingCommandsFactory.CreateClosePositionConfirmationCommand(
                    Position,
                    new PositionCommandExecutionContext(),
                    "tradeWatch_Close",
                    default(VwapCalculationMode));
            ShowPositionDetailsCommand =
                navigationCommandFactory.Create(ShowPositionDetails);
        }

        public IThreadSafeValueSourceViewModel<string> FormattedSize { get; private set; }

        public ProfitSign NetProfitSign => _netProfitSign.Value;

        public TradeSide Side => _side.Value;


        public decimal? NetProfit => _netProfit.Value;

        public string SymbolName { get; }


        public IThreadSafeValueSourceViewModel<DateTime?> EntryTime { get; }

        public IThreadSafeValueSourceViewModel<Common.Domain.Symbols.SymbolStatus.ISymbolStatus> SymbolStatus { get; }

        public decimal Price => _price.Value;

        public IPosition Position { get; }

        public IClosePositionConfirmationCommand CloseWithDialogCommand { get; }

        public IMobileCommand ShowPositionDetailsCommand { get; }


        /// <summary>
        /// The modify screen receives the id and symbol name, from which it builds its own watched
        /// contexts; it does not receive this IPosition instance.
        /// </summary>
        private void ShowPositionDetails()
        {
            var parameters = new ModifyPositionTabbedViewModelParameters
            {
                PositionId = Position.Id,
                SymbolName = SymbolName
            };
            _navigationService.Push(typeof(ModifyPositionTabbedViewModel), parameters);
        }

        private void PositionProfitChanged()
        {
            _netProfit.Refresh();
            _netProfitSign.Refresh();
        }

        /// <summary>
        /// The event argument is ignored; all values are read again from the Position held here.
        /// </summary>
        private void PositionUpdated(IPosition _)
        {
            _side.Refresh();
            _price.Refresh();
            RecreateSizeViewModel();
            RaiseAllPropertiesChanged();
        }

        /// <summary>
        /// The previous size source is disposed before it is replaced. FormattedSize has a private
        /// setter, so after each rebuild the view relies on RaiseAllPropertiesChanged in
        /// PositionUpdated to pick up the new instance.
        /// </summary>
        private void RecreateSizeViewModel()
        {
            FormattedSize?.Dispose();
            FormattedSize = _formattedSizeValueSourceViewModelFactory.Create(
                Position.Symbol,
                Position.Size);
        }

        /// <summary>
        /// The _isDisposed flag makes any second call a no-op, so commands and value sources are
        /// never disposed twice.
        /// </summary>
        public void Dispose()
        {
            if (_isDisposed)
            {
                return;
            }

            _isDisposed = true;

            ShowPositionDetailsCommand.Dispose();
            CloseWithDialogCommand.Dispose();
            FormattedSize?.Dispose();
            SymbolStatus.Dispose();
            EntryTime.Dispose();
            Position.Updated -= PositionUpdated;
            Position.ProfitChanged -= PositionProfitChanged;
        }
    }
}
