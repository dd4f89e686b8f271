/*
 * Produces a text value of the form "count (volume)" for the open positions on one symbol and one
 * trade side. It is marked stale whenever the position collection changes or the asset class's
 * trading mode changes. The factory below fills in the asset class settings for the symbol and
 * shares its own repository and formatter with each value source it builds. Dispose detaches both
 * listeners that the constructor attached.
 */
using System.Linq;
using Common.Domain;
using Common.Domain.Extensions;
using Common.Domain.Repositories.Collections;
using Common.Domain.Symbols;
using Common.Domain.Trading.Positions;
using Common.Domain.ValueSources;
using Common.ViewModels.Formatting;
using Common.ViewModels.Services.AssetClass;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;

namespace Common.ViewModels.SymbolInfo.Providers.Positions
{
    public class PositionsCountWithVolumeValueSource : ValueSourcePerDependency<string>, IRepositoryItemsChangedEventListener, ITradingModeChangedListener, IPositionsCountWithVolumeValueSource
    {
        private readonly IAssetClassSettings _assetClassSettings;
        private readonly IPositionRepository _positionRepository;
        private readonly ISymbol _symbolModel;
        private readonly TradeSide _tradeSide;
        private readonly ISizeFormatter _sizeFormatter;

        public PositionsCountWithVolumeValueSource(IAssetClassSettings assetClassSettings, IPositionRepository positionRepository, ISymbol symbolModel, 
            TradeSide tradeSide, ISizeFormatter sizeFormatter) : base(ThreadKind.Main)
        {
            _assetClassSettings = assetClassSettings;
            _positionRepository = positionRepository;
            _symbolModel = symbolModel;
            _tradeSide = tradeSide;
            _sizeFormatter = sizeFormatter;
            _positionRepository.Positions.ChangedEvent.AddListener(this, true);
            _assetClassSettings.TradingModeChangedEvent.AddListener(this, true);
        }

        protected override string CalculateValue()
        {
            // Only positions whose Symbol equals this symbol and whose side matches the requested
            // side are counted.
            var positions = _positionRepository.Positions
                .Where(position => position.Symbol == _symbolModel && position.TradeSide == _tradeSide)
                .ToArray();

            // The summed volume is converted to a size using the symbol's lot size and then
            // formatted. If nothing matches, the count is 0 and the volume sum is zero.
            var volume = positions.Sum(position => position.Volume).FromVolumeToSize(_symbolModel.LotSize);
            return $"{positions.Length} ({_sizeFormatter.FormatWithLongVolume(volume, _symbolModel)})";
        }

        public override void Dispose()
        {
            base.Dispose();
            _assetClassSettings.TradingModeChangedEvent.RemoveListener(this);
            _positionRepository.Positions.ChangedEvent.RemoveListener(this);
        }

        /// <summary>
        /// Any change to the position collection can change the count or the volume, so the cached
        /// value is invalidated.
        /// </summary>
        public void OnCollectionChanged()
        {
            Invalidate();
        }

        /// <summary>
        /// The asset class argument is not checked here; any trading-mode notification from these
        /// settings invalidates the value, and the formatted volume is rebuilt.
        /// </summary>
        public void OnTradingModeChanged(IAssetClass assetClass)
        {
            Invalidate();
        }
    }

    [Export(InstanceKind.Single, typeof(IPositionsCountWithVolumeValueSourceFactory))]
    public class PositionsCountWithVolumeValueSourceFactory : IPositionsCountWithVolumeValueSourceFactory
    {
        private readonly IAssetClassSettingsService _assetClassSettingsService;
        private readonly IPositionRepository _positionRepository;
        private readonly ISizeFormatter _sizeFormatter;

        public PositionsCountWithVolumeValueSourceFactory(IAssetClassSettingsService assetClassSettingsService,
            IPositionRepository positionRepository, ISizeFormatter sizeFormatter)
        {
            _assetClassSettingsService = assetClassSettingsService;
            _positionRepository = positionRepository;
            _sizeFormatter = sizeFormatter;
        }
        
        /// <summary>
        /// Looks up the settings for the symbol's own asset class, so the value source hears only
        /// that class's trading-mode event.
        /// </summary>
        public IPositionsCountWithVolumeValueSource Create(ISymbol symbolModel, TradeSide tradeSide)
        {
            return new PositionsCountWithVolumeValueSource(
                _assetClassSettingsService.GetSettings(symbolModel.AssetClass), 
                _positionRepository, symbolModel, tradeSide, _sizeFormatter);
        }
    }
}
