/*
 * Builds follower grouping view models: one expandable view model per parent trader account and
 * one broker view model per broker selector item. It is registered with the container as a single
 * instance, takes every dependency through its constructor and forwards a different subset to each
 * kind of view model. Nothing is cached, so each call returns a new instance. The broker view
 * model receives this factory too, so through it a broker view model can reach both create
 * methods.
 */
using Common.Domain.Async;
using Common.Domain.Repositories.Collections.Filtering;
using Common.ViewModels.Collections;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Application;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.Account;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Mobile.Domain.Copy.PlantStatuses;
using Mobile.ViewModels.Apps.CopyApp.Followers.PlantStatuses;
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector.Items;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.Grouping
{
    [Export(InstanceKind.Single, typeof(IFollowerGroupsViewModelsFactory))]
    public class FollowerGroupsViewModelsFactory : IFollowerGroupsViewModelsFactory
    {
        /// <summary>
        /// Used only by broker view models.
        /// </summary>
        private readonly IBrokerViewModelItemsComparer _brokerViewModelItemsComparer;
        /// <summary>
        /// Used only by expandable parent account view models.
        /// </summary>
        private readonly IDevFailService _devFailService;
        /// <summary>
        /// Passed to both kinds of view model, together with the visible follower repository, for
        /// building follower collections.
        /// </summary>
        private readonly IFilteredRepositoryItemsCollectionFactory _filteredRepositoryItemsCollectionFactory;
        private readonly IFollowerViewModelFactory _followerViewModelFactory;
        private readonly IMobileRelayCommandFactory _mobileRelayCommandFactory;
        /// <summary>
        /// Passed only to expandable parent account view models; the parent account checking
        /// service below likewise.
        /// </summary>
        private readonly IFactory<Common.Domain.CId.Account.ICIdTraderAccount, IParentAccountSelectorItemViewModel> _parentAccountSelectorItemViewModelFactory;
        /// <summary>
        /// Passed only to broker view models, as are the plant status, singular operation and
        /// comparer dependencies.
        /// </summary>
        private readonly IParentAccountsRepository _parentAccountsRepository;
        private readonly IFactory<PlantStatus, IPlantStatusTooltipNotification> _plantStatusNotificationFactory;
        private readonly IPlantStatusProvider _plantStatusProvider;
        private readonly ISingularAsyncOperationFactory _singularAsyncOperationFactory;
        private readonly IParentAccountCheckingService _parentAccountCheckingService;
        private readonly IViewModelCollectionFactory _viewModelCollectionFactory;
        private readonly IVisibleFollowerRepository _visibleFollowerRepository;

        public FollowerGroupsViewModelsFactory(IMobileRelayCommandFactory mobileRelayCommandFactory,
            IParentAccountsRepository parentAccountsRepository, IVisibleFollowerRepository visibleFollowerRepository,
            IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory,
            IFollowerViewModelFactory followerViewModelFactory, IViewModelCollectionFactory viewModelCollectionFactory,
            IFactory<Common.Domain.CId.Account.ICIdTraderAccount, IParentAccountSelectorItemViewModel> parentAccountSelectorItemViewModelFactory,
            IFactory<PlantStatus, IPlantStatusTooltipNotification> plantStatusNotificationFactory,
            ISingularAsyncOperationFactory singularAsyncOperationFactory,
            IPlantStatusProvider plantStatusProvider,
            IParentAccountCheckingService parentAccountCheckingService,
            IBrokerViewModelItemsComparer brokerViewModelItemsComparer,
            IDevFailService devFailService)
        {
            _mobileRelayCommandFactory = mobileRelayCommandFactory;
            _parentAccountsRepository = parentAccountsRepository;
            _visibleFollowerRepository = visibleFollowerRepository;
            _filteredRepositoryItemsCollectionFactory = filteredRepositoryItemsCollectionFactory;
            _followerViewModelFactory = followerViewModelFactory;
            _viewModelCollectionFactory = viewModelCollectionFactory;
            _parentAccountSelectorItemViewModelFactory = parentAccountSelectorItemViewModelFactory;
            _plantStatusNotificationFactory = plantStatusNotificationFactory;
            _singularAsyncOperationFactory = singularAsyncOperationFactory;
            _parentAccountCheckingService = parentAccountCheckingService;
            _plantStatusProvider = plantStatusProvider;
            _brokerViewModelItemsComparer = brokerViewModelItemsComparer;
            _devFailService = devFailService;
        }

        /// <summary>
        /// Pairs the given trader account with the visible follower repository and the collection
        /// factories, so the view model can present that account's followers.
        /// </summary>
        public IExpandableParentAccountViewModel
            CreateExpandableParentAccountViewModel(Common.Domain.CId.Account.ICIdTraderAccount account)
        {
            return new ExpandableParentAccountViewModel(
                account,
                _visibleFollowerRepository,
                _filteredRepositoryItemsCollectionFactory,
                _followerViewModelFactory,
                _mobileRelayCommandFactory,
                _viewModelCollectionFactory,
                _parentAccountCheckingService,
                _parentAccountSelectorItemViewModelFactory,
                _devFailService);
        }

        /// <summary>
        /// Passing this factory lets the broker view model call
        /// CreateExpandableParentAccountViewModel without a container lookup of its own.
        /// </summary>
        public IBrokerViewModel CreateBrokerViewModel(BrokerAccountSelectorItem accountSelectorItem)
        {
            return new BrokerViewModel(
                accountSelectorItem,
                _parentAccountsRepository,
                _visibleFollowerRepository,
                _filteredRepositoryItemsCollectionFactory,
                this,
                _viewModelCollectionFactory,
                _plantStatusNotificationFactory,
                _mobileRelayCommandFactory,
                _singularAsyncOperationFactory,
                _brokerViewModelItemsComparer,
                _plantStatusProvider);
        }
    }
}
