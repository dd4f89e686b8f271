/*
 * Builds the user-facing error text for a failed close-position command. It first picks one of two
 * template tables, depending on whether the close is partial. It then looks up the command's error
 * code there and formats the matched template with the submitted size and the symbol name. When
 * the code is absent or unmapped, it falls back to a generic template that carries the server's
 * error message. The exception is a full close under the broker flag, which gets a dealing-desk
 * review message instead.
 */
using System.Collections.Generic;
using Common.Domain.Trading;
using Common.Domain.Trading.Commands;
using Mobile.LocalizedStrings;

namespace Common.Infrastructure.Server.Trading.MessageBuilding
{
    public static class ClosePositionCommandExtensions
    {
        /// <summary>
        /// Templates for full closes, keyed by error code: {0} takes the submitted size and {1} the
        /// symbol name. Five codes are mapped, and any other code reaches the fallback branches
        /// below. string.Format ignores arguments a template does not reference.
        /// </summary>
        private static readonly Dictionary<ErrorCode, string> _closePositionCommandMessages = new Dictionary<ErrorCode, string>
        {
            [ErrorCode.TradeOffQuotes] = MobileStrings
                .Trading_YourRequestToClosePosition_0_Of_1_WasNotSentBecauseTheVolumeOfOrderWasAbnormal,
            [ErrorCode.TradeMarketClosed] = MobileStrings
                .Trading_YourRequestToClosePosition_0_Of_1_WasNotSentBecauseMarketsAreClosed,
            [ErrorCode.TradeDisable] = MobileStrings
                .Trading_YourRequestToClosePosition_0_Of_1_WasNotSentBecauseTradingForThisCurrencyPairIsCurrentlyDisabled,
            [ErrorCode.AccountDisabled] = MobileStrings
                .TradeOrderCommandExtensions_TradingForThisAccountHasBeenDisabledPleaseContactYourBroker,
            [ErrorCode.TooFrequent] = MobileStrings
                .Trading_YourRequestToClosePosition_0_Of_1_WasNotSentBecauseYouHaveSentTooManyRequests
        };

        /// <summary>
        /// Maps the same five codes as the full-close table, using wording for closing part of a
        /// position; the AccountDisabled template is shared by both tables.
        /// </summary>
        private static readonly Dictionary<ErrorCode, string> _partialClosePositionCommandMessages = new Dictionary<ErrorCode, string>
        {
            [ErrorCode.TradeOffQuotes] = MobileStrings
                .Trading_YourRequestToClose_0_Of_1_FromPositionWasNotSentBecauseTheVolumeOfOrderWasAbnormal,
            [ErrorCode.TradeMarketClosed] = MobileStrings
                .Trading_YourRequestToClosePosition_0_Of_1_FromPositionWasNotSentBecauseMarketsAreClosed,
            [ErrorCode.TradeDisable] = MobileStrings
                .Trading_YourRequestToClose_0_Of_1_FromPositionWasNotSentBecauseTradingForThisCurrencyPairIsCurrentlyDisabled,
            [ErrorCode.AccountDisabled] = MobileStrings
                .TradeOrderCommandExtensions_TradingForThisAccountHasBeenDisabledPleaseContactYourBroker,
            [ErrorCode.TooFrequent] = MobileStrings
                .Trading_YourRequestToClose_0_Of_1_FromPositionWasNotSentBecauseYouHaveSentTooManyRequests
        };

        public static string GetFormattedErrorMessage(this IClosePositionCommand command, bool isElronexBroker)
        {
            var submittedSizeString = command.SubmittedSizeString;

            var errorMessages = command.IsPartial
                ? _partialClosePositionCommandMessages
                : _closePositionCommandMessages;

            // Both conditions must hold. A null code, or a code outside the chosen table, skips to
            // the fallbacks: for example, a TradeNoMoney code on a partial close ends in the
            // generic partial-failure text below.
            if (command.ErrorCode.HasValue
                && errorMessages.TryGetValue(command.ErrorCode.Value, out var commandMessage))
            {
                return string.Format(commandMessage, submittedSizeString, command.SymbolName);
            }

            // Partial closes never reach the broker-specific branch, and their fallback always
            // includes the server message as {2}.
            if (command.IsPartial)
            {
                return string.Format(
                    MobileStrings.Trading_YourRequestToClose_0_Of_1_FromPositionFailedWithError_2_,
                    submittedSizeString,
                    command.SymbolName,
                    command.ServerErrorMessage);
            }

            // Only full closes with no matched code reach this point; under the broker flag the
            // server message is left out of the text.
            if (isElronexBroker)
            {
                return string.Format(
                    MobileStrings.Trading_YourRequestToClosePosition_0_Of_1_WasNotFilledBecauseitBeingReviewedByTheDealingDesk,
                    submittedSizeString,
                    command.SymbolName);
            }

            return string.Format(
                MobileStrings.Trading_YourRequestToClosePosition_0_Of_1_FailedWithError_2_,
                submittedSizeString,
                command.SymbolName,
                command.ServerErrorMessage);
        }
    }
}
