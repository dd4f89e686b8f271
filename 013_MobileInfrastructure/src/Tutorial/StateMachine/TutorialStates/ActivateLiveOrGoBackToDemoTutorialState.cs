/*
 * Choice step with no MoveToNextStep. It ends the tutorial by moving the machine to Finished when
 * the trading login changes or when the top view model becomes an ActivateAccountViewModel. It
 * subscribes to both events in its constructor and unsubscribes in Dispose, which the machine
 * calls when it leaves this state.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.Account;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Kyc;
using Mobile.ViewModels.Main;
using Mobile.ViewModels.Main.FluidOnBoardingRibbon;
using Mobile.ViewModels.Navigation;

namespace Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates
{
    [Export(InstanceKind.PerDependency, typeof(IActivateLiveOrGoBackToDemoTutorialState))]
    public class ActivateLiveOrGoBackToDemoTutorialState : TutorialStateBase, IActivateLiveOrGoBackToDemoTutorialState
    {
        private readonly ITradingAccountInfo _tradingAccountInfo;
        /// <summary>
        /// The machine is resolved only inside the event handlers, because this state can be built
        /// while the single state machine is still being constructed from a saved step.
        /// </summary>
        private readonly Lazy<ITutorialStateMachine> _tutorialStateMachineLazy;
        private readonly ITopViewModelService _topViewModelService;

        public ActivateLiveOrGoBackToDemoTutorialState(
            ITradingAccountInfo tradingAccountInfo,
            Lazy<ITutorialStateMachine> tutorialStateMachineLazy,
            ITopViewModelService topViewModelService,
            ICheckFluidOnBoardingStateService checkFluidOnBoardingStateService) : base(TutorialStep.ActivateLiveOrGoBackToDemo)
        {
            _tradingAccountInfo = tradingAccountInfo;
            _tutorialStateMachineLazy = tutorialStateMachineLazy;
            _topViewModelService = topViewModelService;

            // These subscriptions keep the handlers live until Dispose. Once the machine moves to
            // Finished, it disposes this state and both handlers are detached.
            _tradingAccountInfo.LoginChanged += OnLoginChanged;
            _topViewModelService.ViewModelTypeChanged += OnViewModelTypeChanged;

            // Passes the two activate-account ribbon states and this step, with no cancellation.
            checkFluidOnBoardingStateService.CheckFluidOnBoardingState(new[]
                                                                       {
                                                                           FluidOnboardingRibbonState.ActivateAccount,
                                                                           FluidOnboardingRibbonState.ActivateAccountKycAttention
                                                                       }, TutorialStep, PublicCancellationToken.None);
        }

        public override string Id => "21b";
        /// <summary>
        /// No progress bar and no increase. With both increases null, UpdateProgressBarValue stores
        /// 0 when this state is left.
        /// </summary>
        public override bool HasProgressBar => false;
        public override int? AbsoluteProgressBarValueIncrease => null;
        public override double? PercentProgressBarValueIncrease => null;

        public override Task<string> GetText(IPublicCancellationToken cancellationToken)
        {
            return Task.FromResult(MobileStrings.Tutorial_NowChooseYourDesiredOptionActivateYourLiveAccountOrGoBackToDemoForMorePracticeThankYouAndBestOfLuck);
        }

        private void OnLoginChanged()
        {
            // Called from an event, and MoveTo asserts the main thread, so LoginChanged has to be
            // raised on the main thread.
            _tutorialStateMachineLazy.Value.MoveTo(TutorialStep.Finished);
        }

        private void OnViewModelTypeChanged()
        {
            // The null check covers a missing ViewModelType. IsAssignableTo also matches
            // subclasses of ActivateAccountViewModel.
            if (_topViewModelService.ViewModelType != null && _topViewModelService.ViewModelType.IsAssignableTo<ActivateAccountViewModel>())
                _tutorialStateMachineLazy.Value.MoveTo(TutorialStep.Finished);
        }

        /// <summary>
        /// Detaches before base.Dispose, so a disposed state can no longer move the machine.
        /// </summary>
        public override void Dispose()
        {
            _tradingAccountInfo.LoginChanged -= OnLoginChanged;
            _topViewModelService.ViewModelTypeChanged -= OnViewModelTypeChanged;

            base.Dispose();
        }
    }
}
