/*
 * Creates spot-price value view models for a given price type, colour and chart context.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Chart.Context;
using Common.Domain.Symbols;

namespace Mobile.ViewModels.Chart.Panels.Title.Spot
{
    [Export(InstanceKind.Single, typeof(ISpotPriceValueUIThreadViewModelFactory))]
    public class SpotPriceValueUIThreadViewModelFactory : ISpotPriceValueUIThreadViewModelFactory
    {
        public ISpotPriceValueUIThreadViewModel Create(SpotPriceType spotPriceType,
            Core.Framework.Extension.System.Color color, IChartContext chartContext)
        {
            // Each call returns a new view model that subscribes to chart events and must be
            // disposed by its owner.
            return new SpotPriceValueUIThreadViewModel(spotPriceType, color, chartContext);
        }
    }
}
