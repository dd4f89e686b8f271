/*
 * Registered as a single instance, this factory holds the asset class settings, trading account
 * info and size formatter that every FormattedSizeValueSource receives, so callers supply only a
 * symbol and a size. Each call builds a new source from the values passed in. For that reason,
 * FormattedPositionSizeValueSource disposes and rebuilds its source whenever its position updates.
 */
using Common.Domain.Account;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.ValueSources;
using Common.ViewModels.Formatting;
using Common.ViewModels.Services.AssetClass;
using Core.Container.Attributes;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Chart.Trades.Positions.EntryPrice.Details
{
    [Export(InstanceKind.Single, "Chart", typeof(IFormattedSizeValueSourceFactory))]
    public class FormattedSizeValueSourceFactory : IFormattedSizeValueSourceFactory
    {
        private readonly IAssetClassSettingsService _assetClassSettingsService;
        private readonly ISizeFormatter _sizeFormatter;
        private readonly ITradingAccountInfo _tradingAccountInfo;

        public FormattedSizeValueSourceFactory(
            IAssetClassSettingsService assetClassSettingsService,
            ITradingAccountInfo tradingAccountInfo,
            ISizeFormatter sizeFormatter)
        {
            _assetClassSettingsService = assetClassSettingsService;
            _tradingAccountInfo = tradingAccountInfo;
            _sizeFormatter = sizeFormatter;
        }

        public IValueSourcePerDependency<string> Create(ISymbol symbol, Size size)
        {
            return new FormattedSizeValueSource(symbol, size, _assetClassSettingsService, _tradingAccountInfo,
                _sizeFormatter);
        }
    }
}
