using Common.Domain.Connection;
using Core.Connection.Protobuf.Server.Common;

namespace Common.Connection.Extensions
{
    public static class ProtoTraderAuthErrorResponseExtensions
    {
        /// <summary>
        /// An invalid access token is a failed login; any other code is an unknown failure.
        /// </summary>
        public static AuthenticationError ToAuthenticationResult(this IProtoTraderAuthErrorResponse response)
        {
            return response.ErrorCode == ProtoResultCode.CH_ACCESS_TOKEN_INVALID
                ? AuthenticationError.Failed
                : AuthenticationError.Unknown;
        }
    }
}
