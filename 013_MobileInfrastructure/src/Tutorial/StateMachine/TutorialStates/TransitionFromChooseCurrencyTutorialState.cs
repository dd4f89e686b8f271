/*
 * Tutorial step reached after choosing a currency, which routes the user by account type and KYC
 * state. The constructor subscribes to login changes and also runs the check at once, so a user
 * already on a live account moves on straight away. Any later login change repeats the check. The
 * check waits for both repositories to be ready, does nothing for a non-live account, and
 * otherwise maps the KYC status to the next step. Dispose detaches the login handler.
 */
using System;
using Common.Domain.Account;
using Common.Domain.Application.Ready;
using Common.Domain.CId.ProfileManagement;
using Common.Domain.Extensions;
using Common.Domain.ProfileManagement.Enums;
using Core.Container.Attributes;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Core.Framework.Extension.Cancellation;

namespace Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates
{
    [Export(InstanceKind.PerDependency, typeof(ITransitionFromChooseCurrencyTutorialState))]
    public class TransitionFromChooseCurrencyTutorialState :
        TutorialStateBase, ITransitionFromChooseCurrencyTutorialState
    {
        private readonly ITradingAccountInfo _tradingAccountInfo;
        private readonly IKycProfileRepository _kycProfileRepository;
        private readonly Lazy<ITutorialStateMachine> _tutorialStateMachineLazy;
        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;

        public TransitionFromChooseCurrencyTutorialState(ITradingAccountInfo tradingAccountInfo,
            IKycProfileRepository kycProfileRepository,
            Lazy<ITutorialStateMachine> tutorialStateMachineLazy,
            ITradingAccountInfoRepository tradingAccountInfoRepository)
            : base(TutorialStep.TransitionFromChooseCurrency)
        {
            _tradingAccountInfo = tradingAccountInfo;
            _kycProfileRepository = kycProfileRepository;
            _tutorialStateMachineLazy = tutorialStateMachineLazy;
            _tradingAccountInfoRepository = tradingAccountInfoRepository;

            _tradingAccountInfo.LoginChanged += OnLoginChanged;
            
            // This runs as async void, so the constructor returns before the check ends, and any
            // transition happens after the state is built.
            MoveToSuitableState();
        }

        #region Private methods

        private void OnLoginChanged()
        {
            MoveToSuitableState();
        }

        /// <summary>
        /// A non-live account is ignored, so the state waits for a later login change. Draft and
        /// RevisionRequired go to YouHaveToActivateAccount. Submitted, Rejected and Validated go to
        /// ThankYouForFillingKyc. Any other status throws an ArgumentException with the status
        /// name.
        /// </summary>
        private async void MoveToSuitableState()
        {
            await _tradingAccountInfoRepository.ReadyAsync(PublicCancellationToken.None);
            
            if (_tradingAccountInfo.Type != EnvironmentType.Live)
            {
                return;
            }

            // Resolved only after the live check, so a non-live login never touches the state
            // machine.
            ITutorialStateMachine tutorialStateMachine = _tutorialStateMachineLazy.Value;
            await _kycProfileRepository.ReadyAsync(PublicCancellationToken.None);

            Status state = _kycProfileRepository.KycProfile.Status;

            switch (state)
            {
                case Status.Draft:
                case Status.RevisionRequired:
                    tutorialStateMachine.MoveTo(TutorialStep.YouHaveToActivateAccount);
                    break;
                case Status.Submitted:
                    tutorialStateMachine.MoveTo(TutorialStep.ThankYouForFillingKyc);
                    break;
                case Status.Rejected:
                case Status.Validated:
                    tutorialStateMachine.MoveTo(TutorialStep.ThankYouForFillingKyc);
                    break;
                default:
                    throw new ArgumentException(state.ToString());
            }
        }

        #endregion
        
        /// <summary>
        /// Adds 0 as an absolute progress step and leaves the percentage null.
        /// </summary>
        public override int? AbsoluteProgressBarValueIncrease => 0;
        
        public override double? PercentProgressBarValueIncrease => default;
        
        public override void Dispose()
        {
            _tradingAccountInfo.LoginChanged -= OnLoginChanged;
            base.Dispose();
        }
    }
}
