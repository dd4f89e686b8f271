/*
 * Button-driven tutorial step that explains the price chart with an animation and constant text.
 * Its button produces a TradeButtons state from the factory.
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
	/// Button-driven step that explains the price chart, then goes to TradeButtons. It adds
	/// 3 to progress.
	/// </summary>
	[Export(InstanceKind.PerDependency, typeof(IPriceChangeChartTutorialState))]
	public class PriceChangeChartTutorialState : TutorialStateBase, IPriceChangeChartTutorialState
	{
		private readonly ITutorialStateFactory _tutorialStateFactory;

		public PriceChangeChartTutorialState(ITutorialStateFactory tutorialStateFactory)
			: base(TutorialStep.PriceChangeChart)
		{
			_tutorialStateFactory = tutorialStateFactory;
		}

		public override string Id => "5";

		public override bool HasButton => true;
		public override bool HandleEvents => false;
		public override string AnimationFileName => "PriceChangeChart.json";
		public override int? AbsoluteProgressBarValueIncrease => 3;
		/// <summary>
		/// Only the absolute increase of 3 is given; the percent increase is null.
		/// </summary>
		public override double? PercentProgressBarValueIncrease => default;

		public override Task<string> GetText(IPublicCancellationToken cancellationToken)
		{
			return Task.FromResult(MobileStrings.Tutorial_ThisIsPriceChangeChartPricesCanMoveUpOrDownReflectingRealTimeMarketFluctuations);
		}

		public Task<ITutorialState> MoveToNextStep(IPublicCancellationToken publicCancellationToken)
		{
			// The state is created synchronously and wrapped in a completed task. The cancellation
			// token is unused, so this transition neither waits nor can be cancelled.
			return _tutorialStateFactory.Create(TutorialStep.TradeButtons).ToTaskWithParameter<ITutorialState>();
		}
	}
}
