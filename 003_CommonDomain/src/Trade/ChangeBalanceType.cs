namespace Common.Domain.Trade
{
    /// <summary>
    /// Reason for a balance change. The numeric values are explicit and should stay fixed, because
    /// other code may store or compare these numbers directly; add new kinds at the end.
    /// </summary>
    public enum ChangeBalanceType
    {
        /// <summary>
        /// The first three values match TransactionType, which uses the same numbers.
        /// </summary>
        Deposit = 0,
        Withdraw = 1,
        ClosePosition = 2,
        BalanceDepositStrategyCommissionInner = 3,
        WithdrawStrategyCommissionInner = 4,
        BalanceDepositPartnerCommission = 5,
        BalanceDepositPartnerSharedPercentageFromBroker = 6,
        BalanceDepositPartnerSharedPercentageFromSubPartner = 7,
        BalanceWithdrawPartnerSharedPercentage = 8,
        BalanceDepositRebate = 9,
        BalanceWithdrawRebate = 10,
        BalanceDepositStrategyCommissionOuter = 11,
        BalanceWithdrawStrategyCommissionOuter = 12,
        BalanceWithdrawBonusCompensation = 13,
        BalanceWithdrawPartnerSharedPercentageToBroker = 14,
        BalanceDepositDividends = 15,
        BalanceWithdrawDividends = 16,
        BalanceWithdrawGslCharge = 17,
        BalanceWithdrawRollover = 18,
        BalanceDepositNonWithdrawableBonus = 19,
        BalanceWithdrawNonWithdrawableBonus = 20,
        BalanceDepositSwap = 21,
        BalanceWithdrawSwap = 22,
        BalanceWithdrawInvestmentToStrategy = 23,
        BalanceDepositFromInvestor = 24,
        BalanceWithdrawByInvestor = 25,
        BalanceDepositReturnedInvestment = 26,
        BalanceDepositManagementFee = 27,
        BalanceWithdrawManagementFee = 28,
        BalanceDepositPerformanceFee = 29,
        BalanceWithdrawForSubAccount = 30,
        BalanceDepositToSubAccount = 31,
        BalanceWithdrawFromSubAccount = 32,
        BalanceDepositFromSubAccount = 33,
        BalanceWithdrawPerformanceFee = 34,
        BalanceWithdrawInactivityFee = 35,
        BalanceDepositTransfer = 36,
        BalanceWithdrawTransfer = 37,
        BalanceDepositConvertedBonus = 38,
    }
}
