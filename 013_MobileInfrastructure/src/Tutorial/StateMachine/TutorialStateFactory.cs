/*
 * Turns a TutorialStep into a live tutorial state object by looking up the step's interface in a
 * fixed table and resolving it from the container on every call. The state machine calls Create
 * for its initial state and for MoveTo, and states call it to build their own successor, as
 * ActivateAccountAndTopUpTutorialState does for SwitchToLiveByTappingHighlightedArea. The factory
 * keeps no reference to anything it creates, so the caller owns the returned state, and the
 * machine disposes a state once it has moved past it.
 */
using System;
using System.Collections.Generic;
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates.ListOfSymbols;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates.TradeButtons;

namespace Mobile.Infrastructure.Tutorial.StateMachine
{
    /// <summary>
    /// Registered only under ITutorialStateFactory, so the machine and the states depend on the
    /// interface. One instance is shared per container lifetime scope, and it holds nothing but the
    /// context and the readonly table.
    /// </summary>
    [Export(InstanceKind.PerLifetimeScope, typeof(ITutorialStateFactory))]
    public class TutorialStateFactory : ITutorialStateFactory
    {
        /// <summary>
        /// Container context used by Create. Because states are built through it rather than with
        /// new, the container supplies their constructor dependencies, such as this factory or
        /// Lazy&lt;ITutorialStateMachine&gt;.
        /// </summary>
        private readonly IComponentContext _componentContext;

        /// <summary>
        /// Every step that can be persisted or requested must have an entry here. The constructor
        /// of the state machine restores the saved step through Create, and a missing key throws
        /// KeyNotFoundException. Each entry maps to an interface that is resolved from the
        /// container, not to a concrete class. Several steps share a naming pattern with their
        /// interface but not always: ListOfSymbols resolves IListOfSymbolsTutorialState. The
        /// order of entries does not define the tutorial flow, because each state picks its
        /// successor in MoveToNextStep. Adding a step means adding the enum value, its state
        /// interface, an exported implementation and an entry here.
        /// </summary>
        private readonly Dictionary<TutorialStep, Type> _tutorialStateTypes = new Dictionary<TutorialStep, Type>
                                                                              {
                                                                                  { TutorialStep.Start, typeof(IStartTutorialState) },
                                                                                  { TutorialStep.OpenDemoAccount, typeof(IOpenDemoAccountTutorialState) },
                                                                                  { TutorialStep.LogIntoYourDemoAccount, typeof(ILogIntoYourDemoAccountTutorialState) },
                                                                                  { TutorialStep.ListOfSymbols, typeof(IListOfSymbolsTutorialState) },
                                                                                  { TutorialStep.PriceChangeChart, typeof(IPriceChangeChartTutorialState) },
                                                                                  { TutorialStep.TradeButtons, typeof(ITradeButtonsTutorialState) },
                                                                                  { TutorialStep.NetProfitLossColumn, typeof(INetProfitLossColumnTutorialState) },
                                                                                  { TutorialStep.RealizeProfitOrLoss, typeof(IRealizeProfitOrLossTutorialState) },
                                                                                  { TutorialStep.PositionBecomesProfitable, typeof(IPositionBecomesProfitableTutorialState) },
                                                                                  { TutorialStep.WaitForProfit, typeof(IWaitForProfitTutorialState) },
                                                                                  { TutorialStep.RealizeOurLoss, typeof(IRealizeOurLossTutorialState) },
                                                                                  { TutorialStep.ProfitLossAddedToBalance, typeof(IProfitLossAddedToBalanceTutorialState) },
                                                                                  { TutorialStep.CongratulationsOnFirstTrade, typeof(ICongratulationsOnFirstTradeTutorialState) },
                                                                                  { TutorialStep.ChooseCurrency, typeof(IChooseCurrencyTutorialState) },
                                                                                  { TutorialStep.TransitionFromChooseCurrency, typeof(ITransitionFromChooseCurrencyTutorialState) },
                                                                                  { TutorialStep.NeedOpenLiveAccount, typeof(INeedOpenLiveAccountTutorialState) },
                                                                                  { TutorialStep.YouHaveToActivateAccount, typeof(IYouHaveToActivateAccountTutorialState) },
                                                                                  { TutorialStep.FillInKycQuestionnaire, typeof(IFillInKycQuestionnaireTutorialState) },
                                                                                  { TutorialStep.MenuThenActivateAccount, typeof(IMenuThenActivateAccountTutorialState) },
                                                                                  { TutorialStep.ActivateLiveOrGoBackToDemo, typeof(IActivateLiveOrGoBackToDemoTutorialState) },
                                                                                  { TutorialStep.ActivateAccountAndTopUp, typeof(IActivateAccountAndTopUpTutorialState) },
                                                                                  { TutorialStep.SwitchToLiveByTappingHighlightedArea, typeof(ISwitchToLiveByTappingHighlightedAreaTutorialState) },
                                                                                  { TutorialStep.LetsSwitchToLiveAccount, typeof(ILetsSwitchToLiveAccountTutorialState) },
                                                                                  { TutorialStep.ClosingPosition, typeof(IClosingPositionTutorialState) },
                                                                                  { TutorialStep.PlacingOrder, typeof(IPlacingOrderTutorialState) },
                                                                                  { TutorialStep.PositionIsNowOpen, typeof(IPositionIsNowOpenTutorialState) },
                                                                                  { TutorialStep.CloserLookAtSymbol, typeof(ICloserLookAtSymbolTutorialState) },
                                                                                  { TutorialStep.EnjoyTradingExperience, typeof(IEnjoyTradingExperienceTutorialState) },
                                                                                  { TutorialStep.NotNow, typeof(INotNowTutorialState) },
                                                                                  { TutorialStep.Finished, typeof(IFinishedTutorialState) },
                                                                                  { TutorialStep.FreeToStartTrading, typeof(IFreeToStartTradingTutorialState) },
                                                                                  { TutorialStep.TopUpTheBalance, typeof(ITopUpTheBalanceTutorialState) },
                                                                                  { TutorialStep.DepositOptions, typeof(IDepositOptionsTutorialState) },
                                                                                  { TutorialStep.OneStepAwayFromTradingLive, typeof(IOneStepAwayFromTradingLiveTutorialState) },
                                                                                  { TutorialStep.EndOfTutorial, typeof(IEndOfTutorialTutorialState) },
                                                                                  { TutorialStep.ThankYouForFillingKyc, typeof(IThankYouForFillingKycTutorialState) },
                                                                                  { TutorialStep.LetsRealizeProfit, typeof(ILetsRealizeProfitTutorialState) },
                                                                                  { TutorialStep.TapXToClosePosition, typeof(ITapXToClosePositionTutorialState) },
                                                                                  { TutorialStep.BuyTradeButton, typeof(IBuyTradeButtonTutorialState) },
                                                                                  { TutorialStep.SellTradeButton, typeof(ISellTradeButtonTutorialState) },
                                                                                  { TutorialStep.FinancialMarketIsNowClosed, typeof(IFinancialMarketIsNowClosedTutorialState) }
                                                                              };

        /// <summary>
        /// Only stores the context. Nothing is resolved until Create is called, so constructing the
        /// factory builds no state.
        /// </summary>
        public TutorialStateFactory(IComponentContext componentContext)
        {
            _componentContext = componentContext;
        }

        /// <summary>
        /// Builds a state for the given step. The states shown here are exported PerDependency, so
        /// two calls with the same step give two distinct objects, and each one needs its own
        /// Dispose. For example, Create(TutorialStep.Finished) looks up IFinishedTutorialState and
        /// asks the container for that interface.
        /// </summary>
        public ITutorialState Create(TutorialStep tutorialStep)
        {
            // The interface is only known at run time, so Resolve is given a Type and its result
            // is cast. If the implementation registered for a mapped interface does not implement
            // ITutorialState, this explicit cast throws InvalidCastException.
            return (ITutorialState)_componentContext.Resolve(_tutorialStateTypes[tutorialStep]);
        }
    }
}
