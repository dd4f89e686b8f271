/*
 * Asks the main connection for an auth token for one trader account and completes this promise
 * with either the token or a typed error. The constructor does all the work: it builds the
 * request, sends it, limits the wait to ResponseTimeout, converts the outcome through OnSuccess or
 * OnFailed, and chains that result into this promise. Failures are classified first by error type:
 * a timeout is recognised by its type, and any other error is matched on its string code.
 */
using System;
using System.Threading;
using Common.Domain.CId.Authentication;
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;
using Common.Domain.Promises;
using Core.Connection.Protobuf.CId.Messages;
using Core.Framework.Extension.Threading.Timers.PowerConsuming;

namespace Common.Infrastructure.Server.Connection.CId.Authentication.Promises
{
    public class CIdAuthTokenPromise : Promise<CIdAuthTokenResult>
    {
        /// <summary>
        /// Limit applied to the whole request through WrapWithTimeout. When it expires, the error
        /// becomes a TimeoutError, which GetError maps to CIdAuthTokenRequestError.Timeout.
        /// </summary>
        public static readonly TimeSpan ResponseTimeout = TimeSpan.FromSeconds(30);

        private readonly long _pellaroTraderAccountId;

        [Obsolete("Use async await instead")]
        public CIdAuthTokenPromise(ICIdMainConnectionManager cIdMainConnectionManager, IPowerConsumingMainThreadTimerFactory timeoutTimerFactory, long pellaroTraderAccountId, CancellationToken cancellationToken) : base(cancellationToken)
        {
            // This must be set before CreateRequest runs on the next line, because the request
            // reads the field. If the order were swapped, the request would carry an account id of
            // 0.
            _pellaroTraderAccountId = pellaroTraderAccountId;
            // The chain is: send the request, wrap it in the timeout, convert the result, then
            // complete this promise. All of it starts inside the constructor, so the request is
            // already in flight when the object is returned.
            cIdMainConnectionManager.SendRequestAsPromise((object) CreateRequest(), cancellationToken)
                .WrapWithTimeout(timeoutTimerFactory, ResponseTimeout)
                .ConvertResult<PromiseResultWithResponse, CIdAuthTokenResult>(OnSuccess, OnFailed).Complete(this);
        }

        private static CIdAuthTokenResult OnFailed(PromiseResultWithResponse promiseResult)
        {
            return new CIdAuthTokenResult(GetError(promiseResult));
        }

        private static CIdAuthTokenRequestError GetError(PromiseResultWithResponse promiseResult)
        {
            // Timeouts are told apart by their error type, not by a code. Every other failure is
            // resolved from promiseResult.Error.ErrorCode.
            return promiseResult.Error is TimeoutError
                ? CIdAuthTokenRequestError.Timeout
                : GetErrorByCode(promiseResult.Error.ErrorCode);
        }

        private static CIdAuthTokenRequestError GetErrorByCode(string errorCode)
        {
            // Maps the three known server codes to specific errors. Any other string falls to
            // Unknown, and so does null, because a C# switch on a null string takes the default
            // branch.
            switch (errorCode)
            {
                case "CH_PELLARO_AUTH_FAILURE":
                    return CIdAuthTokenRequestError.AuthenticationFailure;
                case "CH_TRADER_ACCOUNT_NOT_FOUND":
                    return CIdAuthTokenRequestError.TraderAccountNotFound;
                case "CH_SERVER_NOT_REACHABLE":
                    return CIdAuthTokenRequestError.CServerIsNotReachable;
                default:
                    return CIdAuthTokenRequestError.Unknown;
            }
        }

        private static CIdAuthTokenResult OnSuccess(PromiseResultWithResponse response)
        {
            // The response is cast to the auth-token response type. Any other message type throws
            // InvalidCastException inside the conversion.
            return new CIdAuthTokenResult(((ProtoCHGetTraderAccountAuthTokenRes)response.Response).AuthToken);
        }

        private ProtoCHGetTraderAccountAuthTokenReq CreateRequest()
        {
            return new ProtoCHGetTraderAccountAuthTokenReq
            {
                PellaroTraderAccountId = _pellaroTraderAccountId
            };
        }
    }
}
