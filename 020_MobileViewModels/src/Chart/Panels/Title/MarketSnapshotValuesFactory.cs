/*
 * Builds the five market-snapshot value view models for a panel. They all share the panel context
 * and the colour source factory.
 */
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Panels.Title.CurrentBar;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Chart.Panels.Title
{
    [Export(InstanceKind.Single, typeof(IMarketSnapshotValuesFactory))]
    public class MarketSnapshotValuesFactory : IMarketSnapshotValuesFactory
    {
        private readonly IMarketSnapshotColorUIThreadValueSourceFactory _marketSnapshotColorValueSourceFactory;

        public MarketSnapshotValuesFactory(
            IMarketSnapshotColorUIThreadValueSourceFactory marketSnapshotColorValueSourceFactory)
        {
            _marketSnapshotColorValueSourceFactory = marketSnapshotColorValueSourceFactory;
        }

        public IMarketSnapshotValueUIThreadViewModel[] Create(IPanelContext panelContext)
        {
            // The local function captures panelContext, so each component gets a view model bound
            // to the same panel.
            IMarketSnapshotValueUIThreadViewModel Create(BarComponent barComponent) =>
                new MarketSnapshotValueUIThreadViewModel(barComponent, panelContext,
                    _marketSnapshotColorValueSourceFactory);

            // The array order, Open, High, Low, Close and then TickVolume, is the order in which
            // the values follow ask and bid in the spot-prices title.
            return new[]
            {
                Create(BarComponent.Open),
                Create(BarComponent.High),
                Create(BarComponent.Low),
                Create(BarComponent.Close),
                Create(BarComponent.TickVolume),
            };
        }
    }
}
