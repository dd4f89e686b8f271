/*
 * Receives the asset class whose trading mode changed, from the per-class settings event.
 */
using Common.Domain.Symbols;
using JetBrains.Annotations;

namespace Common.ViewModels.Services.AssetClass
{
	public interface ITradingModeChangedListener
	{
		void OnTradingModeChanged([NotNull] IAssetClass assetClass);
	}
}
