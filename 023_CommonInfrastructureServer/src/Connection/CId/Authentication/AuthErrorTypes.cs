/*
 * Lists, as enum name strings, the authentication error codes that CIdAuthCredentialsResetChecker
 * compares with Error.ErrorCode when deciding whether credentials are reset.
 */
using System.Collections.Generic;
using Core.Connection.Protobuf.CId.Messages;

namespace Common.Infrastructure.Server.Connection.CId.Authentication
{
    internal static class AuthErrorTypes
    {
        /// <summary>
        /// Each enumeration yields the same four names again, in this order.
        /// </summary>
        internal static IEnumerable<string> GetCommonAuthErrorTypes()
        {
            yield return ProtoCHErrorCode.ACCESS_TOKEN_EXPIRED.ToString();
            yield return ProtoCHErrorCode.CH_AUTHORIZATION_EXPIRED.ToString();
            yield return ProtoCHErrorCode.CH_NOT_AUTHORIZED.ToString();
            yield return ProtoCHErrorCode.INVALID_REFRESH_TOKEN.ToString();
        }
    }
}
