/*
 * Registers, under the TestTools key, a LazyFirstRequestedTypeAssertService for "FundsManagement"
 * with FundsManagementViewModel, passing the main-thread lazy feature monitor to the base.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Apps.FundsManagementApp;
using Mobile.ViewModels.Lazy;

namespace Mobile.Infrastructure.Lazy
{
    [Export(InstanceKind.Single, "TestTools", typeof(LazyFundsManagementAssertService))]
    public class LazyFundsManagementAssertService : LazyFirstRequestedTypeAssertService
    {
        public LazyFundsManagementAssertService(IMainThreadLazyFeatureMonitor monitor) : base(
            "FundsManagement",
            typeof(FundsManagementViewModel),
            monitor)
        {
        }
    }
}
