/*
 * Checks how messages from the server become domain values after a real protobuf round trip.
 * OverTheWire serializes and deserializes each message, so the translators and helpers see the
 * decoded form, including which optional fields count as set. The tests cover the bonus
 * transaction translator, money scaling by a message's own MoneyDigits, and the error extractor
 * for rejected execution events.
 */
using System;
using Common.Domain.Bonuses;
using Common.Infrastructure.Server.Repositories.Bonuses;
using Common.Infrastructure.Server.Trading;
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.Common.Extensions;
using Core.Connection.Protobuf.Server.Common;
using Xunit;

namespace Client.Tests.Server
{
    public class ServerMessageTranslationTests
    {
        /// <summary>
        /// After decoding, whether an optional field is set reflects only what was written to the
        /// bytes; the ShouldSerialize checks below rely on this.
        /// </summary>
        private static T OverTheWire<T>(T message)
        {
            return ThreadSafeProtoSerializer.Deserialize<T>(ThreadSafeProtoSerializer.Serialize(message));
        }

        /// <summary>
        /// A bonus change the server pushes inside an execution event reaches the domain as a bonus
        /// transaction: the deltas scaled by the message's money digits, the time from Unix
        /// milliseconds.
        /// </summary>
        [Fact]
        public void BonusChangeFromExecutionEventBecomesBonusTransaction()
        {
            var sent = new ProtoExecutionEvent
            {
                ExecutionType = ProtoExecutionType.BonusDepositWithdraw,
                BonusDepositWithdraw = new ProtoBonusDepositWithdraw
                {
                    OperationType = ProtoChangeBonusType.ClientWithdraw,
                    BonusHistoryId = 77,
                    ManagerBonus = 0,
                    ManagerDelta = -3000,
                    IbBonus = 0,
                    IbDelta = 2000,
                    ChangeBonusTimestamp = 1_600_000_000_000,
                    ExternalNote = "Bonus conversion",
                    MoneyDigits = 3
                }
            };

            var received = OverTheWire(sent);
            // Only the nested BonusDepositWithdraw reaches the translator; the outer ExecutionType
            // is not passed to it.
            var transaction = new BonusTransactionTranslator().ToDomain(received.BonusDepositWithdraw);

            Assert.Equal(77, transaction.Id);
            Assert.Equal(BonusType.Withdrawal, transaction.BonusType);
            // With three money digits, 5 is 5000 units of 10^-3. The deltas are -3000 and 2000,
            // and the test pins the value they yield as 5.
            Assert.Equal(5m, transaction.Value);
            Assert.True(transaction.IsConversion);
            // 1,600,000,000,000 ms is 1,600,000,000 s after the Unix epoch, which is the DateTime
            // the test expects.
            Assert.Equal(new DateTime(2020, 9, 13, 12, 26, 40), transaction.DateTime);
        }

        [Fact]
        public void MoneyIsScaledByTheMessagesOwnDigitsAndUnsetOptionalMoneyIsNull()
        {
            var withdrawal = OverTheWire(new ProtoDepositWithdraw
            {
                OperationType = ProtoChangeBalanceType.WithdrawnCash,
                BalanceHistoryId = 1,
                Balance = 123456,
                Delta = -1000,
                ChangeBalanceTimestamp = 0,
                MinEquity = 500,
                MoneyDigits = 2
            });

            // A balance of 123456 at two digits gives 123456 / 100 = 1234.56.
            Assert.Equal(1234.56m, withdrawal.ToMoneyWithPrecision(withdrawal.Balance));
            // MinEquity was set, so ShouldSerializeMinEquity is true after decoding, and 500 / 100
            // = 5 is returned.
            Assert.Equal(5m, withdrawal.ToMoneyWithPrecisionIfSpecified(withdrawal.MinEquity, withdrawal.ShouldSerializeMinEquity()));
            // Equity was never set, so its ShouldSerialize method is false and the result is null
            // rather than 0.
            Assert.Null(withdrawal.ToMoneyWithPrecisionIfSpecified(withdrawal.Equity, withdrawal.ShouldSerializeEquity()));
        }

        /// <summary>
        /// The trade commands report the event's own error code first and fall back to the deal's
        /// reject reason; an empty error code sent by the server still counts as sent.
        /// </summary>
        [Fact]
        public void ExecutionEventErrorPrefersItsOwnCodeThenTheDealsRejectReason()
        {
            var extractor = new ProtoExecutionEventErrorExtractor();
            // The first two events share this deal and its reject reason.
            var rejectedDeal = new ProtoDeal { DealId = 5, RejectReason = "NOT_ENOUGH_MONEY" };

            var withOwnCode = OverTheWire(new ProtoExecutionEvent
            {
                ExecutionType = ProtoExecutionType.OrderRejected,
                ErrorCode = "",
                Deal = rejectedDeal
            });
            var withDealOnly = OverTheWire(new ProtoExecutionEvent
            {
                ExecutionType = ProtoExecutionType.OrderRejected,
                Deal = rejectedDeal
            });
            var withNeither = OverTheWire(new ProtoExecutionEvent { ExecutionType = ProtoExecutionType.OrderRejected });

            // The first event's ErrorCode is present, so the deal's reason is not used even though
            // the code is empty.
            Assert.Equal("", extractor.Extract(withOwnCode));
            Assert.Equal("NOT_ENOUGH_MONEY", extractor.Extract(withDealOnly));
            // With neither an event code nor a deal, the result is string.Empty rather than null.
            Assert.Equal(string.Empty, extractor.Extract(withNeither));
        }
    }
}
