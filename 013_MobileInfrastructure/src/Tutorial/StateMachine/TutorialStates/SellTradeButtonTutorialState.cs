/*
 * Sell variant of the trade button tutorial step. It passes the SellTradeButton step, the trade
 * button event source and the lazily resolved state machine to TradeButtonTutorialState. Itself,
 * it only supplies the Id, the animation file and the localized text asking the user to tap Sell.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Symbols.Trade.TradeButtons;

namespace Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates
{
	[Export(InstanceKind.PerDependency, typeof(ISellTradeButtonTutorialState))]
	public class SellTradeButtonTutorialState : TradeButtonTutorialState, ISellTradeButtonTutorialState
	{
		/// <summary>
		/// The constructor body is empty. Any reaction to trade button events comes from the base
		/// class, which receives the event source and the state machine.
		/// </summary>
		public SellTradeButtonTutorialState(ITradeButtonEventSource tradeButtonEventSource, Lazy<ITutorialStateMachine> tutorialStateMachineLazy)
			: base(TutorialStep.SellTradeButton, tradeButtonEventSource, tutorialStateMachineLazy)
		{
		}

		public override string Id => "7b";
		public override string AnimationFileName => "SellTradeButton.json";

		public override Task<string> GetText(IPublicCancellationToken cancellationToken)
		{
			return Task.FromResult(MobileStrings.Tutorial_LetsAssumeThatThePriceOfThisInstrumentWillContinueToFallThereforeWeSellTheAssetInTheHopeToMakeProfitPleaseTapSellToSendYourFirstOrder);
		}
	}
}
