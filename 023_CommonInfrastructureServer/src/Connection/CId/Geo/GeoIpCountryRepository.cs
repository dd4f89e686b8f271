/*
 * Fetches the user's geo-IP country and keeps it. When the main connection is ready, the request
 * goes over it and the reply arrives through the registered callback. Otherwise a standalone
 * request promise is used, and its reply is passed to the same handler. Either path sets
 * GeoIpCountry and marks the repository ready, and each authentication sends the request again
 * while the repository is not ready.
 */
using Common.Domain.Application.Ready;
using Common.Domain.CId;
using Common.Domain.CId.Authentication;
using Common.Domain.CId.Geo;
using Common.Domain.Connection;
using Common.Domain.Promises;
using Common.Domain.Repositories;
using Core.Container.Attributes;
using Core.Connection.Protobuf.CId.Messages;
using Core.Framework.Extension.Cancellation;

namespace Common.Infrastructure.Server.Connection.CId.Geo
{
    [Export(InstanceKind.Single, typeof(IGeoIpCountryRepository))]
    public class GeoIpCountryRepository : RepositoryBase, IGeoIpCountryRepository
    {
        private readonly IGeoIpCountryRequestPromiseFactory _geoIpCountryRequestPromiseFactory;
        private readonly IGeoIpCountryTranslator _geoIpCountryTranslator;
        private IPrivateCancellationToken _privateCancellationToken;

        public GeoIpCountryRepository(IGeoIpCountryTranslator geoIpCountryTranslator,
            ICIdMainConnectionManager cIdMainConnectionManager,
            IGeoIpCountryRequestPromiseFactory geoIpCountryRequestPromiseFactory,
            IPrivateCancellationTokenFactory cancellationTokenFactory)
            : base(cIdMainConnectionManager)
        {
            _geoIpCountryTranslator = geoIpCountryTranslator;
            _geoIpCountryRequestPromiseFactory = geoIpCountryRequestPromiseFactory;
            _privateCancellationToken = cancellationTokenFactory.Create();

            // The callback is registered before the first send, so a reply over the main
            // connection is not missed.
            Communicator.RegisterCallback<ProtoCHGeoIpCountryRes>(OnProtoCHGeoIpCountryRes);
            SendRequestIfNeeded();
        }

        public GeoIpCountry? GeoIpCountry { get; private set; }

        private void SendRequestIfNeeded()
        {
            // IsReady is set only by the reply handler and by OnDisconnected, so it implies a
            // country is held and nothing is sent again.
            if (IsReady)
            {
                return;
            }

            if (Communicator.IsReady)
            {
                SendRequestToCommunicator();
            }
            else
            {
                SendRequestImmediately();
            }
        }

        private void SendRequestImmediately()
        {
            // Only a successful result is handled. On failure nothing is stored, and the next
            // authentication tries again. The private token lets Dispose cancel a request that is
            // still pending.
            _geoIpCountryRequestPromiseFactory.Create(_privateCancellationToken.PublicToken)
                .OnSuccess(result => OnProtoCHGeoIpCountryRes(result.Response as ProtoCHGeoIpCountryRes, null));
        }

        private void OnProtoCHGeoIpCountryRes(ProtoCHGeoIpCountryRes protoCHGeoIpCountryRes, string? clientMessageId)
        {
            GeoIpCountry = _geoIpCountryTranslator.ToDomain(protoCHGeoIpCountryRes);
            IsReady = true;
        }

        private void SendRequestToCommunicator()
        {
            var request = new ProtoCHGeoIpCountryReq();

            Communicator.SendRequest(request);
        }

        protected override void OnAuthenticated()
        {
            SendRequestIfNeeded();
        }

        protected override void OnDisconnected()
        {
            // Readiness survives a disconnect only when a country was already received, so
            // OnAuthenticated then skips the request.
            IsReady = GeoIpCountry != null;
        }

        public override void Dispose()
        {
            // Cancels any pending standalone request before the callback is removed.
            _privateCancellationToken.TryCancel();
            Communicator.UnregisterCallback<ProtoCHGeoIpCountryRes>(OnProtoCHGeoIpCountryRes);
            base.Dispose();
        }
    }
}
