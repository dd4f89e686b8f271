/*
 * Asks the server to switch sending of the user's own statement on or off, and turns the send
 * result into a ServerResult. Its readiness comes from the main connection manager passed to the
 * base class, while the request itself goes through the server communicator.
 */
using Core.Container.Attributes;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Authentication;
using Common.Domain.CId.EmailAlerts;
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;
using Common.Domain.Promises;
using Core.Connection.Protobuf.Server.Common;

namespace Common.Infrastructure.Server.Connection.CId.Alerts;

[Export(InstanceKind.Single, typeof(IEmailStatementAlertService))]
public class EmailStatementAlertService : ReadyStatusWrapper, IEmailStatementAlertService
{
    private readonly IServerCommunicator _serverCommunicator;

    public EmailStatementAlertService(ICIdMainConnectionManager cIdMainConnectionManager, IServerCommunicator serverCommunicator) :
     base(cIdMainConnectionManager)
     {
            _serverCommunicator = serverCommunicator;
     }

    public IPromise<ServerResult> ModifyEmailStatementAlert(bool value)
    {
        IPromise<PromiseResultWithResponse> sendPromise = _serverCommunicator.SendRequestAsPromise(new ProtoChangeSendOwnStatementReq
        {
            SendOwnStatement = value
        });


        // Only the success flag and the error are kept; the response body is discarded.
        return sendPromise.ConvertResult(response => new ServerResult(response.Succeed, response.Error));

    }
}
