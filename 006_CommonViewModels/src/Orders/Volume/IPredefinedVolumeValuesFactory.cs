/*
 * Builds the preset volume choices for a symbol from a list of preset sizes, an optional count
 * limit, the trading mode and the volume constraints.
 */
using System;
using Common.Domain.Repositories.Assets;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.ViewModels.Services.AssetClass;
using JetBrains.Annotations;

namespace Common.ViewModels.Orders.Volume
{
	public interface IPredefinedVolumeValuesFactory
	{
		[NotNull]
		IPredefinedValue[] CreatePredefinedValues(
			[NotNull] ISymbol symbol,
			[NotNull] PredefinedSizeValues predefinedSizeValues,
			int? volumesLimit,
			AssetClassTradingMode tradingMode,
			[NotNull] IVolumeConstraints volumeConstraints);

		/// <summary>
		/// Takes the same inputs as the other overload, plus an optional volume delta.
		/// </summary>
		[NotNull]
		IPredefinedValue[] CreatePredefinedValues(
			[NotNull] ISymbol symbol,
			[NotNull] PredefinedSizeValues predefinedSizeValues,
			int? volumesLimit,
			AssetClassTradingMode tradingMode,
			[NotNull] IVolumeConstraints volumeConstraints,
			decimal? volumeDelta);
	}

	/// <summary>
	/// Presets are disposable, so whoever receives the array disposes each item.
	/// </summary>
	public interface IPredefinedValue : IDisposable
	{
		decimal Value { get; }
	}
}
