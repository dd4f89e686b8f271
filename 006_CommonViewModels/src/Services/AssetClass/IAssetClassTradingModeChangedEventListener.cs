/*
 * Receives the asset class whose trading mode changed, from the service-level event.
 */
using Common.Domain.Symbols;
using JetBrains.Annotations;

namespace Common.ViewModels.Services.AssetClass
{
	public interface IAssetClassTradingModeChangedEventListener
	{
		void OnTradingModeChanged([NotNull] IAssetClass assetClass);
	}
}
