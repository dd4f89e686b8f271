/*
 * Holds the create-price-alert form for the symbol in the symbol context: quote side, condition,
 * price, comment and popup flag, validated through the injected validator. A symbol change
 * refreshes the pip size and resets the price to ask plus one pip; when the symbol is not ready
 * yet, that reset waits for IsReadyChanged. The create command is enabled only while there are no
 * errors; submission goes to the alerts repository, success either closes the screen or rebuilds
 * the back stack onto the trade app's price alerts tab, and failure shows a message box. The popup
 * flag is read from and written back to a memento.
 */
using Common.Domain.Promises;
using Common.ViewModels.Threading;

using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

using Mobile.Domain.Analytic.Events;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Main;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.SymbolSelector;
using Mobile.ViewModels.Threading;
using Mobile.ViewModels.ValueSources.Threading;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SetPriceAlert
{
    [Export(InstanceKind.PerLifetimeScope, typeof(ICreateNewAlertContentViewModel))]
    public class CreateNewAlertContentViewModel : ViewModelWithValidation, ICreateNewAlertContentViewModel
    {
        private readonly Common.Domain.CId.EmailAlerts.ICIdPriceAlertsRepository _alertsRepository;
        private readonly Common.Domain.Analytic.IAnalyticService _analyticService;
        private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;
        private readonly IMobileThreadSafeField<string> _comment;

        private readonly IMobileThreadSafeField<Common.Domain.CId.EmailAlerts.PriceAlerts.ConditionType> _conditionType;
        /// <summary>
        /// Shared memento: ShowPopup starts from its value and writes every change back, so the
        /// choice carries over to the next alert form.
        /// </summary>
        private readonly CreateNewPriceAlertMemento _createNewPriceAlertMemento;
        private readonly IDialogService _dialogService;
        private readonly ILifeTimeScopeCloseScreenService _lifeTimeScopeCloseScreenService;
        private readonly INavigationService _navigationService;
        private readonly CreateNewAlertViewNavigationSource _navigationSource;
        private readonly Common.ViewModels.Threading.ICalculatedField<decimal> _pipSize;
        private readonly IMobileThreadSafeField<bool> _showPopup;
        private readonly bool _showPriceAlertsTabWhenAlertCreated;
        private readonly IMobileThreadSafeField<decimal> _spotPrice;
        private readonly IMobileThreadSafeField<Common.Domain.Symbols.SpotPriceType> _spotPriceType;

        private readonly ISymbolContext _symbolContext;
        /// <summary>
        /// Replaced on each CreateAlert; it cancels the failure dialog of an earlier submission and
        /// is cancelled again in Dispose.
        /// </summary>
        private IPrivateCancellationToken? _createAlertCommandCancellationToken;

        /// <summary>
        /// Set when UpdateSpotPrice ran before the symbol was ready, so the price is filled in once
        /// readiness changes.
        /// </summary>
        private bool _needToUpdateSpotPrice;

        public CreateNewAlertContentViewModel(
            bool showPriceAlertsTabWhenAlertCreated,
            CreateNewAlertViewNavigationSource navigationSource,
            ISymbolSelectorViewModelWithQuotes symbolSelectorViewModel,
            ICreateNewAlertContentViewModelValidator createNewAlertContentViewModelValidator,
            Common.Domain.CId.EmailAlerts.ICIdPriceAlertsRepository alertsRepository,
            CreateNewPriceAlertMemento createNewPriceAlertMemento,
            ISymbolContext symbolContext,
            Core.Container.IFactory<ISymbolContext, Controls.Base.IDigitsInfoValueSource> digitsInfoValueSourceFactory,
            ILifeTimeScopeCloseScreenService lifeTimeScopeCloseScreenService,
            Commands.INavigationCommandFactory navigationCommandFactory,
            IDialogService dialogService,
            INavigationService navigationService,
            Common.Domain.Analytic.IAnalyticService analyticService,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory)
            : base(createNewAlertContentViewModelValidator)
        {
            this._showPriceAlertsTabWhenAlertCreated = showPriceAlertsTabWhenAlertCreated;
            this._navigationSource = navigationSource;
            this._alertsRepository = alertsRepository;
            this._createNewPriceAlertMemento = createNewPriceAlertMemento;
            this._symbolContext = symbolContext;
            this._lifeTimeScopeCloseScreenService = lifeTimeScopeCloseScreenService;
            this._dialogService = dialogService;
            this._navigationService = navigationService;
            this._analyticService = analyticService;
            this._privateCancellationTokenFactory = privateCancellationTokenFactory;

            // The form starts on the Bid side with a GreaterOrEqual condition.
            this._spotPriceType = this.CreateMutable(Common.Domain.Symbols.SpotPriceType.Bid);
            this._conditionType = this.CreateMutable(Common.Domain.CId.EmailAlerts.PriceAlerts.ConditionType.GreaterOrEqual);

            // Falls back to 0 when the context has no symbol; refreshed by hand on each symbol
            // change.
            this._pipSize = this.CreateCalculatedField(
                nameof(this.PipSize),
                () => this._symbolContext.Value?.DigitsInfo.PipSize ?? 0m);

            // OnShowPopupChanged copies every new value into the memento.
            this._showPopup = this.CreateMutable(this._createNewPriceAlertMemento.ShowPopup, OnShowPopupChanged);
            this._spotPrice = this.CreateMutable<decimal>();
            this._comment = this.CreateMutable<string>();

            this.SymbolSelectorViewModel = symbolSelectorViewModel;

            this.DigitsInfoViewModel = digitsInfoValueSourceFactory.Create(this._symbolContext).ToThreadSafeViewModel();

            this._symbolContext.ValueChanged += this.OnSymbolContextSymbolChanged;
            this._symbolContext.IsReadyChanged += this.OnSymbolContextIsReadyChanged;

            // CanCreateAlert is re-queried whenever OnErrorsChanged raises CanExecuteChanged.
            this.CreateAlertCommand = navigationCommandFactory.Create(this.CreateAlert, this.CanCreateAlert);

            // The price is seeded before the first validation so that the command's initial
            // enabled state already reflects it.
            this.UpdateSpotPrice();
            this.TriggerValidation();
        }

        public decimal PipSize => this._pipSize.Value;

        public ISymbolSelectorViewModelWithQuotes SymbolSelectorViewModel { get; }

        public Common.Domain.Symbols.SpotPriceType SpotPriceType
        {
            get => this._spotPriceType.Get();
            set => this._spotPriceType.Set(value);
        }

        public Common.Domain.CId.EmailAlerts.PriceAlerts.ConditionType ConditionType
        {
            get => this._conditionType.Get();
            set => this._conditionType.Set(value);
        }

        public bool ShowPopup
        {
            get => this._showPopup.Get();
            set => this._showPopup.Set(value);
        }

        public string? Comment
        {
            get => this._comment.Get();
            set => this._comment.Set(value);
        }

        public Commands.INavigationCommand CreateAlertCommand { get; }

        public IThreadSafeValueSourceViewModel<Common.Domain.DigitsInfo> DigitsInfoViewModel { get; }

        public decimal SpotPrice
        {
            get => this._spotPrice.Get();
            set => this._spotPrice.Set(value);
        }

        private bool CanCreateAlert()
        {
            return !this.HasErrors;
        }

        /// <summary>
        /// Without raising CanExecuteChanged here, the create button would keep its old enabled
        /// state after the errors change.
        /// </summary>
        protected override void OnErrorsChanged()
        {
            base.OnErrorsChanged();

            this.CreateAlertCommand.RaiseCanExecuteChanged();
        }

        private void OnShowPopupChanged(bool latestValue)
        {
            this._createNewPriceAlertMemento.ShowPopup = latestValue;
        }

        /// <summary>
        /// Only a deferred update is completed; otherwise readiness changes leave a price the user
        /// has edited untouched.
        /// </summary>
        private void OnSymbolContextIsReadyChanged()
        {
            if (this._needToUpdateSpotPrice)
            {
                this.UpdateSpotPrice();
            }
        }

        /// <summary>
        /// A new symbol always overwrites the price, discarding any edit made for the previous
        /// symbol.
        /// </summary>
        private void OnSymbolContextSymbolChanged()
        {
            this._pipSize.Refresh();

            this.UpdateSpotPrice();
        }

        private void UpdateSpotPrice()
        {
            var symbol = this._symbolContext.Value;

            // While the symbol is not ready the price keeps its current value and the update is
            // deferred.
            if (!symbol.IsReady)
            {
                this._needToUpdateSpotPrice = true;
                return;
            }

            this._needToUpdateSpotPrice = false;

            // A missing ask counts as 0, so the price becomes one pip; with ask 1.2345 and pip
            // size 0.0001 the price becomes 1.2346.
            var ask = symbol.Ask?.Value ?? 0m;
            this.SpotPrice = ask + symbol.DigitsInfo.PipSize;
        }

        private void CreateAlert()
        {
            // Cancelling the previous token before replacing it also cancels any failure dialog
            // that an earlier submission left open.
            this._createAlertCommandCancellationToken?.Cancel();
            this._createAlertCommandCancellationToken = this._privateCancellationTokenFactory.Create();

            // Validation runs again at submit time so that fields changed after the last check
            // cannot slip through.
            this.TriggerValidation();

            if (this.HasErrors)
            {
                return;
            }
            
            // Bid maps to the Bid quote type and any other spot price type maps to Ask.
            var createPriceAlertPromise = this._alertsRepository.AddNotificationAsync(
                this._symbolContext.Value,
                this.SpotPriceType == Common.Domain.Symbols.SpotPriceType.Bid
                    ? Common.Domain.Symbols.QuoteType.Bid
                    : Common.Domain.Symbols.QuoteType.Ask,
                this.ConditionType,
                this.SpotPrice,
                this.Comment,
                this.ShowPopup);

            createPriceAlertPromise
                .OnSuccess(_ => { this.Close(); })
                .OnFailure(_ =>
                {
                    // The token field is read when the failure callback runs, so the dialog uses
                    // whichever token is current at that moment.
                    this._dialogService.ShowMessageBoxAsync(
                        LocalizedStrings.MobileStrings.CreatePriceAlert,
                        LocalizedStrings.MobileStrings.CreateAlert_Message,
                        LocalizedStrings.MobileStrings.OK,
                        this._createAlertCommandCancellationToken!.PublicToken);
                });

            // Tracked right after submission, before the outcome is known, so the event is
            // recorded even when creation fails.
            this.TrackAnalytic();
        }

        private void TrackAnalytic()
        {
            // MainMenu and any other source not matched below are reported as "mainMenu".
            var navigationString = "mainMenu";

            switch (this._navigationSource)
            {
                case CreateNewAlertViewNavigationSource.MainPriceAlertTab:
                    navigationString = "priceAlerts";
                    break;
                case CreateNewAlertViewNavigationSource.SymbolPriceAlertTab:
                    navigationString = "symbolPriceAlerts";
                    break;
            }

            this._analyticService.Track(new PriceAlertCreatedAnalyticEvent(navigationString, this._symbolContext.Value.Name));
        }

        private void Close()
        {
            if (this._showPriceAlertsTabWhenAlertCreated)
            {
                var tradeAppViewModelParameters = new TradeAppViewModelParameters { DesiredTabKind = TradeTabs.TradeTabs.PriceAlerts };
                // Rebuilds the back stack onto TradeAppViewModel opened on its price alerts tab,
                // instead of only closing this screen.
                this._navigationService.SetBackStack(typeof(TradeAppViewModel), tradeAppViewModelParameters);
            }
            else
            {
                this._lifeTimeScopeCloseScreenService.Close();
            }
        }

        private void TriggerValidation()
        {
            this.RefreshErrors();
        }

        /// <summary>
        /// Event handlers are detached first so symbol changes cannot reach fields that are being
        /// disposed; the pending token is then cancelled before the command, fields, child view
        /// models and base are disposed.
        /// </summary>
        public override void Dispose()
        {
            this._symbolContext.ValueChanged -= this.OnSymbolContextSymbolChanged;
            this._symbolContext.IsReadyChanged -= this.OnSymbolContextIsReadyChanged;

            this._createAlertCommandCancellationToken?.Cancel();
            this.CreateAlertCommand.Dispose();
            this._spotPriceType.Dispose();
            this._conditionType.Dispose();
            this._showPopup.Dispose();
            this._spotPrice.Dispose();
            this._comment.Dispose();

            this.SymbolSelectorViewModel.Dispose();
            this.DigitsInfoViewModel.Dispose();

            base.Dispose();
        }
    }
}
