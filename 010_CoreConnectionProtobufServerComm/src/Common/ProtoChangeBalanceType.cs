/*
 * Balance change reasons as a protobuf enum. Each member maps to a schema name through ProtoEnum
 * and to its number on the wire. ProtoChangeBalanceByTraderReq.Type carries one of these values.
 */
namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// Reason of a balance change.
    /// </summary>
    [ProtoBuf.ProtoContract()]
    public enum ProtoChangeBalanceType
    {
        /// <summary>
        /// Numbering starts at 1 with no member for 0. default(ProtoChangeBalanceType) therefore
        /// names no member and falls to any default branch of a switch.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name = @"DEPOSITED_CASH")]
        DepositedCash = 1,
        /// <summary>
        /// The binary wire carries only the number, so renaming a C# member is harmless there.
        /// Changing or reusing a number changes what stored and sent values mean.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name = @"WITHDRAWN_CASH")]
        WithdrawnCash = 2,
        [ProtoBuf.ProtoEnum(Name = @"ACCRUED")]
        Accrued = 3,
        [ProtoBuf.ProtoEnum(Name = @"CHARGED")]
        Charged = 4,
        [ProtoBuf.ProtoEnum(Name = @"CASHBACK_MONEY_BONUS")]
        CashbackMoneyBonus = 5,
        [ProtoBuf.ProtoEnum(Name = @"CASHBACK_PERCENT_BONUS")]
        CashbackPercentBonus = 6,
        [ProtoBuf.ProtoEnum(Name = @"CORRECTION")]
        Correction = 7,
        [ProtoBuf.ProtoEnum(Name = @"CORRECTION_BONUS")]
        CorrectionBonus = 8,
        [ProtoBuf.ProtoEnum(Name = @"STANDARD_BONUS")]
        StandardBonus = 9,
        /// <summary>
        /// Values run without gaps from 1 to 36. A new reason goes after CorrespondentCommission
        /// with the next number, 37, so existing numbers stay stable.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name = @"NEW_BONUS")]
        NewBonus = 10,
        [ProtoBuf.ProtoEnum(Name = @"SPOT_COMPENSATION")]
        SpotCompensation = 11,
        [ProtoBuf.ProtoEnum(Name = @"CREDIT_FACILITY")]
        CreditFacility = 12,
        [ProtoBuf.ProtoEnum(Name = @"WINNINGS_WITHDRAWAL_COMMISSION")]
        WinningsWithdrawalCommission = 13,
        [ProtoBuf.ProtoEnum(Name = @"PROFIT")]
        Profit = 14,
        [ProtoBuf.ProtoEnum(Name = @"LOSS")]
        Loss = 15,
        [ProtoBuf.ProtoEnum(Name = @"COMMISSION")]
        Commission = 16,
        [ProtoBuf.ProtoEnum(Name = @"REFERRAL_FEE")]
        ReferralFee = 17,
        [ProtoBuf.ProtoEnum(Name = @"EXTERNAL_FEE")]
        ExternalFee = 18,
        [ProtoBuf.ProtoEnum(Name = @"BONUS_FEE")]
        BonusFee = 19,
        [ProtoBuf.ProtoEnum(Name = @"COPY_FEE")]
        CopyFee = 20,
        [ProtoBuf.ProtoEnum(Name = @"COPY_FEE_REFUND")]
        CopyFeeRefund = 21,
        [ProtoBuf.ProtoEnum(Name = @"SWAP")]
        Swap = 22,
        [ProtoBuf.ProtoEnum(Name = @"CURRENCY_CONVERSION")]
        CurrencyConversion = 23,
        [ProtoBuf.ProtoEnum(Name = @"SWAP_COMMISSION")]
        SwapCommission = 24,
        [ProtoBuf.ProtoEnum(Name = @"WEEKEND_RISK")]
        WeekendRisk = 25,
        [ProtoBuf.ProtoEnum(Name = @"OVERNIGHT_RISK")]
        OvernightRisk = 26,
        [ProtoBuf.ProtoEnum(Name = @"COMMISSION_ADJUSTMENT")]
        CommissionAdjustment = 27,
        [ProtoBuf.ProtoEnum(Name = @"SWAP_ADJUSTMENT")]
        SwapAdjustment = 28,
        [ProtoBuf.ProtoEnum(Name = @"BALANCE_REDEFINITION")]
        BalanceRedefinition = 29,
        /// <summary>
        /// The C# name and the ProtoEnum Name may differ. The ProtoEnum Name is what schema and
        /// text forms use, while the C# name is only what code sees.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name = @"INACTIVITY_FEE")]
        InacivityFee = 30,
        [ProtoBuf.ProtoEnum(Name = @"DIVIDEND")]
        Dividend = 31,
        [ProtoBuf.ProtoEnum(Name = @"MANAGEMENT_FEE")]
        ManagementFee = 32,
        [ProtoBuf.ProtoEnum(Name = @"GUARANTEED_STOP_LOSS_FEE")]
        GarantedStopLossFee = 33,
        [ProtoBuf.ProtoEnum(Name = @"DIVIDEND_LOCK")]
        DividendLock = 34,
        [ProtoBuf.ProtoEnum(Name = @"REDISTRIBUTION_EARNED_BALANCE_POS_EQUITY")]
        RedistributionEarnedBalancePosEquity = 35,
        [ProtoBuf.ProtoEnum(Name = @"CORRESPONDENT_COMMISSION")]
        CorrespondentCommission = 36
    }
}
