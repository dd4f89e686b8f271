/*
 * Hands out a new Gsl distance wrapper for each symbol context. The wrapper receives the injected
 * symbol-to-value-source factory so it can build its own value source for the symbol.
 */
using Common.Domain.Symbols;
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.Providers.ValueSources;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.Gsl
{
    [Export(InstanceKind.PerDependency, typeof(ICurrentGslDistanceValueSourceWrapperFactory))]
    public class CurrentGslDistanceValueSourceWrapperFactory : ICurrentGslDistanceValueSourceWrapperFactory
    {
        private readonly IFactory<ISymbol, ICurrentGslDistanceValueSource> _gslDistanceScheduleMultiplierValueSourceFactory;

        public CurrentGslDistanceValueSourceWrapperFactory(IFactory<ISymbol, ICurrentGslDistanceValueSource> gslDistanceScheduleMultiplierValueSourceFactory)
        {
            _gslDistanceScheduleMultiplierValueSourceFactory = gslDistanceScheduleMultiplierValueSourceFactory;
        }

        public ICurrentGslDistanceValueSourceWrapper Create(ISymbolContext symbolContext)
        {
            // A new wrapper is returned on every call. The caller owns it, and the value sources
            // in this namespace dispose theirs in their own Dispose.
            return new CurrentGslDistanceValueSourceWrapper(symbolContext, _gslDistanceScheduleMultiplierValueSourceFactory);
        }
    }
}
