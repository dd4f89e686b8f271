/*
 * Button-driven tutorial step that shows a fixed localized message. When its button is pressed, it
 * returns a new WaitForProfit state from the factory.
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
	/// Button-driven step between RealizeProfitOrLoss and WaitForProfit. It ignores events and
	/// adds 3 to progress.
	/// </summary>
	[Export(InstanceKind.PerDependency, typeof(IPositionBecomesProfitableTutorialState))]
	public class PositionBecomesProfitableTutorialState : TutorialStateBase, IPositionBecomesProfitableTutorialState
	{
		private readonly ITutorialStateFactory _tutorialStateFactory;

		public PositionBecomesProfitableTutorialState(ITutorialStateFactory tutorialStateFactory)
			: base(TutorialStep.PositionBecomesProfitable)
		{
			_tutorialStateFactory = tutorialStateFactory;
		}

		public override string Id => "11";

		public override bool HasButton => true;
		public override bool HandleEvents => false;
		/// <summary>
		/// A fixed 3 is added to the progress bar, and the percent increase is null.
		/// </summary>
		public override int? AbsoluteProgressBarValueIncrease => 3;
		public override double? PercentProgressBarValueIncrease => default;

		public override Task<string> GetText(IPublicCancellationToken cancellationToken)
		{
			return Task.FromResult(MobileStrings.Tutorial_OnceOurPositionBecomesProfitableTheNetPLNumberWillTurnGreen);
		}

		public Task<ITutorialState> MoveToNextStep(IPublicCancellationToken publicCancellationToken)
		{
			// The transition is synchronous: the state is created at once and wrapped in a
			// completed task, and the cancellation token is never consulted.
			return _tutorialStateFactory.Create(TutorialStep.WaitForProfit).ToTaskWithParameter<ITutorialState>();
		}
	}
}
