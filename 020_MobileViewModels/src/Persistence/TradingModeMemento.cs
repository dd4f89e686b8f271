/*
 * Holds the asset class trading mode so that it can be persisted through TradingModeMementoMap.
 */
using Common.ViewModels.Services.AssetClass;

namespace Mobile.ViewModels.Persistence
{
    public class TradingModeMemento
    {
        public AssetClassTradingMode AssetClassTradingMode { get; set; }
    }
}
