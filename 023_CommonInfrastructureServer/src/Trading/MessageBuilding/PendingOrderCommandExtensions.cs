/*
 * Turns a failed pending-order creation into a localized sentence. A fixed table maps known server
 * error codes to specific templates. Any other case falls back to a generic template that also
 * shows the server's error message.
 */
using System.Collections.Generic;
using Common.Domain.Trading;
using Common.Domain.Trading.Create;
using Mobile.LocalizedStrings;

namespace Common.Infrastructure.Server.Trading.MessageBuilding
{
    public static class PendingOrderCommandExtensions
    {
        /// <summary>
        /// Seven error codes map to templates whose placeholders are {0} side, {1} order type, {2}
        /// quantity or volume string and {3} symbol name. The TradeDisable template is named
        /// without placeholders, so for that code the arguments are simply unused.
        /// </summary>
        private static readonly Dictionary<ErrorCode, string> _pendingOrderCommandMessages = new Dictionary<ErrorCode, string>
                    {
                        {ErrorCode.TradeBadVolume, MobileStrings.Trading_YourRequestTo_0__1_OrderFor_2_Of_3_WasNotSentBecauseTheVolumeOfOrderWasAbnormal},
                        {ErrorCode.TradeMarketClosed, MobileStrings.Trading_YourRequestTo_0__1_OrderFor_2_Of_3_WasNotSentBecauseMarketsAreClosed},
                        {ErrorCode.UnknownSymbol, MobileStrings.Trading_YourRequestTo_0__1_OrderFor_2_Of_3_WasNotSentBecauseTradingForThisCurrencyPairIsCurrentlyDisabled},
                        {ErrorCode.TradeDisable, MobileStrings.TradeOrderCommandExtensions_TradingForThisAccountHasBeenDisabledPleaseContactYourBroker},
                        {ErrorCode.TradeNoMoney, MobileStrings.Trading_YourRequestTo_0__1_OrderFor_2_Of_3_WasNotSentBecauseOfInsufficientFundsInYourAccount},
                        {ErrorCode.TooFrequent, MobileStrings.Trading_YourRequestTo_0__1_OrderFor_2_Of_3_WasNotSentBecauseYouHaveSentTooManyRequests},
                        {ErrorCode.TooManyPositions, MobileStrings.Trading_YourRequestTo_0__1_OrderFor_2_Of_3_WasNotSentBecauseYouHaveTooManyOpenPositionsAndOrders}
                    };

        /// <summary>
        /// A code is looked up only when ErrorCode has a value. A null or unmapped code falls
        /// through to the generic template, which adds ServerErrorMessage as the fifth argument.
        /// Side and type are printed in upper case from their enum names; for example,
        /// OrderType.Limit appears as "LIMIT".
        /// </summary>
        public static string GetFormattedErrorMessage(this ICreatePendingOrderCommand command)
        {
            if (command.ErrorCode.HasValue && _pendingOrderCommandMessages.TryGetValue(command.ErrorCode.Value, out var message))
            {
                return string.Format(message,
                    command.TradeSide.ToString().ToUpper(),
                    command.OrderType.ToString().ToUpper(),
                    command.QuantityOrVolumeString,
                    command.SymbolName
                );
            }
            return string.Format(MobileStrings.Trading_YourRequestTo_0__1_OrderFor_2_Of_3_FailedWithError,
                    command.TradeSide.ToString().ToUpper(),
                    command.OrderType.ToString().ToUpper(),
                    command.QuantityOrVolumeString,
                    command.SymbolName,
                    command.ServerErrorMessage
                );
        }
    }
}
