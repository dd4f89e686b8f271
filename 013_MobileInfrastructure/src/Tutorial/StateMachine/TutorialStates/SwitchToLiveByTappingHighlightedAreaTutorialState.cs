/*
 * Tutorial step that waits for the user to switch to a live account. The constructor subscribes to
 * login changes on the trading account info. Each change runs OnLoginChanged, which waits until
 * the account and KYC repositories are ready and then moves the state machine to the step that
 * matches the KYC profile status. A login that lands on a non-live account changes nothing, so
 * this state stays until a later change. Dispose detaches the handler.
 */
using System;
using System.Threading.Tasks;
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
using Mobile.LocalizedStrings;

namespace Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates
{
    [Export(InstanceKind.PerDependency, typeof(ISwitchToLiveByTappingHighlightedAreaTutorialState))]
    public class SwitchToLiveByTappingHighlightedAreaTutorialState : TutorialStateBase,
        ISwitchToLiveByTappingHighlightedAreaTutorialState
    {
        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;
        private readonly ITradingAccountInfo _tradingAccountInfo;
        /// <summary>
        /// Read only inside the handler, so the state machine is resolved at the first live login
        /// rather than when this state is built.
        /// </summary>
        private readonly Lazy<ITutorialStateMachine> _tutorialStateMachineLazy;
        private readonly IKycProfileRepository _kycProfileRepository;

        public SwitchToLiveByTappingHighlightedAreaTutorialState(ITradingAccountInfoRepository tradingAccountInfoRepository,
            ITradingAccountInfo tradingAccountInfo,
            Lazy<ITutorialStateMachine> tutorialStateMachineLazy,
            IKycProfileRepository kycProfileRepository)
            : base(TutorialStep.SwitchToLiveByTappingHighlightedArea)
        {
            _tradingAccountInfoRepository = tradingAccountInfoRepository;
            _tradingAccountInfo = tradingAccountInfo;
            _tutorialStateMachineLazy = tutorialStateMachineLazy;
            _kycProfileRepository = kycProfileRepository;
            // Detached in Dispose.
            _tradingAccountInfo.LoginChanged += OnLoginChanged;
        }

        public override string Id => "17b";
        
        public override int? AbsoluteProgressBarValueIncrease => default;
        
        /// <summary>
        /// Progress advances by 33 percent here, and the absolute increase is left null.
        /// </summary>
        public override double? PercentProgressBarValueIncrease => 33;

        public override Task<string> GetText(IPublicCancellationToken cancellationToken)
        {
            return Task.FromResult(MobileStrings
                .Tutorial_PleaseSwitchToYourLiveAccountByTappingOnTheHighlightedArea);
        }

        #region Event handlers

        /// <summary>
        /// This is an async void event handler, so the raiser cannot await it. Because of the two
        /// awaits, any transition happens some time after the event.
        /// </summary>
        private async void OnLoginChanged()
        {
            await _tradingAccountInfoRepository.ReadyAsync(PublicCancellationToken.None);

            if (_tradingAccountInfo.Type != EnvironmentType.Live)
            {
                return;
            }

            ITutorialStateMachine tutorialStateMachine = _tutorialStateMachineLazy.Value;
            await _kycProfileRepository.ReadyAsync(PublicCancellationToken.None);
            

            Status state = _kycProfileRepository.KycProfile.Status;

            // Draft or RevisionRequired leads to YouHaveToActivateAccount. Submitted, Rejected and
            // Validated all lead to ThankYouForFillingKyc. Any other status throws an
            // ArgumentException carrying the status name, and it is raised from this async void
            // handler.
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

        public override void Dispose()
        {
            _tradingAccountInfo.LoginChanged -= OnLoginChanged;

            base.Dispose();
        }
    }
}
