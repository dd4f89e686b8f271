/*
 * Supplies the trading mode configured for the asset class of the symbol currently in the symbol
 * context, bound to the main thread and marked for recalculation on each symbol change.
 */
using Common.Domain.ValueSources;
using Common.ViewModels.Services.AssetClass;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Core.Framework.Extension.Threading;

namespace Mobile.ViewModels.Controls.SizeControl
{
    [Export(InstanceKind.PerDependency, typeof(ILotsOrUnitsValueSource))]
    public sealed class LotsOrUnitsValueSource : ValueSourcePerDependency<AssetClassTradingMode>, ILotsOrUnitsValueSource
    {
        private readonly IAssetClassSettingsService _assetClassSettingsService;
        private readonly ISymbolContext _symbolContext;

        public LotsOrUnitsValueSource(IAssetClassSettingsService assetClassSettingsService, ISymbolContext symbolContext)
            : base(ThreadKind.Main)
        {
            _assetClassSettingsService = assetClassSettingsService;
            _symbolContext = symbolContext;
            // Each symbol change invalidates the value; Dispose detaches this handler again.
            _symbolContext.ValueChanged += Invalidate;
        }

        public override void Dispose()
        {
            _symbolContext.ValueChanged -= Invalidate;
            base.Dispose();
        }

        protected override AssetClassTradingMode CalculateValue()
        {
            // The symbol is read at calculation time, so the mode matches whichever symbol is
            // current when the value is recomputed.
            var symbolModel = _symbolContext.Value;
            return _assetClassSettingsService.GetSettings(symbolModel.AssetClass).TradingMode;
        }
    }
}
