/*
 * Wraps the revoke-auth-token request as a promise that starts as soon as it is constructed. When
 * the connection is not ready, the promise completes at once with a failed PromiseResult and sends
 * nothing. Otherwise the request's completion result is passed straight through as this promise's
 * result.
 */
using Common.Domain.CId;
using Common.Domain.Promises;
using Core.Connection.Protobuf.CId.Messages;
using System;
using Common.Domain.Connection.Promises;
using Common.Domain.Connection;

namespace Common.Infrastructure.Server.Connection.CId.Promises
{
    public class CIdLogoutPromise : Promise<PromiseResult>, ICIdLogoutPromise
    {
        private readonly ICIdConnection _cidConnection;

        /// <exclude/>
        [Obsolete("Use async await instead")]
        public CIdLogoutPromise(ICIdConnection cidConnection) : base(System.Threading.CancellationToken.None)
        {
            _cidConnection = cidConnection;
            // Runs inside the constructor, so the promise may already be completed when the caller
            // receives it.
            Revoke();
        }
        
        private void Revoke()
        {
            if (!_cidConnection.IsReady)
            {
                RaiseCompleted(new PromiseResult(false));
                return;
            }
            
            var request = new ProtoCHRevokePellaroAuthTokenReq();
            _cidConnection.SendRequestAsPromise(request).OnCompleted(RaiseCompleted);
        }
    }
}
