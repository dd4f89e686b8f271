/*
 * Registers, under the TestTools key, a LazyFirstRequestedTypeAssertService for "ModifyPosition"
 * with ModifyPositionTabbedViewModel, passing the main-thread lazy feature monitor to the base.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Apps.TradeApp.Positions.Modify;
using Mobile.ViewModels.Lazy;

namespace Mobile.Infrastructure.Lazy
{
    [Export(InstanceKind.Single, "TestTools", typeof(LazyModifyPositionAssertService))]
    public class LazyModifyPositionAssertService : LazyFirstRequestedTypeAssertService
    {
        public LazyModifyPositionAssertService(IMainThreadLazyFeatureMonitor monitor) : base(
            "ModifyPosition",
            typeof(ModifyPositionTabbedViewModel),
            monitor)
        {
        }
    }
}
