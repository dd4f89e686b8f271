/*
 * Toolbar item of kind UnaggregatePositions, built on AggregatePositionsToolbarItemViewModelBase.
 * It passes false as the first base argument, together with the aggregated-position mode service.
 * A new instance is created per dependency.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Persistence;
using Mobile.ViewModels.TabToolbarItems;

namespace Mobile.ViewModels.Apps.TradeApp.TradeTabs.TabToolbarItems
{
    [Export(InstanceKind.PerDependency, typeof(IUnaggregatePositionsToolbarItemViewModel))]
    public class UnaggregatePositionsToolbarItemViewModel : AggregatePositionsToolbarItemViewModelBase, IUnaggregatePositionsToolbarItemViewModel
    {
        public UnaggregatePositionsToolbarItemViewModel(IMobileAggregatedPositionModeService mobileAggregatedPositionModeService)
            : base(false, mobileAggregatedPositionModeService)
        {
        }

        public override TabToolbarItemKind Kind => TabToolbarItemKind.UnaggregatePositions;
    }
}
