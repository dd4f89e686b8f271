using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.Domain.Tutorial;
using Mobile.ViewModels.Threading;
using Mobile.ViewModels.Tutorial;
using Mobile.ViewModels.ValueSources;
using Common.Domain.Extensions;
using Common.Domain.Trade.Swap;
using Common.Domain.Trading.Positions.Aggregation;
using Common.ViewModels.Command;
using Common.ViewModels.Extensions;

namespace Mobile.ViewModels.Apps.TradeApp.Positions
{
    /// <summary>
    /// Positions tab bound to the current symbol context; a symbol change refreshes both the flat
    /// and the aggregated lists.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(ISymbolPositionsTabViewModel), typeof(SymbolPositionsTabViewModel))]
    public class SymbolPositionsTabViewModel : PositionsTabViewModelBase, ISymbolPositionsTabViewModel
    {
        private readonly ISymbolContext _symbolContext;

        public IEnumerable<TutorialStep> SupportedSteps { get; }

        [SuppressMessage("ReSharper", "TooManyDependencies")]
        [SuppressMessage("ReSharper", "TooManyArguments")]
        [ImportingConstructor]
        public SymbolPositionsTabViewModel(
            ISymbolContext symbolContext,
            ISwapValueSourceFactory swapValueSourceFactory,
            IUserOffsetTimeValueSourceFactory userOffsetTimeValueSourceFactory,
            IStrategyCommandFactory strategyCommandFactory,
            IDateTimeViewModelFactory dateTimeViewModelFactory,
            ITutorialAvailabilityValueSource tutorialAvailabilityValueSource) :
            base(
                swapValueSourceFactory,
                userOffsetTimeValueSourceFactory,
                strategyCommandFactory,
                dateTimeViewModelFactory,
                tutorialAvailabilityValueSource)
        {
            _symbolContext = symbolContext;
            // Unsubscribed in Dispose before the base is disposed.
            _symbolContext.ValueChanged += SymbolContextOnValueChanged;
        }

        private void SymbolContextOnValueChanged()
        {
            FilteredPositions.Refresh();
            FilteredAggregatedPositions.Refresh();
        }

        public override void Dispose()
        {
            _symbolContext.ValueChanged -= SymbolContextOnValueChanged;
            base.Dispose();
        }
    }
}
