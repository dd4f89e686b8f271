/*
 * Button-driven tutorial step that explains how the realized profit or loss changed the balance,
 * with an animation. It reads nothing about the trade and uses only the state factory, so its text
 * and its next state, CongratulationsOnFirstTrade, are fixed.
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
	/// Final explanatory step for both outcomes; it is the only state here that shows the balance
	/// line. Its button always leads to CongratulationsOnFirstTrade, whatever the trade result was.
	/// </summary>
	[Export(InstanceKind.PerDependency, typeof(IProfitLossAddedToBalanceTutorialState))]
	public class ProfitLossAddedToBalanceTutorialState : TutorialStateBase, IProfitLossAddedToBalanceTutorialState
	{
		private readonly ITutorialStateFactory _tutorialStateFactory;

		public ProfitLossAddedToBalanceTutorialState(ITutorialStateFactory tutorialStateFactory)
			: base(TutorialStep.ProfitLossAddedToBalance)
		{
			_tutorialStateFactory = tutorialStateFactory;
		}

		public override string Id => "14";

		public override bool HasButton => true;
		public override string AnimationFileName => "ProfitLossAddedToBalance.json";
		/// <summary>
		/// Set to true here, so the balance line is displayed while this text is on screen.
		/// </summary>
		public override bool ShowBalanceLine => true;
		/// <summary>
		/// Adds 3 to progress, with a null percent increase.
		/// </summary>
		public override int? AbsoluteProgressBarValueIncrease => 3;
		public override double? PercentProgressBarValueIncrease => default;
		public override bool HandleEvents => false;

		public override Task<string> GetText(IPublicCancellationToken cancellationToken)
		{
			return Task.FromResult(MobileStrings.Tutorial_AsYouCanObserveRightHereYourRealizedPLHasBeenAddedToSubtractedFromYourBalance);
		}

		public Task<ITutorialState> MoveToNextStep(IPublicCancellationToken publicCancellationToken)
		{
			// No trade outcome is checked. The same transition is returned synchronously in a
			// completed task, and the token is ignored.
			return _tutorialStateFactory.Create(TutorialStep.CongratulationsOnFirstTrade).ToTaskWithParameter<ITutorialState>();
		}
	}
}
