/*
 * Extends the asset class settings with a writable trading mode for the mobile app.
 */
using Common.ViewModels.Services.AssetClass;

namespace Mobile.ViewModels.Services.AssetClasses
{
    public interface IMobileAssetClassSettings : IAssetClassSettings
    {
        AssetClassTradingMode TradingMode { get; set; }
    }
}
