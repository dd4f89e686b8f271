/*
 * Builds size-formatting view models from three shared services that are injected once into this
 * single container instance. Each Create call makes a new FormattedSizeValueSource for the given
 * symbol and size, then wraps it with ToThreadSafeViewModel.
 */
using Common.Domain.Account;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.ViewModels.Formatting;
using Mobile.ViewModels.ValueSources.Threading;
using Common.ViewModels.Services.AssetClass;
using Core.Container.Attributes;

namespace Mobile.ViewModels.ValueSources
{
    [Export(InstanceKind.Single, typeof(IFormattedSizeValueSourceViewModelFactory))]
    public class FormattedSizeValueSourceViewModelFactory : IFormattedSizeValueSourceViewModelFactory
    {
        private readonly IAssetClassSettingsService _assetClassSettingsService;
        private readonly ITradingAccountInfo _tradingAccountInfo;
        private readonly ISizeFormatter _sizeFormatter;

        public FormattedSizeValueSourceViewModelFactory(IAssetClassSettingsService assetClassSettingsService, ITradingAccountInfo tradingAccountInfo, ISizeFormatter sizeFormatter)
        {
            _assetClassSettingsService = assetClassSettingsService;
            _tradingAccountInfo = tradingAccountInfo;
            _sizeFormatter = sizeFormatter;
        }

        public IThreadSafeValueSourceViewModel<string> Create(ISymbol symbol, Size size)
        {
            // A fresh source is built on every call. Two calls with the same symbol and size
            // therefore give independent view models, each with its own account and trading-mode
            // subscriptions.
            return new FormattedSizeValueSource(symbol, size, _assetClassSettingsService, _tradingAccountInfo, _sizeFormatter).ToThreadSafeViewModel();
        }
    }
}
