/*
 * Per-dependency value source yielding an AssetClassTradingMode; adds no members itself.
 */
using Common.Domain.ValueSources;
using Common.ViewModels.Services.AssetClass;

namespace Mobile.ViewModels.Controls.SizeControl
{
    public interface ILotsOrUnitsValueSource : IValueSourcePerDependency<AssetClassTradingMode>
    {
    }
}
