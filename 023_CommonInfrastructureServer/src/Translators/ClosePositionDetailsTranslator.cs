/*
 * Builds the domain ClosePositionDetails that a closing deal carries from the server's
 * close-position detail message. Money fields are converted with the precision held by the message
 * itself. Fields the server may leave out become null, decided by their ShouldSerialize flags.
 * Rates and entry price are cast from double to decimal, and the offset deal timestamp is read as
 * Unix milliseconds. The closed size is either a stake or a volume, chosen by the account type.
 * The symbol and account type passed in are used only for that size.
 */
using Common.Domain.Account;
using Common.Domain.Deals;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.Trading.Protection;
using Core.Container.Attributes;
using Core.Connection.Protobuf.Server.Common;
using Common.Infrastructure.Server.Extensions;
using System;
using Core.Connection.Protobuf.Common.Extensions;
using Core.Framework.Extension.Time;

namespace Common.Infrastructure.Server.Translators
{
    [Export(InstanceKind.Single, typeof (IClosePositionDetailsTranslator))]
    public class ClosePositionDetailsTranslator : IClosePositionDetailsTranslator
    {
        public ClosePositionDetails TryTranslateToDomain(
            ProtoClosePositionDetail protoClosePositionDetail,
            ISymbol symbol,
            AccountType accountType)
        {
            if (protoClosePositionDetail == null)
            {
                // A missing detail is normal input here (for example a deal that closed nothing),
                // so null is returned instead of throwing; callers must handle a null result.
                return null;
            }
            // ToMoneyWithPrecision is called on the detail message, so these amounts are scaled by
            // that message's own precision and not by a fixed factor.
            decimal protoCommission = protoClosePositionDetail.ToMoneyWithPrecision(protoClosePositionDetail.Commission);
            decimal protoGrossProfit = protoClosePositionDetail.ToMoneyWithPrecision(protoClosePositionDetail.Profit);
            decimal protoSwap = protoClosePositionDetail.ToMoneyWithPrecision(protoClosePositionDetail.Swap);
            decimal entryPrice = (decimal)protoClosePositionDetail.EntryPrice;
            decimal conversionRate = (decimal)protoClosePositionDetail.QuoteToDepositConversionRate;
            // Markup, pocket commission and the three equity values are optional. Each one is null
            // when its ShouldSerialize flag is false, so a field the server didn't send is not
            // read as a zero amount.
            decimal? markupOrNull = protoClosePositionDetail.ToMoneyWithPrecisionIfSpecified(
                protoClosePositionDetail.PocketMarkup, protoClosePositionDetail.ShouldSerializePocketMarkup());
            decimal? pocketCommissionOrNull = protoClosePositionDetail.ToMoneyWithPrecisionIfSpecified(
                protoClosePositionDetail.PocketCommission, protoClosePositionDetail.ShouldSerializePocketCommission());
            decimal mirroringCommission = protoClosePositionDetail.ToMoneyWithPrecision(protoClosePositionDetail.MirroringCommission);
            decimal introducingBrokerCommission =
                protoClosePositionDetail.ToMoneyWithPrecision(protoClosePositionDetail.IntroducingBrokerCommission);
            decimal depositToIbDepositRate = (decimal)protoClosePositionDetail.DepositToIbDepositRate;
            decimal? equityOrNull = protoClosePositionDetail.ToMoneyWithPrecisionIfSpecified(
                protoClosePositionDetail.Equity, protoClosePositionDetail.ShouldSerializeEquity());
            decimal? minEquityOrNull = protoClosePositionDetail.ToMoneyWithPrecisionIfSpecified(
                protoClosePositionDetail.MinEquity, protoClosePositionDetail.ShouldSerializeMinEquity());
            decimal? maxEquityOrNull = protoClosePositionDetail.ToMoneyWithPrecisionIfSpecified(
                protoClosePositionDetail.MaxEquity, protoClosePositionDetail.ShouldSerializeMaxEquity());
            // The trigger method is an enum, and an unset enum would read as its first value. The
            // ShouldSerialize check keeps "not sent" distinct from that value by returning null.
            OrderTriggerMethod? stopLossTriggerMethodOrNull = protoClosePositionDetail.ShouldSerializeStopLossTriggerMethod()
                ? protoClosePositionDetail.StopLossTriggerMethod.ToDomain()
                : (OrderTriggerMethod?)null;
            DateTime offsetDealExecutionTime = UnixTimeFormatHelper.GetDateTimeFromMilliseconds(protoClosePositionDetail.OffsetDealTimestamp);
            // The size is worked out last, after all the money fields, and it is the only step
            // that uses the symbol and account type.
            Size closedSize = GetClosedSize(protoClosePositionDetail, symbol, accountType);

            return new ClosePositionDetails(
                protoCommission,
                protoSwap,
                protoGrossProfit,
                closedSize,
                entryPrice,
                conversionRate,
                markupOrNull,
                pocketCommissionOrNull,
                mirroringCommission,
                introducingBrokerCommission,
                depositToIbDepositRate,
                equityOrNull,
                minEquityOrNull, 
                maxEquityOrNull,
                stopLossTriggerMethodOrNull,
                offsetDealExecutionTime);
        }

        /// <summary>
        /// Picks the unit the closed amount is measured in. Spread betting accounts get a stake;
        /// all other accounts get a volume together with the symbol's lot size. The symbol is
        /// dereferenced only in the volume branch.
        /// </summary>
        private static Size GetClosedSize(ProtoClosePositionDetail protoClosePositionDetail,
            ISymbol symbol,
            AccountType accountType)
        {
            // On Spread Betting platform swaps are applied using certain Bet (stake). 
            if (accountType == AccountType.SpreadBetting)
            {
                return Size.FromStake(protoClosePositionDetail.ClosedStake.ToMoneyFromCents());
            }

            return Size.FromVolume(protoClosePositionDetail.ClosedVolume.ToMoneyFromCents(), symbol.LotSize);
        }
    }
}
