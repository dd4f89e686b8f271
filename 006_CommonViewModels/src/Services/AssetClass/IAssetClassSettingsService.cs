/*
 * Returns the settings object for an asset class and exposes a single event for trading mode
 * changes in any asset class.
 */
using Common.Domain.Application.Events;
using Common.Domain.Symbols;
using JetBrains.Annotations;

namespace Common.ViewModels.Services.AssetClass
{
	public interface IAssetClassSettingsService
	{
		[NotNull]
		IAssetClassSettings GetSettings([NotNull] IAssetClass assetClass);

		IEvent<IAssetClassTradingModeChangedEventListener> TradingModeChangedEvent { get; }
	}
}
