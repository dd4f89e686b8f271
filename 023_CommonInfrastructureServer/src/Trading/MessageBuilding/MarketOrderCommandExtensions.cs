/*
 * Turns a failed market order command into a localized error message. A fixed table maps eight
 * error codes to templates that take the trade side, the quantity-or-volume text and the symbol
 * name. Any other code, or a missing one, gets a generic template that also carries the server's
 * error message.
 */
using System.Collections.Generic;
using Common.Domain.Trading;
using Common.Domain.Trading.Commands;
using Mobile.LocalizedStrings;

namespace Common.Infrastructure.Server.Trading.MessageBuilding
{
    public static class MarketOrderCommandExtensions
    {
        private static readonly Dictionary<ErrorCode, string> _marketOrderCommandMessages = new Dictionary<ErrorCode, string>
        {
            [ErrorCode.TradeNoMoney] =
                MobileStrings.Trading_YourRequestTo_0__1_Of_2_WasNotSentBecauseOfInsufficientFundsInYourAccount,
            [ErrorCode.TradeOffQuotes] =
                MobileStrings.Trading_YourRequestTo_0__1_of_2_WasNotSentBecauseTheVolumeOfOrderWasAbnormal,
            [ErrorCode.TradeMarketClosed] =
                MobileStrings.Trading_YourRequestTo_0__1_Of_2_WasNotSentBecauseMarketsAreClosed,
            [ErrorCode.TradeDisable] =
                MobileStrings.Trading_YourRequestTo_0__1_Of_2_WasNotSentBecauseTradingForThisCurrencyPairIsCurrentlyDisabled,
            [ErrorCode.AccountDisabled] =
                MobileStrings.TradeOrderCommandExtensions_TradingForThisAccountHasBeenDisabledPleaseContactYourBroker,
            [ErrorCode.TooFrequent] =
                MobileStrings.Trading_YourRequestTo_0__1_Of_2_WasNotSentBecauseYouHaveSentTooManyRequests,
            [ErrorCode.TooManyPositions] =
                MobileStrings.Trading_YourRequestTo_0__1_Of_2_WasNotSentBecauseYouHaveToManyOpenPositionsAndOrders,
            [ErrorCode.MaxExposureReached] =
                MobileStrings.Trading_YourOrderTo_0__1_of_2_WasNotFilledBecauseTheMaximumExposureForThisSymbolHasBeenReached
        };

        public static string GetFormattedErrorMessage(this IMarketCommand command)
        {
            // The side's name in upper case for slot {0}, so a side whose ToString is Buy prints
            // as BUY.
            var commandType = command.TradeSide.ToString().ToUpper();
            var quantityOrVolumeString = command.QuantityOrVolumeString;

            // Requires an error code that is present and is also a table key; every other case
            // falls through to the generic template.
            if (command.ErrorCode.HasValue &&
                _marketOrderCommandMessages.TryGetValue(command.ErrorCode.Value, out var commandMessage))
            {
                return string.Format(
                    commandMessage,
                    commandType,
                    quantityOrVolumeString,
                    command.SymbolName);
            }

            // Generic fallback: {0} is the side, {1} the size text, {2} the symbol name and {3}
            // the server's error message as received.
            return string.Format(
                MobileStrings.Trading_YourRequestTo_0__1_Of_2_FailedWithError_3_,
                commandType,
                quantityOrVolumeString,
                command.SymbolName,
                command.ServerErrorMessage);
        }
    }
}
