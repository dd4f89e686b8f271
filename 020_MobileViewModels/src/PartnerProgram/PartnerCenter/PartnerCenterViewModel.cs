/*
 * Builds the partner-center screen as a tabbed page keyed by PartnerCenterTabsKind. The
 * constructor first asks the lazy transaction repository to load transactions if needed. It then
 * creates a tabs provider through its factory and passes the provider's tabs to the base class.
 * The base class reads the override dictionary to pair each tab kind with a view-model interface
 * type. The two injected refresh services are not called here except in Dispose, which tears them
 * down together with the tabs provider before the base class is disposed.
 */
using Common.Domain.Transactions;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Tutorial;
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Main.FluidOnBoardingRibbon;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.History;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.Referrals;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.Transactions;
using Mobile.ViewModels.Tabs;
using System;
using System.Collections.Generic;

namespace Mobile.ViewModels.PartnerProgram.PartnerCenter
{
    [Export(InstanceKind.PerDependency, typeof(PartnerCenterViewModel))]
    public class PartnerCenterViewModel : TabbedPageViewModel<PartnerCenterTabsKind>, IPartnerCenterViewModel
    {
        private readonly IIntroducedTradersRefreshService _introducedTradersRefreshService;
        private readonly IPartnerCenterTabsProvider _partnerCenterTabsProvider;
        private readonly IPartnerRepositoryRefreshService _partnerRepositoryRefreshService;

        public PartnerCenterViewModel(IFactory<IPartnerCenterTabsProvider> shareTabsProviderFactory, 
                                      IMainThreadDispatcher mainThreadDispatcher,
                                      IPrivateCancellationTokenFactory privateCancellationTokenFactory,
                                      IIntroducedTradersRefreshService introducedTradersRefreshService,
                                      IPartnerRepositoryRefreshService partnerRepositoryRefreshService,
                                      ILazyTransactionRepository transactionRepository,
                                      IFactory<IFluidOnBoardingRibbonViewModel> fluidOnBoardingRibbonViewModelFactory,
                                      ITutorialAvailabilityValueSource tutorialAvailabilityValueSource,
                                      IScreenAnalyticService screenAnalyticService)
            : base(mainThreadDispatcher, privateCancellationTokenFactory, fluidOnBoardingRibbonViewModelFactory,
                   tutorialAvailabilityValueSource, screenAnalyticService)
        {
            _introducedTradersRefreshService = introducedTradersRefreshService;
            _partnerRepositoryRefreshService = partnerRepositoryRefreshService;

            // Requests the transaction load as soon as the screen is constructed, before any tab
            // exists; whether a load actually runs is left to the repository, which decides
            // whether one is needed.
            transactionRepository.LoadTransactionsIfNeeded();

            // Created through the factory rather than injected as an instance, so this view model
            // owns the provider and is the one that disposes it.
            _partnerCenterTabsProvider = shareTabsProviderFactory.Create();
            AddTabs(_partnerCenterTabsProvider.Tabs);
        }

        /// <summary>
        /// Maps each of the four tab kinds to the view-model interface the base class uses for that
        /// tab; a tab kind added to the provider needs an entry here as well to have a view-model
        /// type.
        /// </summary>
        protected override Dictionary<PartnerCenterTabsKind, Type> TabKindToViewModelTypeDictionary { get; } =
            new Dictionary<PartnerCenterTabsKind, Type>
            {
                [PartnerCenterTabsKind.Refer] = typeof(IReferTabViewModel),
                [PartnerCenterTabsKind.Referrals] = typeof(IReferralCollectionViewModel),
                [PartnerCenterTabsKind.History] = typeof(IPartnerHistoryTabViewModel),
                [PartnerCenterTabsKind.Transactions] = typeof(IPartnerTransactionCollectionViewModel)
            };

        public override string Title => Mobile.LocalizedStrings.MobileStrings.PartnerCenter;

        /// <summary>
        /// The owned services and the tabs provider are disposed first, and the base class last, so
        /// the base teardown runs after everything this class created or holds.
        /// </summary>
        public override void Dispose()
        {
            _partnerRepositoryRefreshService.Dispose();
            _introducedTradersRefreshService.Dispose();
            _partnerCenterTabsProvider.Dispose();

            base.Dispose();
        }
    }
}
