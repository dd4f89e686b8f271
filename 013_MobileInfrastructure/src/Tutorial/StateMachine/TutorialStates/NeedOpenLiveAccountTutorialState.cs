/*
 * Asks the user to open a live account, and advances without a button by watching the top view
 * model. The constructor subscribes to ViewModelTypeChanged. It then has the fluid onboarding
 * service check its ribbon state, passing a token that is never cancelled. On each change, if the
 * new top type is assignable to ICreateLiveAccountViewModel, the state machine moves to
 * ChooseCurrency; other changes are ignored. Dispose detaches the handler before disposing the
 * base.
 */
using System;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Login.Live;
using Mobile.ViewModels.Main.FluidOnBoardingRibbon;
using Mobile.ViewModels.Navigation;

namespace Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates
{
    /// <summary>
    /// Registers as the NeedOpenLiveAccount step, and TutorialStep below passes that value. It
    /// advances when the create-live-account screen comes to the top.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(INeedOpenLiveAccountTutorialState))]
    public class NeedOpenLiveAccountTutorialState : TutorialStateBase, INeedOpenLiveAccountTutorialState
    {
        private readonly ITopViewModelService _topViewModelService;
        /// <summary>
        /// Lazy, and resolved through Value only when a qualifying view model change arrives.
        /// </summary>
        private readonly Lazy<ITutorialStateMachine> _tutorialStateMachineLazy;

        public NeedOpenLiveAccountTutorialState(
            ICheckFluidOnBoardingStateService checkFluidOnBoardingStateService,
            ITopViewModelService topViewModelService,
            Lazy<ITutorialStateMachine> tutorialStateMachineLazy)
            : base(TutorialStep.NeedOpenLiveAccount)
        {
            _topViewModelService = topViewModelService;
            _tutorialStateMachineLazy = tutorialStateMachineLazy;
            // Subscribed before the ribbon check runs, so a view model change raised during that
            // check already reaches the handler.
            _topViewModelService.ViewModelTypeChanged += OnViewModelTypeChanged;
            // Runs the ribbon check for the OpenFeaturedBrokerLiveAccount ribbon state against this state's step.
            checkFluidOnBoardingStateService.CheckFluidOnBoardingState(new[] { FluidOnboardingRibbonState.OpenFeaturedBrokerLiveAccount}, TutorialStep, PublicCancellationToken.None);
        }

        public override string Id => "16a";

        public override int? AbsoluteProgressBarValueIncrease => null;

        /// <summary>
        /// Reports a 25 percent increase and no absolute increase.
        /// </summary>
        public override double? PercentProgressBarValueIncrease => 25;

        public override System.Threading.Tasks.Task<string> GetText(IPublicCancellationToken cancellationToken)
        {
            return System.Threading.Tasks.Task.FromResult(MobileStrings.Tutorial_ToStartTradingLiveYouWillNeedToOpenLiveAccountAndTopUpYourBalanceLetsSeeHowItWorksPleaseTapSwitchToLive);
        }

        private void OnViewModelTypeChanged()
        {
            // ViewModelType can be null, so it is checked before IsAssignableTo; a null type
            // leaves the state unchanged.
            if (_topViewModelService.ViewModelType != null && _topViewModelService.ViewModelType.IsAssignableTo<ICreateLiveAccountViewModel>())
            {
                _tutorialStateMachineLazy.Value.MoveTo(TutorialStep.ChooseCurrency);
            }
        }

        public override void Dispose()
        {
            _topViewModelService.ViewModelTypeChanged -= OnViewModelTypeChanged;
            base.Dispose();
        }
    }
}
