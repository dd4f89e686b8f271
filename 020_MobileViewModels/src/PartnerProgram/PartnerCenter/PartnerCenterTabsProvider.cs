/*
 * Creates the four partner center tab view models from their factories and registers them all with
 * the active tab registry. Tabs exposes them as a fixed array. Dispose gives the same array back
 * to the registry to unregister and dispose them.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Navigation.Registry;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.History;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.Referrals;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.Transactions;
using Mobile.ViewModels.Tabs;

namespace Mobile.ViewModels.PartnerProgram.PartnerCenter
{
    [Export(InstanceKind.PerDependency, typeof(IPartnerCenterTabsProvider))]
    public class PartnerCenterTabsProvider : IPartnerCenterTabsProvider
    {
        private readonly IActiveTabViewModelRegistry _activeTabViewModelRegistry;

        public PartnerCenterTabsProvider(
            IActiveTabViewModelRegistry activeTabViewModelRegistry,
            IFactory<IReferTabViewModel> referTabViewModelFactory,
            IFactory<IReferralCollectionViewModel> referralCollectionViewModelFactory,
            IFactory<IPartnerHistoryTabViewModel> partnerHistoryViewModelFactory,
            IFactory<IPartnerTransactionCollectionViewModel> transactionCollectionViewModelFactory)
        {
            _activeTabViewModelRegistry = activeTabViewModelRegistry;
            var referTabViewModel = referTabViewModelFactory.Create();
            var referralsVm = referralCollectionViewModelFactory.Create();
            var transactionsVm = transactionCollectionViewModelFactory.Create();
            var historyVm = partnerHistoryViewModelFactory.Create();

            // The array order is refer, referrals, history, transactions. This differs from
            // creation order, where transactions is created before history.
            Tabs = new ITabViewModel[] { referTabViewModel, referralsVm, historyVm, transactionsVm };
            // Registration happens in the constructor, so the tabs are registered as soon as the
            // provider exists.
            _activeTabViewModelRegistry.RegisterAll(Tabs);
        }

        public ITabViewModel[] Tabs { get; }

        public void Dispose()
        {
            // The registry both unregisters and disposes the tabs, so they must not also be
            // disposed separately here.
            _activeTabViewModelRegistry.UnregisterAndDisposeAll(Tabs);
        }
    }
}
