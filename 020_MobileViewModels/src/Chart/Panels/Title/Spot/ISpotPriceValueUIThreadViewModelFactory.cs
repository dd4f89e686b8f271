/*
 * Builds the UI-thread value view model for one spot price type, with the given color, within a
 * chart context.
 */
using Common.Domain.Symbols;
using Core.Framework.Extension.System;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Panels.Title.Spot
{
	public interface ISpotPriceValueUIThreadViewModelFactory
	{
		ISpotPriceValueUIThreadViewModel Create(SpotPriceType spotPriceType, Color color, IChartContext chartContext);
	}
}
