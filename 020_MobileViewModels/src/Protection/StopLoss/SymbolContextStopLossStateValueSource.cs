/*
 * Gives the stop loss state for whatever symbol a symbol context holds. It delegates to an inner
 * per-symbol stop loss state source, which is recreated when the context's value changes.
 */
using Common.Domain.Protection.StopLoss;
using Common.Domain.ValueSources;
using Core.Container;
using Core.Framework.Extension.Exceptions;
using JetBrains.Annotations;
using Mobile.Domain.Context;

namespace Mobile.ViewModels.Protection.StopLoss
{
    public partial class SymbolContextStopLossStateValueSource : ValueSourcePerDependency<StopLossState>,
                                                                 ISymbolContextStopLossStateValueSource
    {
        private readonly IIsLimitedRiskAccountEagerValueSource _isLimitedRiskAccountEagerValueSource;
        private readonly IFactory<Common.Domain.Symbols.ISymbol, IStopLossStateValueSource> _stopLossStateValueSourceFactory;
        private readonly ISymbolContext _symbolContext;

        /// <summary>
        /// Marked CanBeNull; CalculateValue only reads it after a source has been created.
        /// </summary>
        [CanBeNull]
        private IStopLossStateValueSource _stopLossStateValueSource;

        private void OnSymbolContextValueChanged()
        {
            // Recreation must come before Invalidate, so the recalculation that follows reads the
            // source for the new symbol and not the previous one.
            RecreateStopLossStateValueSource();

            Invalidate();
        }

        protected override StopLossState CalculateValue()
        {
            // NotNull guards the nullable field before its Value is read.
            return _stopLossStateValueSource.NotNull().Value;
        }
    }
}
