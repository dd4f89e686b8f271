/*
 * A page that hosts the create-alert form in its own child lifetime scope and reports IsLoading
 * until the symbol repository is ready. InitializeAsync prepares the scope in order: a
 * close-screen service, then a symbol context for the requested symbol, then the content view
 * model resolved from that scope with the navigation flags, then a spot quote subscriber, and
 * finally the content is added for validation. Dispose removes the readiness listener, disposes
 * the base and then the scope. The parameters class defaults to the main menu source with a switch
 * to the price alerts tab after creation.
 */
using System.Threading.Tasks;

using Common.Domain.Application.Ready;
using Common.Domain.Symbols;
using Common.ViewModels.Threading;

using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;

using Mobile.Domain.Context;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Main;
using Mobile.ViewModels.Symbols;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SetPriceAlert
{
    /// <summary>
    /// View represents callable screen.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SetPriceAlert.ICreateNewAlertViewModel), typeof(Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SetPriceAlert.CreateNewAlertViewModel))]
    public class CreateNewAlertViewModel : PageViewModel<CreateNewAlertViewModelParameters>, ICreateNewAlertViewModel, IIsReadyChangedListener
    {
        /// <summary>
        /// One cached event-args instance is reused for every ContentViewModel change notification.
        /// </summary>
        private static readonly System.ComponentModel.PropertyChangedEventArgs _contentViewModelPropertyChangeEventArgs =
            new(nameof(ContentViewModel));

        private readonly ICalculatedField<bool> _isLoading;
        private readonly ILifetimeScope _lifetimeScope;
        private readonly ISymbolRepository _symbolRepository;
        private ICreateNewAlertContentViewModel? _contentViewModel;

        public CreateNewAlertViewModel(
            ILifetimeScope parentLifetimeScope,
            ISymbolRepository symbolRepository,
            IMainThreadDispatcher mainThreadDispatcher,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory)
            : base(mainThreadDispatcher, privateCancellationTokenFactory)
        {
            this._symbolRepository = symbolRepository;
            // The child scope holds the per-screen services created in InitializeAsync and is
            // disposed together with the page.
            this._lifetimeScope = parentLifetimeScope.BeginLifetimeScope();

            // IsLoading is true while the symbol repository is not ready and is recomputed on each
            // readiness change.
            this._isLoading = this.CreateCalculatedField(nameof(this.IsLoading), () => !symbolRepository.IsReady);

            this._symbolRepository.IsReadyChangedEvent.AddListener(this, true);
        }

        public override string Title => MobileStrings.CreatePriceAlert;

        public override string AnalyticScreenId => "SetAlert";

        public ICreateNewAlertContentViewModel? ContentViewModel
        {
            get => this._contentViewModel;
            private set
            {
                this._contentViewModel = value;
                this.RaisePropertyChanged(_contentViewModelPropertyChangeEventArgs);
            }
        }

        public bool IsLoading => this._isLoading.Value;

        public void OnIsReadyChanged(IReadyStatusProvider sender)
        {
            this._isLoading.Refresh();
        }

        protected override async Task InitializeAsync(CreateNewAlertViewModelParameters parameters,
            IPublicCancellationToken cancellationToken)
        {
            await base.InitializeAsync(parameters, cancellationToken);

            // The close-screen service and the symbol context must exist in the scope before the
            // content view model is resolved, because its constructor takes both.
            this._lifetimeScope.CreateAndInitializeCloseScreenService(this);

            await this._lifetimeScope.CreateSymbolContextWithWatchersAsync(parameters.SymbolName, cancellationToken);

            this.ContentViewModel = this._lifetimeScope
                .Create<bool, CreateNewAlertViewNavigationSource, ICreateNewAlertContentViewModel>(
                    parameters.ShowPriceAlertsTabWhenAlertCreated,
                    parameters.NavigationSource);

            // The subscriber is resolved into the scope and its result is not kept here.
            this._lifetimeScope.Create<ISpotQuotesAutoSubscriberPerLifetimeScope>();

            this.AddChildrenForValidation(this.ContentViewModel);
        }

        public override void Dispose()
        {
            this._symbolRepository.IsReadyChangedEvent.RemoveListener(this);
            base.Dispose();
            // The scope is disposed last, after the base page.
            this._lifetimeScope.Dispose();
        }
    }

    public class CreateNewAlertViewModelParameters
    {
        /// <summary>
        /// These defaults apply unless a parameters factory overrides them.
        /// </summary>
        public CreateNewAlertViewModelParameters()
        {
            this.ShowPriceAlertsTabWhenAlertCreated = true;
            this.NavigationSource = CreateNewAlertViewNavigationSource.MainMenu;
        }

        /// <summary>
        /// May be null; it is passed unchanged to CreateSymbolContextWithWatchersAsync.
        /// </summary>
        public string? SymbolName { get; set; }

        public bool ShowPriceAlertsTabWhenAlertCreated { get; set; }

        public CreateNewAlertViewNavigationSource NavigationSource { get; set; }
    }
}
