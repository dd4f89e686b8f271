/*
 * Holds the details for one position on the chart: selection state, trade side, pips with a title,
 * formatted size, and net profit with a sign prefix. Three events drive it: Updated refreshes the
 * trade side, Recalculated refreshes the pips text, and a selection change on the main thread
 * refreshes IsSelected. Size and profit come from their own value sources, wrapped as thread-safe
 * view models. Dispose detaches the three handlers and disposes both wrapped view models.
 */
using Common.Domain;
using Common.Domain.Trading.Positions;
using Common.ViewModels.Threading;
using Core.Container.Attributes;
using Core.Framework.Extension.Connection;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Services;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Chart.Trades.Positions.EntryPrice.Details
{
    [Export(InstanceKind.PerDependency, "Chart", typeof(IPositionDetailsViewModel))]
    public class PositionDetailsViewModel : ViewModel, IPositionDetailsViewModel
    {
        private readonly IChartContext _chartContext;
        private readonly ICalculatedField<bool> _isSelectedField;
        private readonly IPipsFormatService _pipsFormatService;
        private readonly ICalculatedField<string> _pipsWithTitle;
        private readonly IPosition _position;
        private readonly ICalculatedField<TradeSide> _tradeSide;

        public PositionDetailsViewModel(
            IPosition position,
            IPanelContext panelContext,
            IPipsFormatService pipsFormatService,
            IFormattedPositionSizeValueSourceFactory formattedPositionSizeValueSourceFactory,
            IProfitFormattedWithPrefixValueSourceFactory profitFormattedWithPrefixValueSourceFactory)
        {
            _position = position;
            _pipsFormatService = pipsFormatService;
            _chartContext = panelContext.ChartContext;

            // Both sources are created for this position and owned here. The thread-safe wrappers
            // are what Dispose releases.
            FormattedSizeViewModel = formattedPositionSizeValueSourceFactory.Create(_position).ToThreadSafeViewModel();
            ProfitFormattedWithPrefixViewModel = profitFormattedWithPrefixValueSourceFactory.Create(_position).ToThreadSafeViewModel();

            // IsSelected compares the selected trade's id with the position's id. With no
            // selection, ?. yields null, so the lambda does not throw.
            _isSelectedField = CalculatedFields.CreateCalculatedField(this, nameof(IsSelected), () =>
                _chartContext.ThreadSafeChartContext.SelectedTradeContext.MainThreadValue?.Id == _position.Id);

            _tradeSide = CalculatedFields.CreateCalculatedField(this, nameof(TradeSide), () =>
                _position.TradeSide);

            // The pips text is formatted with the symbol's digits info, and it depends on
            // Recalculated rather than Updated.
            _pipsWithTitle = CalculatedFields.CreateCalculatedField(this, nameof(PipsWithTitle), FormatPipsWithTitle);

            _position.Updated += OnPositionUpdated;
            _position.Recalculated += OnPositionRecalculated;
            _chartContext.ThreadSafeChartContext.SelectedTradeContext.ChangedInMainThread += OnSelectedTradeChanged;
        }

        public bool IsSelected => _isSelectedField.Value;
        public TradeSide TradeSide => _tradeSide.Value;
        public string PipsWithTitle => _pipsWithTitle.Value;
        public IThreadSafeValueSourceViewModel<string> FormattedSizeViewModel { get; }
        public IThreadSafeValueSourceViewModel<string> ProfitFormattedWithPrefixViewModel { get; }

        private void OnSelectedTradeChanged()
        {
            _isSelectedField.Refresh();
        }

        private void OnPositionRecalculated(IPosition position)
        {
            // Only the pips text follows Recalculated; trade side and selection are refreshed by
            // their own events.
            _pipsWithTitle.Refresh();
        }

        private string FormatPipsWithTitle()
        {
            return _pipsFormatService.FormatPipsWithTitle(_position.Symbol.DigitsInfo, _position.Pips);
        }

        private void OnPositionUpdated(IPosition position)
        {
            _tradeSide.Refresh();
        }

        public void Dispose()
        {
            _position.Updated -= OnPositionUpdated;
            _position.Recalculated -= OnPositionRecalculated;
            _chartContext.ThreadSafeChartContext.SelectedTradeContext.ChangedInMainThread -= OnSelectedTradeChanged;

            FormattedSizeViewModel.Dispose();
            ProfitFormattedWithPrefixViewModel.Dispose();
        }
    }
}
