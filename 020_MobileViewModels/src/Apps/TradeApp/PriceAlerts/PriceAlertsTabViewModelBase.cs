/*
 * Lists price alerts for a tab through a chain: the repository's notifications pass the supplied
 * filter into FilteredAlerts, each alert gets a row view model from the factory, and the result is
 * exposed as a UI-thread collection in Items. Every change to the row collection refreshes two
 * calculated fields, the cancel-all visibility and the badge text. Subclasses choose the filter,
 * the create-alert parameters factory and the toolbar items provider. Dispose tears the chain down
 * from the view end back to the filtered source.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Analytic;
using Common.Domain.CId.EmailAlerts;
using Common.Domain.CId.EmailAlerts.PriceAlerts;
using Common.Domain.Repositories;
using Common.Domain.Repositories.Collections.Filtering;
using Common.ViewModels.Collections;
using Common.ViewModels.Threading;
using Core.Container;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Analytic.Events;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts.ParametersFactory;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SetPriceAlert;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Main.ActionButton;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.TabToolbarItems;

namespace Mobile.ViewModels.Apps.TradeApp.PriceAlerts
{
    /// <summary>
    /// Base for a price alerts tab: lists the repository's alerts that pass the filter with a count
    /// badge, opens the create-alert screen from the action button and offers a confirmed
    /// "cancel all" that removes exactly the filtered set.
    /// </summary>
    public abstract class PriceAlertsTabViewModelBase : TabOrScreenViewModel, IPriceAlertsTabViewModel
    {
        private readonly ICIdPriceAlertsRepository _alertsRepository;
        private readonly IDialogService _dialogService;
        private readonly IAnalyticService _analyticService;
        /// <summary>
        /// Sits between FilteredAlerts and Items; its count drives both calculated fields.
        /// </summary>
        private readonly IViewModelCollection<IPriceAlertViewModel> _viewModelCollection;
        /// <summary>
        /// Cached values that change only when OnCollectionChanged refreshes them.
        /// </summary>
        private readonly ICalculatedField<bool> _isCancelAllVisible;
        private readonly ICalculatedField<string> _badgeText;
        private readonly ITabViewModelToolbarItemsProvider _tabToolbarItemsProvider;

        /// <summary>
        /// Protected so subclasses can read it; it is exactly the set that CancelAll removes.
        /// </summary>
        protected readonly IFilteredRepositoryItemsCollection<CIdPriceAlert> FilteredAlerts;

        /// <summary>
        /// Protected: only subclasses create it, passing their own filter and factories.
        /// </summary>
        protected PriceAlertsTabViewModelBase(IRepositoryItemsFilter<CIdPriceAlert> itemsFilter,
            ICreateNewAlertViewModelParametersFactory createNewAlertViewModelParametersFactory,
            ICIdPriceAlertsRepository alertsRepository,
            IDialogService dialogService,
            IFactory<CIdPriceAlert, IPriceAlertViewModel> priceAlertViewModelFactory,
            IFactory<ILoadingStatusProvider, ILoadingStatusViewModel> loadingStatusViewModelFactory,
            IViewModelCollectionFactory viewModelCollectionFactory,
            IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory,
            INavigationService navigationService,
            IMobileRelayCommandFactory mobileRelayCommandFactory,
            IAnalyticService analyticService,
            IFactory<ITabViewModelToolbarItemsProvider> tabViewModelToolbarItemsProviderFactory)
        {
            _alertsRepository = alertsRepository;
            _dialogService = dialogService;
            _analyticService = analyticService;

            // The loading status follows the alerts repository itself, not the filtered list.
            LoadingStatusViewModel = loadingStatusViewModelFactory.Create(alertsRepository);

            // The filter decides which of the repository's alerts this tab shows, e.g. all of them
            // or only those for one symbol.
            FilteredAlerts = filteredRepositoryItemsCollectionFactory.Create(alertsRepository.Notifications, itemsFilter);
            // Builds one row per filtered alert with the factory's Create and keeps the rows in
            // step with FilteredAlerts.
            _viewModelCollection = viewModelCollectionFactory.CreateCollectionWithoutViewModelDispose(FilteredAlerts, priceAlertViewModelFactory.Create);
            // Lets both calculated fields track additions and removals of rows.
            _viewModelCollection.Changed += OnCollectionChanged;
            // The view binds to this wrapper rather than to the row collection directly.
            Items = _viewModelCollection.AsUIThreadCollection();

            CancelAllCommand = mobileRelayCommandFactory.Create(CancelAll);

            // The parameters are taken at press time, so a symbol tab opens the form for the
            // symbol it shows then.
            ActionButtonCommand = new ActionButtonCommand(
                mobileRelayCommandFactory.Create(() => navigationService.Push(typeof(CreateNewAlertViewModel), createNewAlertViewModelParametersFactory.Create())),
                ActionButtonType.SetPriceAlert);

            // Cancel all appears only with at least two rows: a count of 1 gives false and 2 gives
            // true, since a single alert can be removed by its own cancel command.
            _isCancelAllVisible = this.CreateCalculatedField(nameof(IsCancelAllVisible), () => _viewModelCollection.Count > 1);
            // Recomputed through CalculateBadgeText whenever the collection changes.
            _badgeText = this.CreateCalculatedField(nameof(BadgeText), CalculateBadgeText);
            // Created once; Dispose releases it together with the other owned objects.
            _tabToolbarItemsProvider = tabViewModelToolbarItemsProviderFactory.Create();
        }

        public UIThreadCollection<IPriceAlertViewModel> Items { get; }

        public IMobileCommand CancelAllCommand { get; }

        public bool IsCancelAllVisible => _isCancelAllVisible.Value;

        public ILoadingStatusViewModel LoadingStatusViewModel { get; }

        public ActionButtonCommand ActionButtonCommand { get; }

        public string BadgeText => _badgeText.Value;

        public string Title => MobileStrings.PriceAlerts;

        public string AnalyticScreenId => AnalyticScreen.PriceAlerts;

        public string TabInfoMessage => null;

        /// <summary>
        /// Delegates to the provider on every read, so this tab stores no toolbar list of its own.
        /// </summary>
        public List<IToolbarItemViewModel> TabToolbarItemViewModelCollection => _tabToolbarItemsProvider.TabToolbarItemViewModelCollection;

        /// <summary>
        /// No badge for an empty list; otherwise the number of alerts, e.g. "3".
        /// </summary>
        private string CalculateBadgeText()
        {
            var count = _viewModelCollection.Count;

            // Both zero and a negative count give null, so an empty list shows no badge.
            return count <= 0 ? null : count.ToString();
        }

        /// <summary>
        /// Both fields depend only on the row count, so every change refreshes them together.
        /// </summary>
        private void OnCollectionChanged()
        {
            _isCancelAllVisible.Refresh();
            _badgeText.Refresh();
        }

        /// <summary>
        /// Async void because it is a command handler; alerts are removed only when the user
        /// confirms with Yes.
        /// </summary>
        private async void CancelAll()
        {
            // Passes PublicCancellationToken.None, so the dialog is never canceled from this side.
            var result = await _dialogService.ShowConfirmationAsync(
                title: MobileStrings.CancelAll,
                content: MobileStrings.PriceAlerts,
                okButton: MobileStrings.Yes,
                cancelButton: MobileStrings.No,
                cancellationToken: PublicCancellationToken.None);

            // Only a successful result of true goes on; No or any other outcome removes nothing.
            if (!result.SucceededWith(true))
            {
                return;
            }

            // A copy, as removing alerts changes the filtered collection.
            foreach (var alert in FilteredAlerts.ToList())
            {
                _alertsRepository.RemoveNotification(alert);
                // One event per removed alert, e.g. removing three alerts tracks three "cancelAll"
                // events.
                _analyticService.Track(new PriceAlertRemovedAnalyticEvent("cancelAll"));
            }
        }

        /// <summary>
        /// Virtual so subclasses can release their own resources and then call this one.
        /// </summary>
        public virtual void Dispose()
        {
            // The handler is removed first so the teardown below does not refresh the calculated
            // fields.
            _viewModelCollection.Changed -= OnCollectionChanged;
            ActionButtonCommand.Dispose();
            CancelAllCommand.Dispose();
            _tabToolbarItemsProvider.Dispose();
            LoadingStatusViewModel.Dispose();
            // Items wraps _viewModelCollection, which wraps FilteredAlerts, so they are released
            // from the outermost inward.
            Items.Dispose();
            _viewModelCollection.Dispose();
            FilteredAlerts.Dispose();
        }
    }
}
