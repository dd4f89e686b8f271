/*
 * Answers group-membership questions about tutorial states and steps. A state counts as a
 * trade-button step if it implements either button interface. Steps are matched either by ranges
 * in the TutorialStep enum order or by explicit equality lists.
 */
namespace Mobile.Domain.Tutorial
{
	using StateMachine;
	using StateMachine.TutorialStates;

	public static class TutorialStepExtensions
	{
		public static bool IsTradeButtonStep(this ITutorialState tutorialState)
		{
			return tutorialState is IBuyTradeButtonTutorialState || tutorialState is ISellTradeButtonTutorialState;
		}
		/// <summary>
		/// The comparisons are lifted to nullable, so a null step fails both &gt;= and == and the
		/// method returns false.
		/// </summary>
		public static bool IsStepAfterTradeAndTillCongratulations(this TutorialStep? tutorialStep)
		{
			// The range follows the enum's underlying values, so reordering TutorialStep members
			// changes which steps fall inside it.
			if (tutorialStep >= TutorialStep.NetProfitLossColumn && tutorialStep <= TutorialStep.CongratulationsOnFirstTrade)
			{
				return true;
			}

			// FinancialMarketIsNowClosed is accepted separately, wherever it sits in the enum.
			if (tutorialStep == TutorialStep.FinancialMarketIsNowClosed)
			{
				return true;
			}

			return false;
		}

		public static bool IsSymbolOverviewStepBeforeTrade(this TutorialStep? tutorialStep)
		{
			// The range runs from PriceChangeChart to PositionIsNowOpen inclusive, and a null step
			// gives false.
			if (tutorialStep >= TutorialStep.PriceChangeChart && tutorialStep <= TutorialStep.PositionIsNowOpen)
			{
				return true;
			}
			
			return false;
		}

		/// <summary>
		/// Matches an explicit list with the same end steps as the range check above, so it does
		/// not depend on enum order. A step declared between those ends but not listed is excluded
		/// here.
		/// </summary>
		public static bool IsSymbolOverviewTutorialStep(this TutorialStep tutorialStep)
		{
			if (tutorialStep == TutorialStep.PriceChangeChart)
			{
				return true;
			}

			if (tutorialStep == TutorialStep.TradeButtons)
			{
				return true;
			}

			if (tutorialStep == TutorialStep.BuyTradeButton)
			{
				return true;
			}

			if (tutorialStep == TutorialStep.SellTradeButton)
			{
				return true;
			}

			if (tutorialStep == TutorialStep.PlacingOrder)
			{
				return true;
			}

			if (tutorialStep == TutorialStep.PositionIsNowOpen)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Uses the same end steps and FinancialMarketIsNowClosed as
		/// IsStepAfterTradeAndTillCongratulations, but takes a non-nullable step and matches by
		/// name, not by range.
		/// </summary>
		public static bool IsSymbolPositionsTutorialStep(this TutorialStep tutorialStep)
		{
			if (tutorialStep == TutorialStep.NetProfitLossColumn)
			{
				return true;
			}

			if (tutorialStep == TutorialStep.RealizeProfitOrLoss)
			{
				return true;
			}

			if (tutorialStep == TutorialStep.PositionBecomesProfitable)
			{
				return true;
			}

			if (tutorialStep == TutorialStep.WaitForProfit)
			{
				return true;
			}

			if (tutorialStep == TutorialStep.LetsRealizeProfit)
			{
				return true;
			}

			if (tutorialStep == TutorialStep.RealizeOurLoss)
			{
				return true;
			}

			if (tutorialStep == TutorialStep.TapXToClosePosition)
			{
				return true;
			}

			if (tutorialStep == TutorialStep.ClosingPosition)
			{
				return true;
			}

			if (tutorialStep == TutorialStep.ProfitLossAddedToBalance)
			{
				return true;
			}

			if (tutorialStep == TutorialStep.CongratulationsOnFirstTrade)
			{
				return true;
			}

			if (tutorialStep == TutorialStep.FinancialMarketIsNowClosed)
			{
				return true;
			}

			return false;
		}
	}
}
