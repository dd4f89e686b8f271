/*
 * Obtains a session id and hub id over a hub connection, connecting first if the connection is not
 * ready. It completes with either the ids or an error, and starts its work in the constructor.
 */
using Common.Domain.CId;
using Common.Domain.CId.Authentication;
using Common.Domain.Connection.Promises;
using Common.Domain.Promises;
using Common.Infrastructure.Connection.Connections.CId;
using Core.Connection.Protobuf.CId.Messages;
using Core.Framework.Extension.Cancellation;
using JetBrains.Annotations;
using Mobile.LocalizedStrings;
using System;

namespace Common.Infrastructure.Server.Connection.CId.Preferences.Actions
{
    public class HubGetSessionIdPromise : Promise<CIdSessionIdResult>
    {
        private readonly ICIdConnection _connection;

        [Obsolete("Use async await instead")]
        public HubGetSessionIdPromise(ICIdConnection connection, [NotNull] IPublicCancellationToken publicCancellationToken)
        : base(System.Threading.CancellationToken.None)
        {
            // The base promise gets CancellationToken.None, so the public token reaches only the
            // connect step.
            _connection = connection;
            // The connect result itself is dropped: a failed connect completes with the localized
            // failed-to-connect message, and a successful one sends the request.
            if (_connection.IsReady)
                PerformOperation();
            else
                new HubConnectPromise(_connection, publicCancellationToken)
                    .OnFailure(result => OnConnectionFailed())
                    .OnSuccess(result => PerformOperation());
        }

        private void OnConnectionFailed()
        {
            RaiseCompleted(new CIdSessionIdResult(new Common.Domain.Connection.Error(MobileStrings.HubGetSessionIdAction_FailedToConnectToCHub)));
        }

        private void PerformOperation()
        {
            var request = new ProtoCHGetSessionIdReq();

            _connection.SendRequestAsPromise(request)
                .OnSuccess(OnReceived)
                .OnFailure(r => OnConnectionFailed(r));
        }

        private void OnConnectionFailed(PromiseResultWithResponse actionResponse)
        {
            // A failed request completes with the error from the response, unlike the localized
            // message used when connecting fails.
            RaiseCompleted(new CIdSessionIdResult(actionResponse.Error));
        }

        private void OnReceived(PromiseResultWithResponse promiseResult)
        {
            var response = (ProtoCHGetSessionIdRes) promiseResult.Response;

            RaiseCompleted(new CIdSessionIdResult(response.SessionId, response.CHubId));
        }
    }
}
