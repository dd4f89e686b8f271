/*
 * Login view model that reuses the whole CId login flow of its base class and changes two points.
 * Every service except the Solsato navigation provider is forwarded to the base constructor
 * unchanged and in the same order. Account creation is rerouted to that provider instead of the
 * base behavior. The flag that controls tracking of the opened event on creation is overridden.
 */
using System;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Domain.CId.Configurations;
using Mobile.LocalizedStrings.Resources;
using Common.Domain.Analytic;
using Common.Domain.Application;
using Common.Domain.Application.Configuration;
using Common.Domain.Connection;
using Common.Domain.MaintenanceMode;
using Common.ViewModels.Localization;
using Core.Container;
using Core.Framework.Extension.Threading;
using Mobile.Domain.CId;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Main;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Services.Browser;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Progress;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.CId.Solsato
{
    /// <summary>
    /// Login screen variant whose sign-up goes through its own navigation provider instead of the
    /// base flow; one instance is created per dependency.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(ISolsatoCIdLoginViewModel))]
    public class SolsatoCIdLoginViewModel : CIdLoginViewModel, ISolsatoCIdLoginViewModel
    {
        #region Fields

        /// <summary>
        /// Only used by CreateAccount; the base class never sees this provider.
        /// </summary>
        private readonly ISolsatoAuthenticationViewModelNavigationProvider _solsatoAuthenticationViewModelNavigationProvider;

        #endregion

        #region Constructors

        /// <summary>
        /// The provider comes first in the parameter list but is not passed on; the remaining
        /// twenty arguments go to the base in their declared order.
        /// </summary>
        public SolsatoCIdLoginViewModel(
            ISolsatoAuthenticationViewModelNavigationProvider solsatoAuthenticationViewModelNavigationProvider,
            IBuildConfiguration buildConfiguration,
            IConnectionManager connectionManager,
            IFullScreenProgressService fullScreenProgressService,
            IDialogService dialogService,
            IBrowserService browserService,
            ICIdUrlService cIdUrlService,
            IFactory<ITroubleshootingClickCommand> troubleshootingClickCommandFactory,
            CIdAuthenticationViewModelMemento memento,
            CIdLoginViewModelValidator validator,
            IThirdPartyAuthenticationService thirdPartyAuthenticationService,
            INavigationService navigationService,
            ICIdApplicationVersionMismatchHandler applicationVersionMismatchHandler,
            IMaintenanceModeInfoService maintenanceModeInfoService,
            ILoginScreenService loginScreenService,
            Lazy<IAnalyticService> lazyAnalyticService,
            IFactory<ISelectLanguageControlViewModel> selectLanguageControlViewModelFactory,
            ICurrentCultureService currentCultureService,
            IMainThreadDispatcher mainThreadDispatcher,
            IPlatformKindProvider platformKindProvider,
            IForgotPasswordDialogService forgotPasswordDialogService
        )
            : base(buildConfiguration,
                connectionManager,
                fullScreenProgressService,
                dialogService,
                browserService,
                cIdUrlService,
                troubleshootingClickCommandFactory,
                memento,
                validator,
                thirdPartyAuthenticationService,
                navigationService,
                applicationVersionMismatchHandler,
                maintenanceModeInfoService,
                loginScreenService,
                lazyAnalyticService,
                selectLanguageControlViewModelFactory,
                currentCultureService,
                mainThreadDispatcher,
                platformKindProvider,
                forgotPasswordDialogService)

        {
            // Construction is expected on the main thread, and the assertion runs after the base
            // constructor has already finished.
            ThreadAssert.IsMain();
            // The field is assigned only after the base constructor completes, so it is not set
            // while base construction code is running.
            _solsatoAuthenticationViewModelNavigationProvider = solsatoAuthenticationViewModelNavigationProvider;
        }

        #endregion

        #region Overrides of CIdLoginViewModel

        /// <summary>
        /// This auto-property has no initializer and no setter, so it always reads false for this
        /// screen, including during base construction.
        /// </summary>
        protected override bool IsTrackOpenedEventOnCreateEnabled { get; }

        /// <summary>
        /// The base implementation is not called; sign-up navigation is delegated entirely to the
        /// provider.
        /// </summary>
        protected override void CreateAccount()
        {
            _solsatoAuthenticationViewModelNavigationProvider.NavigateToSignUp();
        }

        #endregion
    }
}
