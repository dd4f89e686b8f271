/*
 * Exports one shared factory that builds a SymbolContextStopLossStateValueSource for each symbol
 * context passed to Create. The limited-risk account source and the per-symbol stop loss source
 * factory are injected once. They are handed to every source this factory creates, so all of those
 * sources share these two dependencies.
 */
using Common.Domain.ValueSources;
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Context;

namespace Mobile.ViewModels.Protection.StopLoss
{
    [Export(InstanceKind.Single, typeof (ISymbolContextStopLossStateValueSourceFactory))]
    public class SymbolContextStopLossStateValueSourceFactory : ISymbolContextStopLossStateValueSourceFactory
    {
        private readonly IIsLimitedRiskAccountEagerValueSource _isLimitedRiskAccountEagerValueSource;
        private readonly IFactory<Common.Domain.Symbols.ISymbol, Common.Domain.Protection.StopLoss.IStopLossStateValueSource> _stopLossStateValueSourceFactory;

        public SymbolContextStopLossStateValueSourceFactory(
            IIsLimitedRiskAccountEagerValueSource isLimitedRiskAccountEagerValueSource,
            IFactory<Common.Domain.Symbols.ISymbol, Common.Domain.Protection.StopLoss.IStopLossStateValueSource>
                stopLossStateValueSourceFactory)
        {
            _isLimitedRiskAccountEagerValueSource = isLimitedRiskAccountEagerValueSource;
            _stopLossStateValueSourceFactory = stopLossStateValueSourceFactory;
        }

        public ISymbolContextStopLossStateValueSource Create(ISymbolContext symbolContext)
        {
            // The context comes first in the constructor's arguments, followed by the two injected
            // dependencies unchanged; keep this order in step with that constructor.
            return new SymbolContextStopLossStateValueSource(symbolContext,
                                                             _isLimitedRiskAccountEagerValueSource,
                                                             _stopLossStateValueSourceFactory);
        }
    }
}
