/*
 * Supplies the number of decimal places for a chart scale as a UI-thread value source. The
 * precision is computed by IScalePrecisionCalculator from the current symbol's digits info and the
 * metadata of every indicator instance on the chart. Symbol replacement and changes to the
 * indicator collection mark the value stale, so that a later read goes through CalculateValue
 * again.
 */
using System.Linq;
using Core.Container.Attributes;
using Mobile.AlgoModel.Chart;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Panels.Indicators;
using Common.Domain.ValueSources;
using Mobile.ViewModels.Extensions;

namespace Mobile.ViewModels.Chart.Panels.ScalePrecision
{
    /// <summary>
    /// The registration is per dependency, so each consumer gets its own instance with its own
    /// event subscriptions, which Dispose must remove.
    /// </summary>
    [Export(InstanceKind.PerDependency, "Chart", typeof(IScalePrecisionValueSource))]
    public class ScalePrecisionValueSource : UIThreadValueSourceBase<int>, IScalePrecisionValueSource
    {
        private readonly IChartContext _chartContext;
        private readonly IScalePrecisionCalculator _scalePrecisionCalculator;
        private readonly IUIThreadIndicatorInstanceRepository _uiThreadIndicatorInstanceRepository;

        public ScalePrecisionValueSource(IUIThreadIndicatorInstanceRepository uiThreadIndicatorInstanceRepository,
            IChartContext chartContext, IScalePrecisionCalculator scalePrecisionCalculator)
        {
            _uiThreadIndicatorInstanceRepository = uiThreadIndicatorInstanceRepository;
            _chartContext = chartContext;
            _scalePrecisionCalculator = scalePrecisionCalculator;

            // A new symbol can have a different digits info, so the precision is invalidated.
            _chartContext.SymbolWrapper.UIThreadReplaced += OnSymbolUIThreadReplaced;
            // Adding or removing an indicator changes the set of metadata the precision depends on.
            _uiThreadIndicatorInstanceRepository.Instances.Changed += Invalidate;
        }

        private void OnSymbolUIThreadReplaced()
        {
            Invalidate();
        }

        protected override int CalculateValue()
        {
            // When no symbol is loaded, this is null, and the calculator receives null digits
            // info.
            var digitsInfo = _chartContext.SymbolWrapper.UIThreadSymbol?.DigitsInfo;
            // The metadata array is materialised so the calculator gets a stable snapshot of the
            // instances present at this moment.
            var indicatorMetadatas = _uiThreadIndicatorInstanceRepository.Instances
                .Select(i => i.Settings.Metadata)
                .ToArray();
            return _scalePrecisionCalculator.GetScalePrecision(indicatorMetadatas, digitsInfo);
        }

        /// <summary>
        /// Both handlers are detached before base.Dispose, so the long-lived chart context and
        /// repository stop calling into a disposed source.
        /// </summary>
        public override void Dispose()
        {
            _chartContext.SymbolWrapper.UIThreadReplaced -= OnSymbolUIThreadReplaced;
            _uiThreadIndicatorInstanceRepository.Instances.Changed -= Invalidate;
            base.Dispose();
        }
    }
}
