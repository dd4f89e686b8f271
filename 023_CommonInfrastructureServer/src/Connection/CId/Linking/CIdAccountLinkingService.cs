/*
 * Exposes linked-account listing as a single exported service whose ready status wraps the CId
 * main connection manager passed to the base class. GetList keeps no state of its own beyond the
 * injected dependencies.
 */
using Common.Domain.Application.Ready;
using Common.Domain.CId.Authentication;
using Common.Domain.CId.Linking;
using Common.Domain.Connection.Diagnostic;
using Common.Domain.Promises;
using Common.Infrastructure.Connection.Translators;
using Common.Infrastructure.Server.Connection.CId.Linking.Actions;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using JetBrains.Annotations;

namespace Common.Infrastructure.Server.Connection.CId.Linking
{
    [Export(InstanceKind.Single, typeof(ICIdAccountLinkingService))]
    public class CIdAccountLinkingService : ReadyStatusWrapper, ICIdAccountLinkingService
    {
        private readonly ICIdTraderAccountTranslator _accountTranslator;
        private readonly ICIdMainConnectionManager _cIdMainCommunicator;


        private readonly IConnectionDiagnosticEvents _connectionDiagnosticEvents;


        public CIdAccountLinkingService(ICIdMainConnectionManager cIdMainCommunicator, ICIdTraderAccountTranslator accountTranslator, IConnectionDiagnosticEvents connectionDiagnosticEvents) : base(cIdMainCommunicator)
        {
            _cIdMainCommunicator = cIdMainCommunicator;
            _accountTranslator = accountTranslator;
            _connectionDiagnosticEvents = connectionDiagnosticEvents;
        }

        public IPromise<CIdGetLinkedAccountsResult> GetList(bool returnSubAccounts, [NotNull] IPublicCancellationToken publicCancellationToken)
        {
            // Each call creates a new promise that sends the request from its constructor, so
            // calling GetList starts the download; nothing is cached between calls.
            return new CIdGetLinkedAccountListPromise(returnSubAccounts, _cIdMainCommunicator, _accountTranslator, _connectionDiagnosticEvents, publicCancellationToken);
        }
    }
}
