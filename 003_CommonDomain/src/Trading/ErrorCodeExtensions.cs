/*
 * Translates the error code carried by a failed trade command into a trade operation result
 * through one fixed lookup table. For any code the table lacks, it passes Unknown as the fallback.
 * The table is built once when the class is first used, and nothing here changes it afterwards.
 * TradingCommandService calls this from its error handler before raising CommandExecuted.
 */
using System.Collections.Generic;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Trading
{
    public static class ErrorCodeExtensions
    {
        /// <summary>
        /// The table is many-to-one, and the names on the two sides need not match. TradeDisable
        /// and AccountDisabled both become Disable, TooManyPositions becomes TooManyOrders, and
        /// BadExpirationDate becomes ExpirationDenied. A code with no entry here surfaces as
        /// Unknown.
        /// </summary>
        private static readonly Dictionary<ErrorCode, TradeOperationResult> _errorCodeToTradeOperation = new Dictionary<ErrorCode, TradeOperationResult>
                                                                                       {
                                                                                           { ErrorCode.TradeBadVolume, TradeOperationResult.BadVolume },
                                                                                           { ErrorCode.TradeMarketClosed, TradeOperationResult.MarketClosed },
                                                                                           { ErrorCode.TradeDisable, TradeOperationResult.Disable },
                                                                                           { ErrorCode.AccountDisabled, TradeOperationResult.Disable },
                                                                                           { ErrorCode.TooManyPositions, TradeOperationResult.TooManyOrders },
                                                                                           { ErrorCode.TradeOffQuotes, TradeOperationResult.OffQuotes },
                                                                                           { ErrorCode.TradeNoMoney, TradeOperationResult.NoMoney },
                                                                                           { ErrorCode.EntityNotFound, TradeOperationResult.EntityNotFound },
                                                                                           { ErrorCode.BadExpirationDate, TradeOperationResult.ExpirationDenied },
                                                                                           { ErrorCode.IncompleteProfile, TradeOperationResult.IncompleteProfile },
                                                                                           { ErrorCode.TradeBadStops, TradeOperationResult.BadStops },
                                                                                           { ErrorCode.InvalidData, TradeOperationResult.InvalidData },
                                                                                       };

        public static TradeOperationResult ToTradeOperationResult(this ErrorCode value)
        {
            // Example: TradeNoMoney returns NoMoney, while an ErrorCode value without an entry
            // above gets the Unknown passed as the default.
            return _errorCodeToTradeOperation.GetItemOrDefault(value, TradeOperationResult.Unknown);
        }
    }
}
