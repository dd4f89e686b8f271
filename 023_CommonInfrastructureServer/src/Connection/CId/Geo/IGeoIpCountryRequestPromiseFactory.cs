/*
 * Creates a cancellable promise for the geo-IP country request that resolves with the raw server
 * response.
 */
using Common.Domain.Connection.Promises;
using Common.Domain.Promises;
using Core.Framework.Extension.Cancellation;

namespace Common.Infrastructure.Server.Connection.CId.Geo;

public interface IGeoIpCountryRequestPromiseFactory
{
    IPromise<PromiseResultWithResponse> Create(IPublicCancellationToken publicCancellationToken);
}
