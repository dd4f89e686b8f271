/*
 * Fetches single deals by id from the server and is exported as one shared instance. The work is
 * handed to the generic EntityByIdServiceWithCashing base, which receives the deal request and
 * response message types and a translator that turns each ProtoDeal into an IDeal.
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
    /// Registered under both the deal-specific interface and the generic by-id interface, so code
    /// that asks for either one gets this service.
    /// </summary>
    [Export(InstanceKind.Single, typeof(Common.Domain.Deals.IDealByIdService<Common.Domain.Deals.IDeal>), typeof(Common.Domain.Trade.IDomainEntityByIdService<Common.Domain.Deals.IDeal>))]
    public class DealByIdService :
        EntityByIdServiceWithCashing<IDeal, ProtoTraderGetDealReq, ProtoTraderGetDealRes, ProtoDeal>,
        IDealByIdService<IDeal>, IDomainEntityByIdService<IDeal>
    {
        public DealByIdService(IServerCommunicator communicator,
            IAsyncMultiTranslator<ProtoDeal, IDeal> protoDealTranslator) : base(communicator, protoDealTranslator)
        {
        }
    }
}
