/*
 * A button-driven step with event handling turned off. It shows where the activate-account option
 * lives and builds the next state through the tutorial state factory, holding no other state.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Mobile.LocalizedStrings;

namespace Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates
{
    /// <summary>
    /// Points the user to Menu &gt; Activate Account, then continues to ActivateLiveOrGoBackToDemo when the
    /// button is tapped.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(IMenuThenActivateAccountTutorialState))]
    public class MenuThenActivateAccountTutorialState : TutorialStateBase, IMenuThenActivateAccountTutorialState
    {
        private readonly ITutorialStateFactory _tutorialStateFactory;

        /// <summary>
        /// Only stores the factory; nothing is subscribed, so the class needs no Dispose override.
        /// </summary>
        public MenuThenActivateAccountTutorialState(ITutorialStateFactory tutorialStateFactory)
            : base(TutorialStep.MenuThenActivateAccount)
        {
            _tutorialStateFactory = tutorialStateFactory;
        }

        public override string Id => "20b";

        public override bool HasButton => true;

        /// <summary>
        /// With event handling off, the button and MoveToNextStep move this step forward.
        /// </summary>
        public override bool HandleEvents => false;

        public override int? AbsoluteProgressBarValueIncrease => null;

        /// <summary>
        /// Reports a 100 percent increase, the same value as the LetsSwitchToLiveAccount step.
        /// </summary>
        public override double? PercentProgressBarValueIncrease => 100;

        public override Task<string> GetText(IPublicCancellationToken cancellationToken)
        {
            return Task.FromResult(MobileStrings.Tutorial_YouCanAlwaysFindTheActivateAccountOptionViaMenuActivateAccount);
        }

        public Task<ITutorialState> MoveToNextStep(IPublicCancellationToken publicCancellationToken)
        {
            // ToTaskWithParameter wraps the factory's synchronous result in a Task to match the
            // interface signature.
            return _tutorialStateFactory.Create(TutorialStep.ActivateLiveOrGoBackToDemo).ToTaskWithParameter();
        }
    }
}
