/*
 * Fetches price depth snapshots by id from the server through the shared generic
 * EntityByIdServiceWithCashing base. Unlike the deal service, the translator converts the whole
 * ProtoTraderGetPriceSnapshotRes into an IDepthSnapshot. This is why the response type also
 * appears in the base's last type argument, the position normally used for the per-entity proto
 * type.
 */
using Common.Domain.Deals;
using Common.Domain.Trade;
using Common.Domain.Connection;
using Common.Infrastructure.Server.Trading;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using Common.Infrastructure.Server.Translators;

namespace Common.Infrastructure.Server.Deals
{
    /// <summary>
    /// Exported as one shared instance under its own interface and under the generic by-id
    /// interface for depth snapshots.
    /// </summary>
    [Export(InstanceKind.Single, typeof(global::Common.Infrastructure.Server.Deals.IDepthSnapshotServiceWithCashing), typeof(global::Common.Domain.Trade.IDomainEntityByIdService<global::Common.Domain.Deals.IDepthSnapshot>))]
    public class
        DepthSnapshotServiceWithCashing : EntityByIdServiceWithCashing<IDepthSnapshot,
            ProtoTraderGetPriceSnapshotReq, ProtoTraderGetPriceSnapshotRes, ProtoTraderGetPriceSnapshotRes>,
        IDepthSnapshotServiceWithCashing, IDomainEntityByIdService<IDepthSnapshot>
    {
        public DepthSnapshotServiceWithCashing(IServerCommunicator communicator,
            IAsyncMultiTranslator<ProtoTraderGetPriceSnapshotRes, IDepthSnapshot> translator) : base(communicator,
            translator)
        {
        }
    }
}
