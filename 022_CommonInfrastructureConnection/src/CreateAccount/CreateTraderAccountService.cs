/*
 * Sends a create-trader-account request over the main CId connection and turns the reply into a
 * CreateTraderAccountPromiseResult. The injected factory builds the proto request from the
 * parameters, and SendRequestAsPromise sends it with the caller's cancellation token.
 * ConvertResult then maps success to the auth token plus the translated domain account, and
 * failure to the response error. Subclasses supply either the demo or the live factory, and the
 * connection manager is passed to the base as its ready-status source.
 */
using System.Threading;
using Core.Connection.Protobuf.CId.Messages;
using JetBrains.Annotations;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Common.Domain.Account;
using Common.Domain.Account.Params;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Authentication;
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;
using Common.Domain.Promises;
using Common.Infrastructure.Connection.CreateAccount.Factories;
using Common.Infrastructure.Connection.Translators;

namespace Common.Infrastructure.Connection.CreateAccount
{
    public abstract class CreateTraderAccountService : ReadyStatusWrapper, ICreateTraderAccountService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(CreateTraderAccountService));
        private readonly ICIdMainConnectionManager _cIdMainConnectionManager;
        private readonly ICIdTraderAccountTranslator _traderAccountTranslator;
        private readonly IProtoCreateTraderAccountReqFactory _protoCreateTraderAccountReqFactory;

        protected CreateTraderAccountService(IProtoCreateTraderAccountReqFactory protoCreateTraderTraderAccountReqFactory,
                                             ICIdMainConnectionManager cIdMainConnectionManager,
                                             ICIdTraderAccountTranslator traderAccountTranslator) : base(
            cIdMainConnectionManager)
        {
            _protoCreateTraderAccountReqFactory = protoCreateTraderTraderAccountReqFactory;
            _cIdMainConnectionManager = cIdMainConnectionManager;
            _traderAccountTranslator = traderAccountTranslator;
        }

        public IPromise<CreateTraderAccountPromiseResult> CreateAccount(CreateAccountParameters createAccountParameters, CancellationToken cancellationToken)
        {
            var protoMessage = _protoCreateTraderAccountReqFactory.Create(createAccountParameters);

            // The returned promise is built before the reply arrives; the controller attaches its
            // OnSuccess and OnFailure handlers to it.
            return _cIdMainConnectionManager.SendRequestAsPromise(protoMessage, cancellationToken)
                .ConvertResult(ConvertToSuccess, ConvertToFail);
        }

        private CreateTraderAccountPromiseResult ConvertToFail(PromiseResultWithResponse result)
        {
            // GetType().Name records the concrete subclass, so demo and live failures can be told
            // apart in the log.
            _logger.Info(GetType().Name + ".ConvertToFail");
            return CreateTraderAccountPromiseResult.Fail(result.Error);
        }

        private CreateTraderAccountPromiseResult ConvertToSuccess(IResultWithResponse result)
        {
            // The cast expects the success response to be a ProtoCIDCreateTraderAccountRes; any
            // other response type throws InvalidCastException inside the conversion.
            var cidResponse = (ProtoCIDCreateTraderAccountRes) result.Response;
            var traderAccount = _traderAccountTranslator.ToDomain(cidResponse.PellaroTraderAccount);
            return CreateTraderAccountPromiseResult.SuccessResult(cidResponse.AuthToken, traderAccount);
        }
    }
}
