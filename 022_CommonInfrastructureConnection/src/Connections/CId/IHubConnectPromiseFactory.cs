/*
 * Creates a promise for a hub connection over a CId connection, given a public cancellation token.
 */
using Common.Domain.CId;
using Common.Domain.Promises;
using Core.Framework.Extension.Cancellation;

namespace Common.Infrastructure.Connection.Connections.CId
{
    public interface IHubConnectPromiseFactory
    {
        IPromise<PromiseResult> Create(ICIdConnection connection, IPublicCancellationToken publicCancellationToken);
    }
}
