/*
 * Holds the symbol aliases received from the server and fetches them lazily.
 * LoadSymbolAliasesIfNeeded asks the request sender, built around a ProtoSymbolAliasListReq
 * factory, to send the list request when it decides one is needed. Each ProtoSymbolAliasListRes
 * replaces Items as a whole and marks the repository ready. Dispose unregisters the response
 * callback and disposes the sender before the base class cleans up.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Connection;
using Common.Domain.Repositories;
using Common.Domain.Symbols;
using Common.Infrastructure.Server.Repositories.Lazy;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;

namespace Common.Infrastructure.Server.Repositories.SymbolAliases
{
    [Export(InstanceKind.Single, typeof(ILazySymbolAliasesRepository))]
    public class LazySymbolAliasesRepository : RepositoryBase, ILazySymbolAliasesRepository
    {
        #region Fields

        private readonly ILazyRepositoryRequestSender _lazyRequestSender;
        private readonly IServerCommunicator _serverCommunicator;

        #endregion

        #region Ctor

        public LazySymbolAliasesRepository(IServerCommunicator serverCommunicator,
           ILazyRepositoryRequestSenderFactory lazyRepositoryRequestSenderFactory)
            : base(serverCommunicator)
        {
            _serverCommunicator = serverCommunicator;
            _lazyRequestSender = lazyRepositoryRequestSenderFactory
                .Create(() => new ProtoSymbolAliasListReq());

            // Registered for the repository's lifetime, so a response is applied whichever caller
            // triggered the request.
            serverCommunicator.RegisterCallback<ProtoSymbolAliasListRes>(OnSymbolAliasListReceived);
        }

        #endregion

        #region ILazySymbolAliasesRepository

        /// <summary>
        /// Starts as an empty array, so readers see an empty sequence rather than null before the
        /// first response arrives.
        /// </summary>
        public IEnumerable<SymbolAlias> Items { get; private set; } = new SymbolAlias[0];

        public void LoadSymbolAliasesIfNeeded()
        {
            _lazyRequestSender?.SendRequestIfNeeded();
        }

        #endregion

        private void OnSymbolAliasListReceived(ProtoSymbolAliasListRes symbolAliasListRes, string cmdId)
        {
            // Replaces the previous list rather than merging into it, and is materialized once so
            // enumerating Items does not repeat the conversion.
            Items = symbolAliasListRes.SymbolAlias.Select(ToDomain).ToArray();

            IsReady = true;
        }

        private static SymbolAlias ToDomain(ProtoSymbolAlias protoSymbolAlias)
        {
            // The protobuf-net ShouldSerialize checks tell whether an optional alias is present in
            // the message, and an absent alias becomes null here.
            return new SymbolAlias(protoSymbolAlias.Name,
                protoSymbolAlias.ShouldSerializeAutochartistAlias() ? protoSymbolAlias.AutochartistAlias : null,
                protoSymbolAlias.ShouldSerializeTradingCentralAlias() ? protoSymbolAlias.TradingCentralAlias : null);
        }

        #region Dispose

        public override void Dispose()
        {
            _serverCommunicator.UnregisterCallback<ProtoSymbolAliasListRes>(OnSymbolAliasListReceived);
            _lazyRequestSender?.Dispose();

            base.Dispose();
        }

        #endregion
    }
}
