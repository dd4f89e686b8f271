/*
 * Singleton factory that builds a new CreateDefaultAccountParametersPromise on each call. It
 * reorders the arguments to match the promise constructor, moving the token from first to last. It
 * holds no state of its own.
 */
using System.Threading;
using Common.Domain.Promises;
using Core.Container;
using Core.Container.Attributes;

namespace Common.Infrastructure.Server.Connection.CId.Authentication.AccountCreation
{
	[Export(InstanceKind.Single, typeof(ICreateDefaultAccountParametersPromiseFactory))]
    public class CreateDefaultAccountParametersPromiseFactory : ICreateDefaultAccountParametersPromiseFactory
    {
        public IPromise<CreateDefaultLinkedAccountPromiseResult> Create(CancellationToken cancellationToken,
            IGeoIpAccountParametersFactory parametersFactory, IPromise<DetectCountryResult> detectCountryPromise)
        {
            return new CreateDefaultAccountParametersPromise(parametersFactory, detectCountryPromise, cancellationToken);
        }
    }
}
