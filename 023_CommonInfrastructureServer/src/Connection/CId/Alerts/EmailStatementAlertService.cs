using Core.Container.Attributes;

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


        // Success and error of the raw response are copied through; the response body is not read.
        return sendPromise.ConvertResult(response => new ServerResult(response.Succeed, response.Error));

    }
}
