/*
 * Target level view model that shows the distance in pips from the current quote to the target
 * price and opens the target action sheet. It tracks the chart's current symbol: when the symbol
 * wrapper is replaced, it moves its quote subscription to the new symbol. On each quote change or
 * replacement, it refreshes the calculated pips text. The pips come from a spot price chosen by
 * the target's direction and from the symbol's pip size.
 */
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Targets;
using Common.Domain.Trade.Calculations;
using Common.ViewModels.Charts.Targets;
using Common.ViewModels.Threading;
using Core.Framework.Extension.Exceptions;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Chart.Services;
using Mobile.ViewModels.Chart.Symbol;
using Mobile.ViewModels.Chart.Targets.ActionSheet;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.Targets
{
    public sealed class TargetLevelViewModel : MobileLevelViewModel, ITargetLevelViewModel
    {
        private readonly IPanelContext _panelContext;
        private readonly IPipsCalculationService _pipsCalculationService;
        private readonly IPipsFormatService _pipsFormatService;
        private readonly ICalculatedField<string> _pipsWithTitle;
        private readonly ISelectedTargetService _selectedTargetService;
        private readonly IChartSymbolWrapper _symbolWrapper;
        private readonly ITarget _target;
        private ISymbol _symbolModel;

        public TargetLevelViewModel(
            ITarget target,
            IPanelContext panelContext,
            ILevelViewModel levelViewModel,
            IPipsCalculationService pipsCalculationService,
            IPipsFormatService pipsFormatService,
            ISelectedTargetService selectedTargetService,
            IMobileRelayCommandFactory mobileRelayCommandFactory) : base(panelContext, levelViewModel)
        {
            _target = target;
            _panelContext = panelContext;
            _pipsCalculationService = pipsCalculationService;
            _pipsFormatService = pipsFormatService;
            _selectedTargetService = selectedTargetService;

            _symbolWrapper = panelContext.ChartContext.SymbolWrapper;
            _symbolModel = _symbolWrapper.MainThreadSymbolModel;
            // Calculated field named after PipsWithTitle; Refresh recomputes it through
            // FormatPipsWithTitle.
            _pipsWithTitle = CalculatedFields.CreateCalculatedField(this, nameof(PipsWithTitle), FormatPipsWithTitle);

            ShowActionSheetCommand = mobileRelayCommandFactory.Create(ShowActionSheet);

            _symbolWrapper.MainThreadReplaced += OnMainThreadSymbolWrapperReplaced;
            // The symbol can be absent; in that case no quotes are watched until the wrapper is
            // replaced.
            if (_symbolModel != null)
                _symbolModel.QuotesChanged += OnQuotesChanged;
        }

        private decimal? SpotPrice
        {
            get
            {
                // Both quotes must be present, even though only one of them is used.
                if (_symbolModel == null || !_symbolModel.Ask.HasValue || !_symbolModel.Bid.HasValue)
                    return null;

                // A rising target is measured from the ask, a falling one from the bid.
                return _target.IsRising.NotNull() ? _symbolModel.Ask.Value.Value : _symbolModel.Bid.Value.Value;
            }
        }

        private decimal? PipDistance
        {
            get
            {
                var spotPrice = SpotPrice;
                // A missing symbol or quote gives null rather than a number, and
                // FormatPipsWithTitle passes that null on to the formatter.
                if (_symbolModel == null || !spotPrice.HasValue)
                    return null;

                return _pipsCalculationService.CalculateProfitInPips(_target.IsRising.NotNull(),
                    spotPrice.Value,
                    _target.TargetPrice.NotNull(),
                    _symbolModel.DigitsInfo.PipSize);
            }
        }

        public IMobileCommand ShowActionSheetCommand { get; }

        public string PipsWithTitle => _pipsWithTitle.Value;

        private void ShowActionSheet()
        {
            // The selected target is stored in the shared service before the sheet selection
            // switches to the target action sheet.
            _selectedTargetService.Target = _target;
            _panelContext.ChartContext.ThreadSafeChartContext.SelectedSheetContext.SetValue(SelectedSheet
                .TargetActionSheet);
        }

        private void OnMainThreadSymbolWrapperReplaced()
        {
            // The old symbol's handler is removed first, so a replaced symbol no longer refreshes
            // this level.
            if (_symbolModel != null)
                _symbolModel.QuotesChanged -= OnQuotesChanged;

            _symbolModel = _symbolWrapper.MainThreadSymbolModel;

            if (_symbolModel != null)
                _symbolModel.QuotesChanged += OnQuotesChanged;

            // Refreshed even without a new quote, since the symbol and its pip size may have
            // changed.
            _pipsWithTitle.Refresh();
        }

        private void OnQuotesChanged(QuoteType obj)
        {
            _pipsWithTitle.Refresh();
        }


        private string FormatPipsWithTitle()
        {
            return _symbolModel == null
                ? null
                : _pipsFormatService.FormatPipsWithTitle(_symbolModel.DigitsInfo, PipDistance);
        }

        public override void Dispose()
        {
            // Releases the wrapper and quote subscriptions and the command before the empty base
            // Dispose.
            _symbolWrapper.MainThreadReplaced -= OnMainThreadSymbolWrapperReplaced;
            if (_symbolModel != null)
                _symbolModel.QuotesChanged -= OnQuotesChanged;
            
            ShowActionSheetCommand.Dispose();
            
            base.Dispose();
        }
    }
}
