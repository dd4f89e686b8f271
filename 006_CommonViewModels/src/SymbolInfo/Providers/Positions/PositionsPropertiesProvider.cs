/*
 * Adds two rows for a symbol, buy positions and then sell positions. Each row pairs a constant
 * localized header with a live "count (volume)" value source from the injected factory. Because
 * the values come from value sources, they can update without the rows themselves being rebuilt.
 */
using System.Collections.Generic;
using Common.Domain;
using Common.Domain.Symbols;
using Common.Domain.Trading.Positions;
using Common.Domain.ValueSources;
using Common.ViewModels.Extensions;
using Common.ViewModels.Formatting;
using Common.ViewModels.Services.AssetClass;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;

namespace Common.ViewModels.SymbolInfo.Providers.Positions
{
    [Export(InstanceKind.PerDependency, typeof(IPositionsPropertiesProvider))]
    public class PositionsPropertiesProvider : SymbolPropertiesProviderBase, IPositionsPropertiesProvider
    {
        private readonly IPositionsCountWithVolumeValueSourceFactory _positionsCountWithVolumeValueSourceFactory;
        private readonly ISymbolPropertyViewModelFactory _symbolPropertyViewModelFactory;

        public PositionsPropertiesProvider(ISymbol symbolModel, IPositionsCountWithVolumeValueSourceFactory positionsCountWithVolumeValueSourceFactory,
            ISymbolPropertyViewModelFactory symbolPropertyViewModelFactory) : base(symbolModel)
        {
            _positionsCountWithVolumeValueSourceFactory = positionsCountWithVolumeValueSourceFactory;
            _symbolPropertyViewModelFactory = symbolPropertyViewModelFactory;
            UpdateProperties();
        }

        /// <summary>
        /// Each run creates two new value sources, one per trade side. Buy always comes before
        /// sell.
        /// </summary>
        protected override IEnumerable<ISymbolPropertyViewModel> CreateProperties()
        {
            var buyPositionsCountValueSource = _positionsCountWithVolumeValueSourceFactory.Create(SymbolModel, TradeSide.Buy);
            var sellPositionsCountValueSource = _positionsCountWithVolumeValueSourceFactory.Create(SymbolModel, TradeSide.Sell);
            yield return _symbolPropertyViewModelFactory.Create(new ConstantValueSource<string>(MobileStrings.BuyPositions), buyPositionsCountValueSource);
            yield return _symbolPropertyViewModelFactory.Create(new ConstantValueSource<string>(MobileStrings.SellPositions), sellPositionsCountValueSource);
        }
    }
}
