/*
 * Supplies the DepositOptions step's Id, text and progress settings. Its only way forward is
 * MoveToNextStep, which asks the tutorial state factory for the next state and returns it without
 * any checks.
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
    /// Step DepositOptions, a button-only step with HandleEvents false. Pressing the button goes
    /// straight to EndOfTutorial.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(IDepositOptionsTutorialState))]
    public class DepositOptionsTutorialState : TutorialStateBase, IDepositOptionsTutorialState
    {
        /// <summary>
        /// The factory is the only dependency. It is used to build the next state when the button
        /// is pressed.
        /// </summary>
        private readonly ITutorialStateFactory _tutorialStateFactory;

        public DepositOptionsTutorialState(ITutorialStateFactory tutorialStateFactory)
            : base(TutorialStep.DepositOptions)
        {
            _tutorialStateFactory = tutorialStateFactory;
        }

        public override string Id => "19c";

        public override bool HasButton => true;

        /// <summary>
        /// False, so this step reacts only to its button.
        /// </summary>
        public override bool HandleEvents => false;

        /// <summary>
        /// Null because this step's progress is given as the percentage below.
        /// </summary>
        public override int? AbsoluteProgressBarValueIncrease => null;

        /// <summary>
        /// The percent increase is 100, after 33 on ChooseCurrency and 50 on
        /// FillInKycQuestionnaire. The absolute increase stays null.
        /// </summary>
        public override double? PercentProgressBarValueIncrease => 100;

        public override Task<string> GetText(IPublicCancellationToken cancellationToken)
        {
            return Task.FromResult(MobileStrings.Tutorial_YouCanDoSoViaOneOfTheDepositOptionsFoundInMenuDeposit);
        }

        public Task<ITutorialState> MoveToNextStep(IPublicCancellationToken publicCancellationToken)
        {
            // No account or profile is checked. The new state is built at once and wrapped in a
            // task, so the cancellation token is not used.
            return _tutorialStateFactory.Create(TutorialStep.EndOfTutorial).ToTaskWithParameter<ITutorialState>();
        }
    }
}
