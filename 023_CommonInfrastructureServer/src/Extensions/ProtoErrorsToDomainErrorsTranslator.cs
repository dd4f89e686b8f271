/*
 * Turns the error code string of a server response into a domain ErrorCode with one case-sensitive
 * dictionary lookup. Keys come from nameof on the ProtoCSErrorCode members, so renaming a member
 * also renames its key. The last three keys are literal strings and have no such link. Several
 * server codes share one domain code; for example, every not found code maps to EntityNotFound.
 * Anything missing from the table reads as UnknownError.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Trading;
using Core.Connection.Protobuf.Server.Common;

namespace Common.Infrastructure.Server.Extensions
{
    /// <summary>
    /// Reads the error code text of a server response (the name of a ProtoCSErrorCode member) as a
    /// domain error code.
    /// </summary>
    public static class ProtoErrorsToDomainErrorsTranslator
    {
        /// <summary>
        /// Ordinal comparison needs an exact match, so "no_quotes" does not find NO_QUOTES and
        /// gives UnknownError. The entries use the indexer, so a repeated key would silently
        /// overwrite the earlier one instead of throwing.
        /// </summary>
        private static readonly Dictionary<string, ErrorCode> _domainErrorCodes = new Dictionary<string, ErrorCode>(StringComparer.Ordinal)
        {
            [nameof(ProtoCSErrorCode.NOT_ENOUGH_MONEY)] = ErrorCode.TradeNoMoney,
            [nameof(ProtoCSErrorCode.NOT_ENOUGH_RIGHTS)] = ErrorCode.NotEnoughRights,
            [nameof(ProtoCSErrorCode.AUTHENTICATION_FAILED)] = ErrorCode.PellaroAuthFailure,
            [nameof(ProtoCSErrorCode.NO_QUOTES)] = ErrorCode.TradeOffQuotes,
            [nameof(ProtoCSErrorCode.TRADING_DISABLED)] = ErrorCode.TradeDisable,
            [nameof(ProtoCSErrorCode.TRADING_NOT_ALLOWED)] = ErrorCode.TradeDisable,
            [nameof(ProtoCSErrorCode.TRADING_BAD_VOLUME)] = ErrorCode.TradeBadVolume,
            [nameof(ProtoCSErrorCode.TRADING_BAD_STOPS)] = ErrorCode.TradeBadStops,
            [nameof(ProtoCSErrorCode.TRADING_BAD_EXPIRATION_DATE)] = ErrorCode.BadExpirationDate,
            [nameof(ProtoCSErrorCode.TRADING_BAD_STAKE)] = ErrorCode.TradingBadStake,
            [nameof(ProtoCSErrorCode.TOO_MANY_POSITIONS)] = ErrorCode.TooManyPositions,
            [nameof(ProtoCSErrorCode.RECONCILIATION_IN_PROGRESS)] = ErrorCode.ReconciliationInProgress,
            [nameof(ProtoCSErrorCode.REQUEST_FREQUENCY_EXCEEDED)] = ErrorCode.TooFrequent,
            [nameof(ProtoCSErrorCode.POSITION_NOT_FOUND)] = ErrorCode.EntityNotFound,
            [nameof(ProtoCSErrorCode.ORDER_NOT_FOUND)] = ErrorCode.EntityNotFound,
            [nameof(ProtoCSErrorCode.DEAL_NOT_FOUND)] = ErrorCode.EntityNotFound,
            [nameof(ProtoCSErrorCode.SYMBOL_NOT_FOUND)] = ErrorCode.EntityNotFound,
            [nameof(ProtoCSErrorCode.TRADER_NOT_FOUND)] = ErrorCode.EntityNotFound,
            [nameof(ProtoCSErrorCode.SHORT_SELLING_NOT_ALLOWED)] = ErrorCode.ShortSellingNotAllowed,
            [nameof(ProtoCSErrorCode.PROTECTION_IS_TOO_CLOSE_TO_MARKET)] = ErrorCode.ProtectionIsTooCloseToMarket,
            [nameof(ProtoCSErrorCode.MAX_EXPOSURE_REACHED)] = ErrorCode.MaxExposureReached,
            [nameof(ProtoCSErrorCode.INVALID_DATA)] = ErrorCode.InvalidData,
            [nameof(ProtoCSErrorCode.SERVER_IS_UNDER_MAINTENANCE)] = ErrorCode.TechProblem,
            [nameof(ProtoCSErrorCode.UNABLE_TO_FORWARD_COMMAND)] = ErrorCode.TechProblem,
            [nameof(ProtoCSErrorCode.UNKNOWN_SYMBOL)] = ErrorCode.UnknownSymbol,
            // Codes of the identity server (hub) and of the partner requests.
            ["CH_LOGIN_ERROR"] = ErrorCode.CH_LOGIN_ERROR,
            ["INVALID_USER_ACCOUNT"] = ErrorCode.INVALID_USER_ACCOUNT,
            ["USER_IB_INTRODUCTION_PENDING"] = ErrorCode.UserIbIntroductionPending
        };

        /// <summary>
        /// An empty, missing or unknown code gives UnknownError.
        /// </summary>
        public static ErrorCode TranslateToDomain(this string errorCode)
        {
            // This early return also keeps null out of TryGetValue, which throws on a null key.
            if (string.IsNullOrEmpty(errorCode))
            {
                return ErrorCode.UnknownError;
            }

            // For example, "ORDER_NOT_FOUND" gives EntityNotFound, while an unlisted code such as
            // "SOMETHING_ELSE" gives UnknownError.
            return _domainErrorCodes.TryGetValue(errorCode, out var domainErrorCode) ? domainErrorCode : ErrorCode.UnknownError;
        }
    }
}
