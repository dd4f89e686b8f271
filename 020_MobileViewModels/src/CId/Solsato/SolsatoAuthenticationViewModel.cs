 /*
  * Hosts the sign-up and login child view models on one page and switches between them with a
  * single flag. Both children receive this object as their navigation provider, which lets them
  * flip the flag through NavigateToLoginView and NavigateToSignUp. Each change of the flag records
  * an opened event on the child now shown, and the analytics screen id follows the same flag. The
  * container exports it as a single shared instance.
  */
 using System.Threading.Tasks;
using Common.Domain.Application.Configuration;
using Common.ViewModels.Localization;
using Common.ViewModels.Threading;
using Common.ViewModels.Validation;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using JetBrains.Annotations;
using Mobile.Domain.CId.Configurations;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Main;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Services.Browser;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Progress;
using Mobile.ViewModels.Threading;

namespace Mobile.ViewModels.CId.Solsato
{
    [Export(InstanceKind.Single, typeof(SolsatoAuthenticationViewModel))]
    public class SolsatoAuthenticationViewModel : PageViewModel<SolsatoAuthenticationViewModelParameters>, IPageViewModelWithoutBackStack,
        IPageViewModelWithoutTradeTabsBelow, ISolsatoAuthenticationViewModelNavigationProvider
    {
        /// <summary>
        /// The page starts on sign-up unless the initialization parameters say otherwise.
        /// </summary>
        private const bool InitialIsLoginView = false;
        private readonly ICurrentCultureService _currentCultureService;
        private readonly IMobileThreadSafeField<bool> _isLoginViewField;

        public SolsatoAuthenticationViewModel(CIdLoginViewModelValidator validator,
            IFactory<ISolsatoAuthenticationViewModelNavigationProvider, ISolsatoCIdLoginViewModel> solsatoCIdLoginViewModelFactory,
            IFactory<ISolsatoAuthenticationViewModelNavigationProvider, ISolsatoCIdCreateAccountViewModel> solsatoCIdCreateAccountViewModelFactory,
            IMainThreadDispatcher mainThreadDispatcher, IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            ICurrentCultureService currentCultureService)
            : base(mainThreadDispatcher, privateCancellationTokenFactory, validator, ValidationMode.OnExactPropertyChanged)
        {
            ThreadAssert.IsMain();

            _currentCultureService = currentCultureService;
            // Both children are built here with this page as their provider, and this page
            // disposes them.
            SolsatoCIdLoginViewModel = solsatoCIdLoginViewModelFactory.Create(this);
            SolsatoCIdCreateAccountViewModel = solsatoCIdCreateAccountViewModelFactory.Create(this);

            // Each change of IsLoginView calls TrackOpenedEvent, so a switch records one opened
            // event for the child that is now shown.
            _isLoginViewField = MobileThreadSafeFields.CreateMutable(this, InitialIsLoginView, TrackOpenedEvent);
            _currentCultureService.CurrentCultureChanged += OnCurrentCultureChanged;
        }

        public ISolsatoCIdLoginViewModel SolsatoCIdLoginViewModel { get; }
        public ISolsatoCIdCreateAccountViewModel SolsatoCIdCreateAccountViewModel { get; }

        public bool IsLoginView
        {
            get => _isLoginViewField.Get();

            // Marks the setter as used from outside the code, such as by bindings.
            [UsedImplicitly]
            set => _isLoginViewField.Set(value, () => IsLoginView);
        }

        /// <summary>
        /// A plain property with no logic of its own; the culture handler only raises its change
        /// notification so that bindings re-evaluate.
        /// </summary>
        public int CurrentCulture { get; set; }

        /// <summary>
        /// Follows IsLoginView, so the screen id changes whenever the page switches views.
        /// </summary>
        public override string AnalyticScreenId => IsLoginView ? "SolsatoLogin" : "SolsatoSignUp";

        public void NavigateToLoginView()
        {
            IsLoginView = true;
        }

        public void NavigateToSignUp()
        {
            IsLoginView = false;
        }

        private void OnCurrentCultureChanged()
        {
            RaisePropertyChanged(() => CurrentCulture);
        }

        private void TrackOpenedEvent()
        {
            if (IsLoginView)
            {
                SolsatoCIdLoginViewModel.TrackOpenedEvent();
            }
            else
            {
                SolsatoCIdCreateAccountViewModel.TrackOpenedEvent();
            }
        }

        protected override Task InitializeAsync(SolsatoAuthenticationViewModelParameters parameters, IPublicCancellationToken cancellationToken)
        {
            // On a first initialization the field is still false. Opening on login is therefore a
            // change, and the field callback records it. Opening on sign-up leaves the value as it
            // was, so the explicit call below records the sign-up event.
            IsLoginView = parameters.IsLoginViewShouldBeOpened;

            if (!IsLoginView)
            {
                TrackOpenedEvent();
            }

            return base.InitializeAsync(parameters, cancellationToken);
        }

        public override void Dispose()
        {
            // Removes the culture handler before disposing the flag and both children.
            _currentCultureService.CurrentCultureChanged -= OnCurrentCultureChanged;
            _isLoginViewField.Dispose();
            SolsatoCIdLoginViewModel.Dispose();
            SolsatoCIdCreateAccountViewModel.Dispose();

            base.Dispose();
        }
    }
}
