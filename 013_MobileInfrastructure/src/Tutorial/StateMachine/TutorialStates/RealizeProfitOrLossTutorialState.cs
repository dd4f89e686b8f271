/*
 * Button-driven tutorial step that explains closing a position to realize profit or loss. On its
 * button, it returns a new PositionBecomesProfitable state from the factory.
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
	[Export(InstanceKind.PerDependency, typeof(IRealizeProfitOrLossTutorialState))]
	public class RealizeProfitOrLossTutorialState : TutorialStateBase, IRealizeProfitOrLossTutorialState
	{
		private readonly ITutorialStateFactory _tutorialStateFactory;

		public RealizeProfitOrLossTutorialState(ITutorialStateFactory tutorialStateFactory)
			: base(TutorialStep.RealizeProfitOrLoss)
		{
			_tutorialStateFactory = tutorialStateFactory;
		}

		public override string Id => "10";

		public override bool HasButton => true;
		public override bool HandleEvents => false;
		/// <summary>
		/// Adds 3 to progress, and the percent increase is null.
		/// </summary>
		public override int? AbsoluteProgressBarValueIncrease => 3;
		public override double? PercentProgressBarValueIncrease => default;

		public override Task<string> GetText(IPublicCancellationToken cancellationToken)
		{
			return Task.FromResult(MobileStrings.Tutorial_AtSomePointWeHaveToCloseTheOpenPositionInOrderToRealizeTheProfitOrLoss);
		}

		public Task<ITutorialState> MoveToNextStep(IPublicCancellationToken publicCancellationToken)
		{
			// This always leads to PositionBecomesProfitable; no profit or loss branch is chosen
			// here. The task is completed at once and the token is ignored.
			return _tutorialStateFactory.Create(TutorialStep.PositionBecomesProfitable).ToTaskWithParameter<ITutorialState>();
		}
	}
}
