/*
 * Requests a one-time token from the CId server over the main connection and wraps the outcome in
 * GetTokenResult. The request is filled with the broker id and then with the client id by their
 * initialization services before it is sent. ReadyStatusWrapper over the connection manager
 * supplies the IsReady state that ElronexBrowserService checks before it calls RequestToken.
 * Errors whose code translates to UnknownError are replaced by a new UnknownError, and other
 * errors pass through unchanged.
 */
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Core.Connection.Protobuf.CId.Messages;
using Common.Domain.CId.Authentication;
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;
using Common.Domain.Promises;
using Common.Domain.Trading;
using Common.Infrastructure.Server.Extensions;
using Mobile.Infrastructure.Connection;

namespace Mobile.Infrastructure.CId.ELRONEX
{
    public class ElronexOneTimeTokenService : ReadyStatusWrapper, IElronexOneTimeTokenService
    {
        private readonly ICIdMainConnectionManager _cIdMainConnectionManager;
        private readonly IElronexRequestWithBrokerIdInitializationService _elronexRequestWithBrokerIdInitializationService;
        private readonly IElronexRequestWithClientIdInitializationService _elronexRequestWithClientIdInitializationService;

        public ElronexOneTimeTokenService(
            ICIdMainConnectionManager cIdMainConnectionManager,
            IElronexRequestWithBrokerIdInitializationService elronexRequestWithBrokerIdInitializationService,
            IElronexRequestWithClientIdInitializationService elronexRequestWithClientIdInitializationService) : base(cIdMainConnectionManager)
        {
            _cIdMainConnectionManager = cIdMainConnectionManager;
            _elronexRequestWithBrokerIdInitializationService = elronexRequestWithBrokerIdInitializationService;
            _elronexRequestWithClientIdInitializationService = elronexRequestWithClientIdInitializationService;
        }

        public async Task<GetTokenResult> RequestToken()
        {
            var request = new ProtoCHElronexGetOneTimeTokenReq();
            _elronexRequestWithBrokerIdInitializationService.Initialize(request);
            _elronexRequestWithClientIdInitializationService.Initialize(request);

            // Failure is read from result.Succeed and result.Error below, not from an exception.
            PromiseResultWithResponse result =
                await _cIdMainConnectionManager.SendRequestAsPromise(request).AsTaskWithoutException<PromiseResultWithResponse>();

            if (result.Succeed)
            {
                // A successful response is cast to ProtoCHElronexGetOneTimeTokenRes. Any other
                // response type throws InvalidCastException.
                return new GetTokenResult(true, null, ((ProtoCHElronexGetOneTimeTokenRes) result.Response).OneTimeToken);
            }

            var error = GetSpecifiedError(result.Error);
            // A failed result always carries a null token.
            return new GetTokenResult(false, error, null);
        }

        private static Error GetSpecifiedError(Error error)
        {
            // Untranslatable codes become UnknownError, which ElronexBrowserService shows as a
            // technical error. A null error is returned as null.
            if (error?.ErrorCode.TranslateToDomain() == ErrorCode.UnknownError)
            {
                // The original error code is dropped here; callers see only the UnknownError type.
                return new UnknownError();
            }

            return error;
        }
    }
}
