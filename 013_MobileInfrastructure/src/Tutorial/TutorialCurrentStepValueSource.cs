/*
 * Publishes the tutorial state the UI should show, or null when the build, the platform, the
 * account settings or quick trade rule the tutorial out. CalculateValue runs its checks in order
 * and returns null at the first one that fails; otherwise it returns the state machine's current
 * State. Within this class, Invalidate is called from three handlers: after any state machine
 * transition, and whenever the fluid onboarding availability source or the has-live-account source
 * is invalidated.
 */
using Common.Domain.Application.Configuration;
using Common.Domain.GuiSettings;
using Common.Domain.ValueSources;
using Core.Container;
using Core.Container.Attributes;
using Core.GuiSettings.Model.AccountCreation;
using JetBrains.Annotations;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.ViewModels.Main;
using Mobile.ViewModels.Services.QuickTrade;
using Mobile.ViewModels.Settings;

namespace Mobile.Infrastructure.Tutorial
{
    /// <summary>
    /// Single instance, so its subscriptions to the state machine and the two value sources stay
    /// attached for as long as this one object lives.
    /// </summary>
    [Export(InstanceKind.Single, typeof(ITutorialCurrentStepValueSource))]
    public class TutorialCurrentStepValueSource : ValueSource<ITutorialState>, ITutorialCurrentStepValueSource
    {
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly ICachedGuiSettings<CreateDemoAccountSettingsSection> _createDemoAccountSettings;
        private readonly ICachedGuiSettings<CreateLiveAccountSettingsSection> _createLiveAccountSettings;
        private readonly IFluidOnBoardingAvailabilityValueSource _fluidOnBoardingAvailabilityValueSource;
        private readonly IHasLiveAccountValueSource _hasLiveAccountValueSource;
        private readonly IPlatformKindProvider _platformKindProvider;
        private readonly IQuickTradeService _quickTradeService;
        private readonly ITutorialStateMachine _tutorialStateMachine;

        public TutorialCurrentStepValueSource(IBuildConfiguration buildConfiguration,
            ICachedGuiSettings<CreateDemoAccountSettingsSection> createDemoAccountSettings,
            ICachedGuiSettings<CreateLiveAccountSettingsSection> createLiveAccountSettings,
            IFluidOnBoardingAvailabilityValueSource fluidOnBoardingAvailabilityValueSource,
            IHasLiveAccountValueSource hasLiveAccountValueSource, IPlatformKindProvider platformKindProvider,
            IQuickTradeService quickTradeService, ITutorialStateMachine tutorialStateMachine)
        {
            _buildConfiguration = buildConfiguration;
            _createDemoAccountSettings = createDemoAccountSettings;
            _createLiveAccountSettings = createLiveAccountSettings;
            _fluidOnBoardingAvailabilityValueSource = fluidOnBoardingAvailabilityValueSource;
            _hasLiveAccountValueSource = hasLiveAccountValueSource;
            _platformKindProvider = platformKindProvider;
            _quickTradeService = quickTradeService;
            _tutorialStateMachine = tutorialStateMachine;
            _tutorialStateMachine.StateChanged += OnTutorialStateChanged;
            _fluidOnBoardingAvailabilityValueSource.Invalidated += OnFluidOnBoardingAvailabilityValueSourceInvalidated;
            _hasLiveAccountValueSource.Invalidated += OnHasLiveAccountValueSourceInvalidated;
        }

        /// <summary>
        /// For example, with ShowTutorial on but running on iOS, the second check returns null
        /// before any account setting is read.
        /// </summary>
        protected override ITutorialState CalculateValue()
        {
            if (!_buildConfiguration.ShowTutorial)
                return null;

            if (_platformKindProvider.IsIos)
                return null;

            if (!_buildConfiguration.IsFundsManagementEnabled)
                return null;

            // Any value other than true hides the tutorial.
            if (_fluidOnBoardingAvailabilityValueSource.Value != true)
                return null;

            if (!_createDemoAccountSettings.Section.AllowCreationOfAdditionalDemoAccounts)
                return null;

            // A live account has to exist or be creatable. With no live account reported and
            // additional live accounts disallowed, the tutorial is hidden. When a live account
            // exists, the && short-circuits and the setting is not read.
            if (_hasLiveAccountValueSource.Value != true && !_createLiveAccountSettings.Section.AllowCreationOfAdditionalLiveAccounts)
                return null;

            if (!_quickTradeService.IsQuickTradeEnabled)
                return null;

            // Returns the machine's own State object, which is the same instance the machine
            // disposes when it moves on.
            return _tutorialStateMachine.State;
        }

        /// <summary>
        /// The arguments are ignored. Any transition only marks the value stale so that it is
        /// recalculated.
        /// </summary>
        private void OnTutorialStateChanged([NotNull] ITutorialState previousState, [NotNull] ITutorialState newState)
        {
            Invalidate();
        }

        private void OnFluidOnBoardingAvailabilityValueSourceInvalidated()
        {
            Invalidate();
        }

        private void OnHasLiveAccountValueSourceInvalidated()
        {
            Invalidate();
        }
    }
}
