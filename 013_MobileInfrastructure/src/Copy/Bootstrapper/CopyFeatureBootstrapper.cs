/*
 * Starts the copy feature by resolving a set of copy services from the container when Start is
 * called. The resolved instances are discarded, so the only effect is that the container creates
 * each one, or returns an existing one, and its construction begins whatever work it does. The
 * container is kept only for this call.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Copy.Followers.Account;
using Mobile.Domain.Copy.Followers.CopyingManagement;
using Mobile.Infrastructure.Analytic.Monitors.Copy;
using Mobile.Infrastructure.Connection.Copy;
using Mobile.Infrastructure.Features;

namespace Mobile.Infrastructure.Copy.Bootstrapper
{
    [Export(InstanceKind.Single, typeof(ICopyFeatureBootstrapper))]
    public class CopyFeatureBootstrapper : ICopyFeatureBootstrapper
    {
        private readonly IComponentContext _container;

        public CopyFeatureBootstrapper(IComponentContext container)
        {
            _container = container;
        }

        public void Start()
        {
            // manage copy connection via copy connection supervisor
            _container.Resolve<ICopyConnectionSupervisor>();
            // Each Resolve is a separate container call, and the results are not stored.
            _container.Resolve<ICopyAutoConnectDaemon>();
            _container.Resolve<ICopyingManagementEventSource>();
            _container.Resolve<ICopyingManagementMonitor>();
            // support for update copy accounts balance
            _container.Resolve<ICopyAccountsBalanceUpdatingService>();
        }
    }
}
