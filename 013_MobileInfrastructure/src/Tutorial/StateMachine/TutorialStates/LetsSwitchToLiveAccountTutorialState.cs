/*
 * Prompts the user to switch to a live account, and advances by watching logins rather than
 * through a button. On each LoginChanged event it waits for the account repository to become
 * ready. It then moves the state machine to FreeToStartTrading if the current account type is
 * Live. Logins to any other environment leave the state where it is. The subscription lasts from
 * construction until Dispose.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.Account;
using Common.Domain.Extensions;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Mobile.LocalizedStrings;

namespace Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates
{
    [Export(InstanceKind.PerDependency, typeof(ILetsSwitchToLiveAccountTutorialState))]
    public class LetsSwitchToLiveAccountTutorialState : TutorialStateBase, ILetsSwitchToLiveAccountTutorialState
    {
        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;
        private readonly ITradingAccountInfo _tradingAccountInfo;
        private readonly Lazy<ITutorialStateMachine> _tutorialStateMachineLazy;

        public LetsSwitchToLiveAccountTutorialState(ITradingAccountInfoRepository tradingAccountInfoRepository,
            ITradingAccountInfo tradingAccountInfo,
            Lazy<ITutorialStateMachine> tutorialStateMachineLazy)
            : base(TutorialStep.LetsSwitchToLiveAccount)
        {
            _tradingAccountInfoRepository = tradingAccountInfoRepository;
            _tradingAccountInfo = tradingAccountInfo;
            _tutorialStateMachineLazy = tutorialStateMachineLazy;
            // Detached in Dispose.
            _tradingAccountInfo.LoginChanged += OnLoginChanged;
        }

        public override string Id => "16d";

        public override int? AbsoluteProgressBarValueIncrease => null;

        /// <summary>
        /// Reports a percent increase of 100 and no absolute increase.
        /// </summary>
        public override double? PercentProgressBarValueIncrease => 100;

        public override Task<string> GetText(IPublicCancellationToken cancellationToken)
        {
            return Task.FromResult(MobileStrings.Tutorial_NowThatYouAreDoneWithTheBasicsLetsSwitchToYourLiveAccount);
        }

        /// <summary>
        /// async void because it is an event handler. Each login change starts its own run, and the
        /// account type is read only after the await.
        /// </summary>
        private async void OnLoginChanged()
        {
            // Waits for the repository before reading Type, so the check sees account info only
            // after the repository reports it is ready.
            await _tradingAccountInfoRepository.ReadyAsync();
            if (_tradingAccountInfo.Type != EnvironmentType.Live)
            {
                // A non-live login keeps this state active, and it waits for the next
                // LoginChanged.
                return;
            }
            _tutorialStateMachineLazy.Value.MoveTo(TutorialStep.FreeToStartTrading);
        }

        public override void Dispose()
        {
            _tradingAccountInfo.LoginChanged -= OnLoginChanged;
            base.Dispose();
        }
    }
}
