/*
 * Groups the six symbol property provider factories that come in through the constructor and
 * exposes them as one ordered sequence. SymbolInfoProvidersFactory reads that sequence and calls
 * each factory for a symbol, so the order here sets the order of the provider groups. The class
 * holds no state other than the factories it receives.
 */
using System.Collections.Generic;
using Common.Domain.Symbols;
using Common.ViewModels.SymbolInfo.Providers.Base;
using Common.ViewModels.SymbolInfo.Providers.Fix;
using Common.ViewModels.SymbolInfo.Providers.Positions;
using Common.ViewModels.SymbolInfo.Providers.Size;
using Common.ViewModels.SymbolInfo.Providers.Swap;
using Core.Container;
using Core.Container.Attributes;

namespace Common.ViewModels.SymbolInfo.Providers.Factories
{
    [Export(InstanceKind.Single, typeof(ISymbolInfoProvidersFactoryConfiguration))]
    public class SymbolInfoProvidersFactoryConfiguration : ISymbolInfoProvidersFactoryConfiguration
    {
        private readonly IFactory<ISymbol, IBasePropertiesProvider> _basePropertiesProviderFactory;
        private readonly IFactory<ISymbol, ISymbolSizePropertiesProvider> _symbolSizePropertiesProviderFactory;
        private readonly IFactory<ISymbol, ISwapPropertiesProvider> _swapPropertiesProviderFactory;
        private readonly IFactory<ISymbol, IPositionsPropertiesProvider> _positionsPropertiesProviderFactory;
        private readonly IFactory<ISymbol, ISymbolFixPropertiesProvider> _symbolFixPropertiesProviderFactory;
        private readonly IFactory<ISymbol, IStopLossTakeProfitPropertiesProvider> _stopLossTakeProfitPropertiesProvider;

        public SymbolInfoProvidersFactoryConfiguration(IFactory<ISymbol, IBasePropertiesProvider> basePropertiesProviderFactory,
            IFactory<ISymbol, ISymbolSizePropertiesProvider> symbolSizePropertiesProviderFactory,
            IFactory<ISymbol, ISwapPropertiesProvider> swapPropertiesProviderFactory,
            IFactory<ISymbol, IPositionsPropertiesProvider> positionsPropertiesProviderFactory,
            IFactory<ISymbol, ISymbolFixPropertiesProvider> symbolFixPropertiesProviderFactory,
            IFactory<ISymbol, IStopLossTakeProfitPropertiesProvider> stopLossTakeProfitPropertiesProvider)
        {
            _basePropertiesProviderFactory = basePropertiesProviderFactory;
            _symbolSizePropertiesProviderFactory = symbolSizePropertiesProviderFactory;
            _swapPropertiesProviderFactory = swapPropertiesProviderFactory;
            _positionsPropertiesProviderFactory = positionsPropertiesProviderFactory;
            _symbolFixPropertiesProviderFactory = symbolFixPropertiesProviderFactory;
            _stopLossTakeProfitPropertiesProvider = stopLossTakeProfitPropertiesProvider;
        }

        /// <summary>
        /// This is an iterator, so each read of the property walks the fields again and yields the
        /// same six factories. Each specific factory is handed out as an IFactory of the general
        /// provider type, which compiles only because IFactory is covariant in its result.
        /// </summary>
        public IEnumerable<IFactory<ISymbol, ISymbolPropertiesProvider>> AllFactories
        {
            get
            {
                // The order is base, size, stop loss/take profit, swap, positions, fix. It does
                // not follow the constructor's parameter order, so reorder these lines, not the
                // fields, to move a group.
                yield return _basePropertiesProviderFactory;
                yield return _symbolSizePropertiesProviderFactory;
                yield return _stopLossTakeProfitPropertiesProvider;
                yield return _swapPropertiesProviderFactory;
                yield return _positionsPropertiesProviderFactory;
                yield return _symbolFixPropertiesProviderFactory;
            }
        }
    }
}
