using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Core.Framework.Extension.Cancellation;
using Mobile.LocalizedStrings;

namespace Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates
{
    /// <summary>
    /// Shown for the Submitted, Rejected and Validated KYC statuses. It sets the progress bar to 100 percent and
    /// offers a button to move on.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(IThankYouForFillingKycTutorialState))]
    public class ThankYouForFillingKycTutorialState : TutorialStateBase,
        IThankYouForFillingKycTutorialState
    {
        private readonly ITutorialStateFactory _tutorialStateFactory;

        public ThankYouForFillingKycTutorialState(
            ITutorialStateFactory tutorialStateFactory) : base(TutorialStep.ThankYouForFillingKyc)
        {
            _tutorialStateFactory = tutorialStateFactory;
        }

        public override string Id => "18e";
        
        public override bool HasButton => true;
        
        public override int? AbsoluteProgressBarValueIncrease => default;
        
        public override double? PercentProgressBarValueIncrease => 100;

        public override Task<string> GetText(IPublicCancellationToken cancellationToken)
        {
            return Task.FromResult(MobileStrings
                .Tutorial_ThankYouForSubmittingYourDetailsAndVerificationDocumentsPleaseBearWithUsYourAccountWillGetActivatedAsSoonAsPossible);
        }

        /// <summary>
        /// Pressing the button always goes to OneStepAwayFromTradingLive, whatever the current KYC
        /// status is.
        /// </summary>
        public Task<ITutorialState> MoveToNextStep(IPublicCancellationToken publicCancellationToken)
        {
            return _tutorialStateFactory.Create(TutorialStep.OneStepAwayFromTradingLive).ToTaskWithParameter();
        }
    }
}
