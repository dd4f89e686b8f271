/*
 * A singleton that holds the dependencies for geo-IP country requests and builds a new
 * GeoIpCountryRequestPromise on each call. The promise starts its work in its own constructor, so
 * every Create may open a separate connection once connecting is allowed.
 */
using Common.Domain.CId;
using Common.Domain.Connection.Promises;
using Common.Domain.Promises;
using Common.Infrastructure.Connection.Connections;
using Common.Infrastructure.Connection.Connections.CId;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;

namespace Common.Infrastructure.Server.Connection.CId.Geo
{
    [Export(InstanceKind.Single, typeof(IGeoIpCountryRequestPromiseFactory))
    ]
    public class GeoIpCountryRequestPromiseFactory : IGeoIpCountryRequestPromiseFactory
    {
        private readonly IFactory<ICIdConnection> _cidConnectionFactory;
        private readonly IConnectionAllowanceService _connectionAllowanceService;
        private readonly IHubConnectPromiseFactory _hubConnectPromiseFactory;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;

        public GeoIpCountryRequestPromiseFactory(IFactory<ICIdConnection> cidConnectionFactory,
            IHubConnectPromiseFactory hubConnectPromiseFactory,
            IConnectionAllowanceService connectionAllowanceService,
            IMainThreadDispatcher mainThreadDispatcher)
        {
            _cidConnectionFactory = cidConnectionFactory;
            _hubConnectPromiseFactory = hubConnectPromiseFactory;
            _connectionAllowanceService = connectionAllowanceService;
            _mainThreadDispatcher = mainThreadDispatcher;
        }

        /// <summary>
        /// Must be called on the main thread, because the promise constructor asserts it. The
        /// promise uses the given token both for itself and for its connect step.
        /// </summary>
        public IPromise<PromiseResultWithResponse> Create(IPublicCancellationToken publicCancellationToken)
        {
            return new GeoIpCountryRequestPromise(_cidConnectionFactory,
                _hubConnectPromiseFactory,
                _connectionAllowanceService,
                _mainThreadDispatcher,
                publicCancellationToken);
        }
    }
}
