namespace Mobile.Domain.Tutorial
{
    /// <summary>
    /// Values are stored by the persistence service, so inserting or reordering members changes the
    /// numeric value of saved steps; append new steps at the end.
    /// </summary>
    public enum TutorialStep
    {
        /// <summary>
        /// Members are not in flow order: later members such as FillInKycQuestionnaire sit after
        /// EndOfTutorial, so never derive the next step from numeric order.
        /// </summary>
        EnjoyTradingExperience,
        NotNow,
        Start,
        OpenDemoAccount,
        LogIntoYourDemoAccount,
        ListOfSymbols,
        CloserLookAtSymbol,
        PriceChangeChart,
        TradeButtons,
        BuyTradeButton,
        SellTradeButton,
        PlacingOrder,
        PositionIsNowOpen,
        NetProfitLossColumn,
        RealizeProfitOrLoss,
        PositionBecomesProfitable,
        WaitForProfit,
        LetsRealizeProfit,
        RealizeOurLoss,
        TapXToClosePosition,
        ClosingPosition,
        ProfitLossAddedToBalance,
        CongratulationsOnFirstTrade,
        NeedOpenLiveAccount,
        ChooseCurrency,
        TransitionFromChooseCurrency,
        YouHaveToActivateAccount,
        ThankYouForFillingKyc,
        OneStepAwayFromTradingLive,
        EndOfTutorial,
        FillInKycQuestionnaire,
        MenuThenActivateAccount,
        ActivateLiveOrGoBackToDemo,
        DepositOptions,
        ActivateAccountAndTopUp,
        TopUpTheBalance,
        LetsSwitchToLiveAccount,
        SwitchToLiveByTappingHighlightedArea,
        FreeToStartTrading,
        Finished,
        FinancialMarketIsNowClosed
    }
}
