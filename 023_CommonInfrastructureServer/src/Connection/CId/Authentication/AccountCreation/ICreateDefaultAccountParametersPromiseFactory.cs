/*
 * Builds the promise for default linked account parameters from a geo-IP parameters factory and a
 * pending country detection promise. The promise can be cancelled through the token.
 */
using System.Threading;
using Common.Domain.Promises;

namespace Common.Infrastructure.Server.Connection.CId.Authentication.AccountCreation;

public interface ICreateDefaultAccountParametersPromiseFactory
{
    IPromise<CreateDefaultLinkedAccountPromiseResult> Create(
        CancellationToken cancellationToken,
        IGeoIpAccountParametersFactory parametersFactory,
        IPromise<DetectCountryResult> detectCountryPromise);
}
