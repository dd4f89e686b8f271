/*
 * Supplies the FillInKycQuestionnaire step's Id, text and percentage progress. Its single
 * transition is built through the tutorial state factory when MoveToNextStep is called.
 */
using System.Threading.Tasks;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.LocalizedStrings;
using Mobile.Domain.Tutorial;

namespace Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates
{
    /// <summary>
    /// Step FillInKycQuestionnaire, a button-only notice with HandleEvents false. Pressing the
    /// button always moves to MenuThenActivateAccount.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(IFillInKycQuestionnaireTutorialState))]
    public class FillInKycQuestionnaireTutorialState : TutorialStateBase, IFillInKycQuestionnaireTutorialState
    {
        /// <summary>
        /// Used only in MoveToNextStep to build the following state.
        /// </summary>
        private readonly ITutorialStateFactory _tutorialStateFactory;

        public FillInKycQuestionnaireTutorialState(ITutorialStateFactory tutorialStateFactory)
            : base(TutorialStep.FillInKycQuestionnaire)
        {
            _tutorialStateFactory = tutorialStateFactory;
        }

        public override string Id => "19b";

        public override bool HasButton => true;

        /// <summary>
        /// False, so this step waits only for its button.
        /// </summary>
        public override bool HandleEvents => false;

        /// <summary>
        /// Null because this step adds progress as a percentage.
        /// </summary>
        public override int? AbsoluteProgressBarValueIncrease => null;

        /// <summary>
        /// The percent increase is 50, between 33 on ChooseCurrency and 100 on DepositOptions.
        /// The absolute increase is null.
        /// </summary>
        public override double? PercentProgressBarValueIncrease => 50;

        public override Task<string> GetText(IPublicCancellationToken cancellationToken)
        {
            return Task.FromResult(MobileStrings.Tutorial_PleaseNoteThatRegulationRequiresAllTradersToFillInShortKycQuestionnaireForSecurityPurposes);
        }

        /// <summary>
        /// The KYC profile is not checked here. The cancellation token is not used, and the next
        /// state is returned at once.
        /// </summary>
        public Task<ITutorialState> MoveToNextStep(IPublicCancellationToken publicCancellationToken)
        {
            // The factory result is wrapped as an already completed task of ITutorialState.
            return _tutorialStateFactory.Create(TutorialStep.MenuThenActivateAccount).ToTaskWithParameter<ITutorialState>();
        }
    }
}
