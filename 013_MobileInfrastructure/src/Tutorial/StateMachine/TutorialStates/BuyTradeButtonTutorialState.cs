using System.Threading.Tasks;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Core.Container.Attributes;
using Mobile.ViewModels.Symbols.Trade.TradeButtons;
using Core.Framework.Extension.Cancellation;
using Mobile.LocalizedStrings;
using System;
using Mobile.Domain.Tutorial;

namespace Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates
{
    /// <summary>
    /// Step BuyTradeButton, which prompts the user to tap Buy. Only the Id, text and animation are set
    /// here. The trade button source and the state machine are passed to the base class.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(IBuyTradeButtonTutorialState))]
    public class BuyTradeButtonTutorialState : TradeButtonTutorialState, IBuyTradeButtonTutorialState
    {
        public BuyTradeButtonTutorialState(
            ITradeButtonEventSource tradeButtonEventSource,
            Lazy<ITutorialStateMachine> tutorialStateMachineLazy)
            : base(TutorialStep.BuyTradeButton, tradeButtonEventSource, tutorialStateMachineLazy)
        {
        }

        public override string Id => "7a";

        public override Task<string> GetText(IPublicCancellationToken cancellationToken)
        {
            return Task.FromResult(MobileStrings.Tutorial_LetsAssumeThatThePriceOfThisInstrumentWillContinueToGrowThereforeWeBuyTheAssetInTheHopeToMakeProfitPleaseTapBuyToSendYourFirstOrder);
        }

        public override string AnimationFileName => "BuyTradeButton.json";
    }
}
