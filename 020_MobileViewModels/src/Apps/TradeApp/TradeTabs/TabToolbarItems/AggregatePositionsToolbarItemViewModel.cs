/*
 * Concrete toolbar item that passes true to the shared base, so it is visible only while
 * aggregated mode is on, and pressing it turns aggregation off.
 */
using Mobile.ViewModels.Persistence;
using Mobile.ViewModels.TabToolbarItems;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Apps.TradeApp.TradeTabs.TabToolbarItems
{
    [Export(InstanceKind.PerDependency, typeof(IAggregatePositionsToolbarItemViewModel))]
    public class AggregatePositionsToolbarItemViewModel : AggregatePositionsToolbarItemViewModelBase,
        IAggregatePositionsToolbarItemViewModel
    {
        public AggregatePositionsToolbarItemViewModel(
            IMobileAggregatedPositionModeService mobileAggregatedPositionModeService) : base(true,
            mobileAggregatedPositionModeService)
        {
        }

        /// <summary>
        /// Identifies this item among a tab's toolbar items.
        /// </summary>
        public override TabToolbarItemKind Kind => TabToolbarItemKind.AggregatePositions;
    }
}
