/*
 * Creates an application version consistency promise for a connection, cancellable through the
 * public cancellation token.
 */
using Common.Domain.CId;
using Common.Infrastructure.Application.ApplicationVersion;
using Core.Framework.Extension.Cancellation;

namespace Common.Infrastructure.Server.Connection.CId.Promises;

public interface IApplicationVersionConsistencyPromiseFactory
{
    IApplicationVersionConsistencyPromise Create(ICIdConnection connection, IPublicCancellationToken token);
}
