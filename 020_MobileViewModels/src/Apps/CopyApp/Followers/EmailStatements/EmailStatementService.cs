/*
 * Sends a follower's send-own-statement choice to the server. It first waits for the copy
 * communicator to be ready, then sends one change request keyed by the follower's id and waits for
 * the typed response, whose content is discarded. The follower object is not changed locally, and
 * failures or cancellation from either await reach the caller.
 */
using System.Threading.Tasks;
using Common.Domain.Extensions;
using Core.Connection.Protobuf.JavaMirror.Messages;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Copy;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Mobile.ViewModels.Commands.Async.Factories;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.EmailStatements
{
    [Export(InstanceKind.Single, typeof(IEmailStatementService))]
    public class EmailStatementService : IEmailStatementService
    {
        private readonly ICopyCommunicator  _copyCommunicator;

        public EmailStatementService(ICopyCommunicator copyCommunicator)
        {
            _copyCommunicator = copyCommunicator;
        }

        public async Task ChangeSendOwnStatement(IFollower follower, bool sendOwnStatement, IPublicCancellationToken cancellationToken)
        {
            // Waiting here keeps the request from being sent before the communicator can carry it.
            await _copyCommunicator.ReadyAsync(cancellationToken);

            var request = new ProtoJMChangeSendOwnStatementReq
            {
                StrategyFollowerId = follower.Id,
                SendOwnStatement = sendOwnStatement
            };

            await _copyCommunicator.SendRequestAsTask<ProtoJMChangeSendOwnStatementRes>(request, cancellationToken);
        }
    }
}
