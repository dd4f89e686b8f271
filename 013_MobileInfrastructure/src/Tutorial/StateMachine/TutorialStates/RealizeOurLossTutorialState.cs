/*
 * Tutorial step that marks the trade result as negative in tutorial persistence as soon as it is
 * built. It then shows a fixed message and, on its button, hands back a TapXToClosePosition state
 * from the factory.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.Persistence;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Mobile.LocalizedStrings;

namespace Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates
{
	/// <summary>
	/// Loss branch: asks the user to close the losing position, then goes to
	/// TapXToClosePosition.
	/// </summary>
	[Export(InstanceKind.PerDependency, typeof(IRealizeOurLossTutorialState))]
	public class RealizeOurLossTutorialState : TutorialStateBase, IRealizeOurLossTutorialState
	{
		private readonly ITutorialStateFactory _tutorialStateFactory;

		public RealizeOurLossTutorialState(ITutorialStateFactory tutorialStateFactory, ITutorialPersistenceService tutorialPersistenceService)
			: base(TutorialStep.RealizeOurLoss)
		{
			_tutorialStateFactory = tutorialStateFactory;
			// This is written in the constructor, so the result is stored the moment the factory
			// builds this state, before any text is shown or the button pressed. The persistence
			// service is not kept as a field.
			tutorialPersistenceService.TradeResult = "negative";
		}

		public override string Id => "13b_1";

		public override bool HasButton => true;
		/// <summary>
		/// Adds 3 to progress. HandleEvents is not overridden here, so it keeps the base class
		/// value.
		/// </summary>
		public override int? AbsoluteProgressBarValueIncrease => 3;
		public override double? PercentProgressBarValueIncrease => default;

		public override Task<string> GetText(IPublicCancellationToken cancellationToken)
		{
			return Task.FromResult(MobileStrings.Tutorial_TheMarketDoesntAlwaysMoveAsWeWantItToLetsNotWasteTimeCloseThePositionAndRealizeOurLossForNow);
		}

		public Task<ITutorialState> MoveToNextStep(IPublicCancellationToken publicCancellationToken)
		{
			return _tutorialStateFactory.Create(TutorialStep.TapXToClosePosition).ToTaskWithParameter<ITutorialState>();
		}
	}
}
