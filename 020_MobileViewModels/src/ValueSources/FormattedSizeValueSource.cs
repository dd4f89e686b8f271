/*
 * Produces display text for one fixed size of one symbol, computed lazily by the value-source
 * base, which is set up for the main thread. The value goes stale in two cases: when the trading
 * account reports an update, or when the trading mode changes for the symbol's own asset class.
 * CalculateValue then reformats the same size against the same symbol. The constructor registers
 * both listeners, and Dispose removes them before the base cleanup runs.
 */
using Core.Framework.Extension.Threading;
using Common.Domain.Account;
using Common.Domain.Equality;
using Common.Domain.Listeners;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.ValueSources;
using Common.ViewModels.Formatting;
using Common.ViewModels.Services.AssetClass;

namespace Mobile.ViewModels.ValueSources
{
    public class FormattedSizeValueSource : ValueSourcePerDependency<string>, ITradingModeChangedListener, IUpdatedEventListener
    {
        private readonly IAssetClassSettings _assetClassSettings;
        private readonly Size _size;
        private readonly ITradingAccountInfo _tradingAccountInfo;
        private readonly ISizeFormatter _sizeFormatter;
        private readonly ISymbol _symbol;

        public FormattedSizeValueSource(ISymbol symbol, Size size, IAssetClassSettingsService assetClassSettingsService, ITradingAccountInfo tradingAccountInfo, ISizeFormatter sizeFormatter)
            : base(ThreadKind.Main)
        {
            _symbol = symbol;
            _size = size;
            _tradingAccountInfo = tradingAccountInfo;
            _sizeFormatter = sizeFormatter;

            // The settings object is looked up once and kept, so Dispose unsubscribes from the
            // same event object it subscribed to.
            _assetClassSettings = assetClassSettingsService.GetSettings(_symbol.AssetClass);
            _assetClassSettings.TradingModeChangedEvent.AddListener(this, true);

            ((INotifyUpdatedEvent)_tradingAccountInfo).UpdatedEvent.AddListener(this, true);
        }

        public void OnUpdated()
        {
            Invalidate();
        }

        public void OnTradingModeChanged(IAssetClass assetClass)
        {
            // Settings events can report any asset class. Only the identical instance of this
            // symbol's asset class triggers a recompute, and the check is by reference, not by
            // equality.
            if (ReferenceEquals(assetClass, _symbol.AssetClass))
            {
                Invalidate();
            }
        }

        protected override string CalculateValue()
        {
            return _sizeFormatter.Format(_size, _symbol);
        }

        public override void Dispose()
        {
            _assetClassSettings.TradingModeChangedEvent.RemoveListener(this);

            ((INotifyUpdatedEvent)_tradingAccountInfo).UpdatedEvent.RemoveListener(this);

            base.Dispose();
        }
    }
}
