/*
 * Checks how TransactionTranslator reads balance-change messages, and how the string extension
 * turns server error codes into domain ErrorCode values. A helper builds a deposit or withdraw
 * message with a fixed balance, id and two money digits, varying only the operation type and the
 * delta. Known cash operations map to deposit and withdrawal, and an unknown operation is judged
 * by the sign of its delta. Unknown or null error strings fall back to UnknownError.
 */
using Common.Domain.Trade;
using Common.Domain.Trading;
using Common.Infrastructure.Server.Extensions;
using Common.Infrastructure.Server.Translators;
using Core.Connection.Protobuf.Server.Common;
using Xunit;

namespace Client.Tests.Server
{
    public class BalanceAndErrorTranslationTests
    {
        /// <summary>
        /// The fixed fields keep every test at two money digits, so a delta of 5000 stands for 50.
        /// </summary>
        private static ProtoDepositWithdraw BalanceChange(ProtoChangeBalanceType operationType, long delta)
        {
            return new ProtoDepositWithdraw
            {
                OperationType = operationType,
                BalanceHistoryId = 9,
                Balance = 100000,
                Delta = delta,
                ChangeBalanceTimestamp = 0,
                MoneyDigits = 2
            };
        }

        [Fact]
        public void CashMovesBecomeDepositsAndWithdrawals()
        {
            var translator = new TransactionTranslator();

            var deposit = translator.ToDomain(BalanceChange(ProtoChangeBalanceType.DepositedCash, 5000));
            var withdrawal = translator.ToDomain(BalanceChange(ProtoChangeBalanceType.WithdrawnCash, -5000));

            Assert.Equal(ChangeBalanceType.Deposit, deposit.ChangeBalanceType);
            Assert.Equal(TransactionType.Deposit, deposit.TransactionType);
            // A delta of 5000 with two money digits gives 5000 / 10^2 = 50.
            Assert.Equal(50m, deposit.Amount);
            Assert.Equal(ChangeBalanceType.Withdraw, withdrawal.ChangeBalanceType);
            Assert.Equal(TransactionType.Withdraw, withdrawal.TransactionType);
            // The withdrawal's delta is -5000, yet Amount is 50: the amount is the size of the
            // change, and its direction is given by the two types.
            Assert.Equal(50m, withdrawal.Amount);
        }

        /// <summary>
        /// An operation the client does not know is classed by the sign of the delta; a credit
        /// facility moves the balance neither way.
        /// </summary>
        [Fact]
        public void UnknownOperationFollowsTheSignAndCreditFacilityIsNeither()
        {
            var translator = new TransactionTranslator();

            // 999 is cast into the enum as a value the client does not know. Its delta of -1 is
            // negative, which makes it a loss and a withdrawal.
            var unknownLoss = translator.ToDomain(BalanceChange((ProtoChangeBalanceType)999, -1));
            var creditFacility = translator.ToDomain(BalanceChange(ProtoChangeBalanceType.CreditFacility, 1000));

            Assert.Equal(ChangeBalanceType.Loss, unknownLoss.ChangeBalanceType);
            Assert.Equal(TransactionType.Withdraw, unknownLoss.TransactionType);
            // The credit facility has a positive delta of 1000 and still gives Neither.
            Assert.Equal(TransactionType.Neither, creditFacility.TransactionType);
        }

        [Fact]
        public void ServerErrorCodesReadAsDomainCodes()
        {
            Assert.Equal(ErrorCode.TradeNoMoney, "NOT_ENOUGH_MONEY".TranslateToDomain());
            Assert.Equal(ErrorCode.UnknownSymbol, "UNKNOWN_SYMBOL".TranslateToDomain());
            // Any string not in the translation gives UnknownError rather than throwing, and so
            // does null.
            Assert.Equal(ErrorCode.UnknownError, "SOMETHING_NEW".TranslateToDomain());
            // null is cast to string so that the extension method is called on a null receiver.
            Assert.Equal(ErrorCode.UnknownError, ((string)null).TranslateToDomain());
        }
    }
}
