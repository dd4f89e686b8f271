using System.Threading.Tasks;
using Common.Domain.CId.ProfileManagement;
using Common.Domain.ProfileManagement.Enums;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Core.Container.Attributes;
using Common.ViewModels.Services.Accounts;
using Core.Framework.Extension.Cancellation;
using Common.Domain.Extensions;
using Mobile.LocalizedStrings;
using Mobile.Domain.Tutorial;

namespace Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates
{
    /// <summary>
    /// Step CongratulationsOnFirstTrade, shown with a button and the balance line. The next step
    /// depends on the live account, its profile status and its balance.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(ICongratulationsOnFirstTradeTutorialState))]
    public class CongratulationsOnFirstTradeTutorialState : TutorialStateBase, ICongratulationsOnFirstTradeTutorialState
    {
        private readonly ITutorialStateFactory _tutorialStateFactory;
        private readonly ISwitchToLiveAccountProvider _switchToLiveAccountProvider;
        private readonly IKycProfileRepository _kycProfileRepository;

        public CongratulationsOnFirstTradeTutorialState(
            ITutorialStateFactory tutorialStateFactory,
            ISwitchToLiveAccountProvider switchToLiveAccountProvider,
            IKycProfileRepository kycProfileRepository) 
            : base(TutorialStep.CongratulationsOnFirstTrade)
        {
            _tutorialStateFactory = tutorialStateFactory;
            _switchToLiveAccountProvider = switchToLiveAccountProvider;
            _kycProfileRepository = kycProfileRepository;
        }

        public override string Id => "15";

        public override bool HasButton => true;

        public override string AnimationFileName => "CongratulationsOnFirstTrade.json";

        public override bool ShowBalanceLine => true;

        public override int? AbsoluteProgressBarValueIncrease => 3;

        public override double? PercentProgressBarValueIncrease => null;

        public override Task<string> GetText(IPublicCancellationToken cancellationToken)
        {
            return Task.FromResult(MobileStrings.Tutorial_ThereWeGoCongratulationsOnYourFirstDemoTrade);
        }

        public async Task<ITutorialState> MoveToNextStep(IPublicCancellationToken publicCancellationToken)
        {
            // No live account yet - move to account creation step
            await _switchToLiveAccountProvider.ReadyAsync(publicCancellationToken);
            // Null means there is no live account yet.
            Common.Domain.Account.ITraderCredentials liveAccount = _switchToLiveAccountProvider.Get();
            if (liveAccount == null)
            {
                return _tutorialStateFactory.Create(TutorialStep.NeedOpenLiveAccount);
            }

            // Reached only when a live account exists. The profile must be ready before its Status
            // is read.
            await _kycProfileRepository.ReadyAsync(publicCancellationToken);
            // These four statuses lead to FillInKycQuestionnaire. Any other status falls through to
            // the balance check. A balance of exactly 0 goes to TopUpTheBalance, and
            // any other value, negative included, goes to EndOfTutorial.
            switch (_kycProfileRepository.KycProfile.Status)
            {
                case Status.NotAccredited:
                case Status.Draft:
                case Status.RevisionRequired:
                case Status.Rejected:
                    return _tutorialStateFactory.Create(TutorialStep.FillInKycQuestionnaire);
            }

            // Live account exists, but no money
            return _tutorialStateFactory.Create(liveAccount.Balance == 0
                ? TutorialStep.TopUpTheBalance
                : TutorialStep.EndOfTutorial);
        }
    }
}
