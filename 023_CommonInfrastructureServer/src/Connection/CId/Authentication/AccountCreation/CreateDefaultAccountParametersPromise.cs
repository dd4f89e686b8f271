/*
 * Turns a detected country into default account parameters. When the country detection promise
 * completes, it waits until the parameters factory is ready, asks the factory for parameters for
 * that country and completes with a success result. It raises no failure result of its own.
 */
using System.Threading;
using Common.Domain.Extensions;
using Common.Domain.Promises;
using Common.Domain.Repositories.Countries;
using Core.Container;
using Core.Container.Attributes;

namespace Common.Infrastructure.Server.Connection.CId.Authentication.AccountCreation
{
    public class CreateDefaultAccountParametersPromise : Promise<CreateDefaultLinkedAccountPromiseResult> 
    {
        private readonly IGeoIpAccountParametersFactory _geoIpAccountParametersFactory;

        [System.Obsolete("Use async await instead")]
        public CreateDefaultAccountParametersPromise(IGeoIpAccountParametersFactory geoIpAccountParametersFactory, IPromise<DetectCountryResult> detectCountryPromise, 
            CancellationToken cancellationToken) : base(cancellationToken)
        {
            _geoIpAccountParametersFactory = geoIpAccountParametersFactory;
            detectCountryPromise.OnCompleted(RaiseCompletedWithParameters);
        }
        
        private void RaiseCompletedWithParameters(DetectCountryResult response)
        {
            // InvokeOnceWhenReady defers the lookup until the factory is ready and passes the
            // promise's CancellationToken along.
            _geoIpAccountParametersFactory.InvokeOnceWhenReady(() =>
            {
                var parameters = _geoIpAccountParametersFactory.GetParamsByGeoIp(response.Country);
                RaiseCompleted(CreateDefaultLinkedAccountPromiseResult.CreateSuccess(parameters));
            }, CancellationToken);
        }
    }
}
