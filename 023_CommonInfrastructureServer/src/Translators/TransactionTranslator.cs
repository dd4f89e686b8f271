/*
 * Builds a domain transaction from a deposit or withdraw balance history record. Money fields are
 * converted with the record's own precision, and the amount and balance are taken as absolute
 * values. The direction is carried instead by two derived enums. The proto operation type is first
 * mapped to a ChangeBalanceType, falling back to the sign of the raw delta for unlisted types.
 * That value then decides whether the transaction counts as a deposit, a withdrawal or neither.
 * The translator is stateless and exported as a single instance.
 */
using System;
using Common.Domain.Trade;
using Core.Connection.Protobuf.Common.Extensions;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using Core.Framework.Extension.Time;
using Mobile.LocalizedStrings;

namespace Common.Infrastructure.Server.Translators
{
    [Export(InstanceKind.Single, typeof(ITranslator<ProtoDepositWithdraw, ITransaction>))]
    public class TransactionTranslator : ITranslator<ProtoDepositWithdraw, ITransaction>
    {
        /// <summary>
        /// Each call creates a new Transaction and fills every property in SetCommonProperties.
        /// </summary>
        public ITransaction ToDomain(ProtoDepositWithdraw protoDepositWithdraw)
        {
            Transaction transaction = new Transaction();

            SetCommonProperties(protoDepositWithdraw, transaction);

            return transaction;
        }

        /// <summary>
        /// Conversions use the raw proto fields, so the sign of Delta is still available for the
        /// operation type fallback even though Amount loses it.
        /// </summary>
        private static void SetCommonProperties(ProtoDepositWithdraw protoDepositWithdraw, Transaction transaction)
        {
            transaction.Id = protoDepositWithdraw.BalanceHistoryId;
            // The absolute value turns a delta of -250 and one of 250 into the same amount, and
            // TransactionType tells them apart.
            transaction.Amount = Math.Abs(protoDepositWithdraw.ToMoneyWithPrecision(protoDepositWithdraw.Delta));
            // The balance is also stored unsigned, so a negative balance is shown as its
            // magnitude.
            transaction.Balance = Math.Abs(protoDepositWithdraw.ToMoneyWithPrecision(protoDepositWithdraw.Balance));
            // The timestamp field holds milliseconds and is converted to a DateTime here.
            transaction.TransactionTime = protoDepositWithdraw.ChangeBalanceTimestamp.GetDateTimeFromMilliseconds();
            transaction.ExternalNote = protoDepositWithdraw.ExternalNote;
            // The ShouldSerialize methods report whether the optional field was set. Each equity
            // field is converted only together with that flag, and the same pattern is used for
            // the min and max equity fields.
            transaction.Equity = protoDepositWithdraw.ToMoneyWithPrecisionIfSpecified(protoDepositWithdraw.Equity, protoDepositWithdraw.ShouldSerializeEquity());
            transaction.MinEquity = protoDepositWithdraw.ToMoneyWithPrecisionIfSpecified(protoDepositWithdraw.MinEquity, protoDepositWithdraw.ShouldSerializeMinEquity());
            transaction.MaxEquity = protoDepositWithdraw.ToMoneyWithPrecisionIfSpecified(protoDepositWithdraw.MaxEquity, protoDepositWithdraw.ShouldSerializeMaxEquity());

            // The order matters: the ChangeBalanceType is needed before TransactionType can be
            // derived from it.
            ChangeBalanceType changeBalanceType = ConvertProtoChangeBalanceType(protoDepositWithdraw.OperationType, protoDepositWithdraw.Delta);

            transaction.ChangeBalanceType = changeBalanceType;
            transaction.TransactionType = ConvertToTransactionType(changeBalanceType);
        }

        private static TransactionType ConvertToTransactionType(ChangeBalanceType type)
        {
            switch (type)
            {
                // Corrections, bonuses, cashback, accruals, profits, adjustments, balance
                // redefinition and dividend lock all count as incoming money.
                case ChangeBalanceType.Correction:
                case ChangeBalanceType.SpotCompensation:
                case ChangeBalanceType.Accrued:
                case ChangeBalanceType.Charged:
                case ChangeBalanceType.Cashback:
                case ChangeBalanceType.CashbackBonus:
                case ChangeBalanceType.StandardBonus:
                case ChangeBalanceType.NewBonus:
                case ChangeBalanceType.CorrectionBonus:
                case ChangeBalanceType.Deposit:
                case ChangeBalanceType.Profit:
                case ChangeBalanceType.CommissionAdjustment:
                case ChangeBalanceType.SwapAdjustment:
                case ChangeBalanceType.BalanceRedefinition:
                case ChangeBalanceType.DividendLock:
                    return TransactionType.Deposit;
                // Losses, fees, commissions, swaps, risk charges, currency conversion, dividend
                // and copy fee refund all count as outgoing money.
                case ChangeBalanceType.Loss:
                case ChangeBalanceType.Withdraw:
                case ChangeBalanceType.Commission:
                case ChangeBalanceType.ReferralFee:
                case ChangeBalanceType.ExternalFee:
                case ChangeBalanceType.BonusFee:
                case ChangeBalanceType.WinningsWithdrawal:
                case ChangeBalanceType.CopyFee:
                case ChangeBalanceType.CopyFeeRefund:
                case ChangeBalanceType.ManagementFee:
                case ChangeBalanceType.Swap:
                case ChangeBalanceType.SwapCommission:
                case ChangeBalanceType.WeekendRisk:
                case ChangeBalanceType.OvernightRisk:
                case ChangeBalanceType.CurrencyConversion:
                case ChangeBalanceType.InacivityFee:
                case ChangeBalanceType.Dividend:
                case ChangeBalanceType.GarantedStopLossFee:
                case ChangeBalanceType.RedistributionEarnedBalancePosEquity:
                case ChangeBalanceType.CorrespondentCommission:
                    return TransactionType.Withdraw;
                // A credit facility is classed as neither a deposit nor a withdrawal.
                case ChangeBalanceType.CreditFacility:
                    return TransactionType.Neither;
                // The ArgumentOutOfRangeException is given the enum name as its parameter name.
                default:
                    throw new ArgumentOutOfRangeException(type.ToString());
            }
        }

        /// <summary>
        /// Mostly a one-to-one mapping by name. A few cases are renamed: CashbackMoneyBonus becomes
        /// Cashback, CashbackPercentBonus becomes CashbackBonus, DepositedCash becomes Deposit,
        /// WithdrawnCash becomes Withdraw, and WinningsWithdrawalCommission becomes
        /// WinningsWithdrawal.
        /// </summary>
        private static ChangeBalanceType ConvertProtoChangeBalanceType(ProtoChangeBalanceType protoChangeBalanceType, long delta)
        {
            switch (protoChangeBalanceType)
            {
                case ProtoChangeBalanceType.Charged:
                    return ChangeBalanceType.Charged;
                case ProtoChangeBalanceType.Accrued:
                    return ChangeBalanceType.Accrued;
                // The money bonus maps to Cashback, while the percent bonus below maps to
                // CashbackBonus, so the two kinds stay distinct.
                case ProtoChangeBalanceType.CashbackMoneyBonus:
                    return ChangeBalanceType.Cashback;
                case ProtoChangeBalanceType.Correction:
                    return ChangeBalanceType.Correction;
                case ProtoChangeBalanceType.CorrectionBonus:
                    return ChangeBalanceType.CorrectionBonus;
                case ProtoChangeBalanceType.StandardBonus:
                    return ChangeBalanceType.StandardBonus;
                case ProtoChangeBalanceType.CashbackPercentBonus:
                    return ChangeBalanceType.CashbackBonus;
                case ProtoChangeBalanceType.NewBonus:
                    return ChangeBalanceType.NewBonus;
                case ProtoChangeBalanceType.SpotCompensation:
                    return ChangeBalanceType.SpotCompensation;
                case ProtoChangeBalanceType.CreditFacility:
                    return ChangeBalanceType.CreditFacility;
                case ProtoChangeBalanceType.DepositedCash:
                    return ChangeBalanceType.Deposit;
                case ProtoChangeBalanceType.WithdrawnCash:
                    return ChangeBalanceType.Withdraw;
                // The commission on a winnings withdrawal is recorded as WinningsWithdrawal and is
                // classed as a withdrawal.
                case ProtoChangeBalanceType.WinningsWithdrawalCommission:
                    return ChangeBalanceType.WinningsWithdrawal;
                case ProtoChangeBalanceType.Profit:
                    return ChangeBalanceType.Profit;
                case ProtoChangeBalanceType.Loss:
                    return ChangeBalanceType.Loss;
                case ProtoChangeBalanceType.Commission:
                    return ChangeBalanceType.Commission;
                case ProtoChangeBalanceType.ReferralFee:
                    return ChangeBalanceType.ReferralFee;
                case ProtoChangeBalanceType.ExternalFee:
                    return ChangeBalanceType.ExternalFee;
                case ProtoChangeBalanceType.BonusFee:
                    return ChangeBalanceType.BonusFee;
                case ProtoChangeBalanceType.CopyFee:
                    return ChangeBalanceType.CopyFee;
                case ProtoChangeBalanceType.CopyFeeRefund:
                    return ChangeBalanceType.CopyFeeRefund;
                case ProtoChangeBalanceType.Swap:
                    return ChangeBalanceType.Swap;
	            case ProtoChangeBalanceType.CurrencyConversion:
		            return ChangeBalanceType.CurrencyConversion;
				case ProtoChangeBalanceType.SwapCommission:
		            return ChangeBalanceType.SwapCommission;
	            case ProtoChangeBalanceType.WeekendRisk:
		            return ChangeBalanceType.WeekendRisk;
	            case ProtoChangeBalanceType.OvernightRisk:
		            return ChangeBalanceType.OvernightRisk;
                case ProtoChangeBalanceType.CommissionAdjustment:
                    return ChangeBalanceType.CommissionAdjustment;
                case ProtoChangeBalanceType.SwapAdjustment:
                    return ChangeBalanceType.SwapAdjustment;
                case ProtoChangeBalanceType.BalanceRedefinition:
                    return ChangeBalanceType.BalanceRedefinition;
                case ProtoChangeBalanceType.InacivityFee:
                    return ChangeBalanceType.InacivityFee;
                case ProtoChangeBalanceType.Dividend:
                    return ChangeBalanceType.Dividend;
                case ProtoChangeBalanceType.ManagementFee:
                    return ChangeBalanceType.ManagementFee;
                case ProtoChangeBalanceType.GarantedStopLossFee:
                    return ChangeBalanceType.GarantedStopLossFee;
                case ProtoChangeBalanceType.DividendLock:
                    return ChangeBalanceType.DividendLock;
                case ProtoChangeBalanceType.RedistributionEarnedBalancePosEquity:
                    return ChangeBalanceType.RedistributionEarnedBalancePosEquity;
                case ProtoChangeBalanceType.CorrespondentCommission:
                    return ChangeBalanceType.CorrespondentCommission;
                // An operation type that is not listed is classed by its signed delta: -5 gives
                // Loss and therefore Withdraw, while 0 or 7 gives Profit and therefore Deposit.
                default:
                    return delta < 0
                               ? ChangeBalanceType.Loss
                               : ChangeBalanceType.Profit;
            }
        }
    }
}
