/*
 * Carries the id of the provider the details screen loads; because the setter is private, Create
 * is the way to build one, and it always asks for the Overview tab.
 */
using Mobile.ViewModels.Tabs;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details
{
    public class StrategyProviderDetailsTabbedViewModelParameters
        : TabbedViewModelInitParameters<StrategyProviderDetailsTabKind>
    {
        public long StrategyProviderId { get; private set; }

        public static StrategyProviderDetailsTabbedViewModelParameters Create(long strategyProviderId)
            => new()
            {
                StrategyProviderId = strategyProviderId,
                DesiredTabKind = StrategyProviderDetailsTabKind.Overview
            };
    }
}
