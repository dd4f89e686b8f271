/*
 * Requests the list of active trader accounts over the CId main connection and completes with them
 * translated to domain objects, or with the request's error. The request is sent from the
 * constructor. The begin diagnostic event is raised there and the end event in Cleanup, bracketing
 * the download.
 */
using System;
using System.Linq;
using Common.Domain.CId.Authentication;
using Common.Domain.CId.Linking;
using Common.Domain.Connection;
using Common.Domain.Connection.Diagnostic;
using Common.Domain.Connection.Promises;
using Common.Domain.Promises;
using Common.Infrastructure.Connection.Translators;
using Core.Connection.Protobuf.CId.Messages;
using Core.Framework.Extension.Cancellation;
using JetBrains.Annotations;

namespace Common.Infrastructure.Server.Connection.CId.Linking.Actions
{
    public class CIdGetLinkedAccountListPromise : Promise<CIdGetLinkedAccountsResult>
    {
        private readonly ICIdTraderAccountTranslator _cidAccountsTranslator;
        private readonly IConnectionDiagnosticEvents _connectionDiagnosticEvents;

        [Obsolete("Use async await instead")]
        public CIdGetLinkedAccountListPromise(bool returnSubAccounts, [NotNull] ICIdMainConnectionManager cIdMainConnectionManager,
            [NotNull] ICIdTraderAccountTranslator cidAccountsTranslator, IConnectionDiagnosticEvents connectionDiagnosticEvents, [NotNull] IPublicCancellationToken publicCancellationToken)
            : base(publicCancellationToken)
        {
            _cidAccountsTranslator = cidAccountsTranslator;
            _connectionDiagnosticEvents = connectionDiagnosticEvents;
            _connectionDiagnosticEvents.Raise(DiagnosticEvent.BeginDownloadingLinkedAccounts);
            // Only active accounts are requested, and returnSubAccounts decides whether
            // subaccounts are included. ConvertResult maps both outcomes to
            // CIdGetLinkedAccountsResult, and Complete(this) forwards that result to this promise.
            cIdMainConnectionManager
                .SendRequestAsPromise(new ProtoCHPellaroTraderAccountListReq {OnlyActiveAccounts = true, ReturnSubaccounts = returnSubAccounts})
                .ConvertResult(ListReceived, OnFailure)
                .Complete(this);
        }

        private static CIdGetLinkedAccountsResult OnFailure(PromiseResultWithResponse promiseResult)
        {
            return new CIdGetLinkedAccountsResult(promiseResult.Error);
        }

        private CIdGetLinkedAccountsResult ListReceived(PromiseResultWithResponse promiseResult)
        {
            // The cast assumes the response is the account list message; any other message type
            // throws InvalidCastException here.
            var response = (ProtoCHPellaroTraderAccountListRes) promiseResult.Response;
           // ToArray runs every translation now, so the result holds finished domain accounts; an
           // empty list gives an empty array.
           var accounts= response.PellaroTraderAccount
                .Select(account => _cidAccountsTranslator.ToDomain(account)).ToArray();
            return new CIdGetLinkedAccountsResult(accounts);
        }

        protected override void Cleanup()
        {
            // Raised before base cleanup, so the end event pairs with the begin event from the
            // constructor.
            _connectionDiagnosticEvents.Raise(DiagnosticEvent.EndDownloadingLinkedAccounts);

            base.Cleanup();
        }
    }
}
