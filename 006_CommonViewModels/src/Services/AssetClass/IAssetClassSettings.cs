/*
 * Settings for one asset class: its name, its current trading mode, a value source that tracks the
 * mode, and a mode-change event.
 */
using Common.Domain.Application.Events;
using Common.Domain.ValueSources;

namespace Common.ViewModels.Services.AssetClass
{
	public interface IAssetClassSettings
	{
		string Name { get; }

		IValueSourcePerDependency<AssetClassTradingMode> CreateValueSource();

		AssetClassTradingMode TradingMode { get; }

		Event<ITradingModeChangedListener> TradingModeChangedEvent { get; }
	}
}
