/*
 * Creates stop-loss-deactivation value sources for a given follower provider and amount source,
 * and supplies each one with the funds management service this factory received. One factory
 * exists per lifetime scope in the Copy area, so every source it creates shares that service.
 */
using Core.Container.Attributes;
using Common.Domain.ValueSources;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.FundsManagement;
using Mobile.Domain.Repositories;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.RemoveFunds
{
    [Export(InstanceKind.PerLifetimeScope, "Copy", typeof(IEquityStopLossDeactivationRequiredValueSourceFactory))]
    public class EquityStopLossDeactivationRequiredValueSourceFactory : IEquityStopLossDeactivationRequiredValueSourceFactory
    {
        private readonly IFollowerFundsManagementService _followerFundsManagementService;

        public EquityStopLossDeactivationRequiredValueSourceFactory(IFollowerFundsManagementService followerFundsManagementService)
        {
            _followerFundsManagementService = followerFundsManagementService;
        }

        /// <summary>
        /// Each call returns a new source that subscribes to events of the passed objects. That
        /// source implements IDisposable and unsubscribes only when it is disposed.
        /// </summary>
        public IEquityStopLossDeactivationRequiredValueSource Create(IRepositoryItemProvider<IFollower> followerProvider, IValueSource<decimal> amountValueSource)
        {
            return new EquityStopLossDeactivationRequiredValueSource(followerProvider, amountValueSource, _followerFundsManagementService);
        }
    }
}
