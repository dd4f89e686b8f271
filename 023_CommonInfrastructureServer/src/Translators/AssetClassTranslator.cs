/*
 * Turns a protobuf asset class message into a domain asset class. Id and name are copied as they
 * are, the sorting number is narrowed to int, the default lots flag becomes the trade-in-lots
 * setting, and the session id comes from the injected provider.
 */
using Common.Domain.Symbols;
using Common.Domain.Transport;
using Core.Container.Attributes;
using Core.Connection.Protobuf.Server.Common;

namespace Common.Infrastructure.Server.Translators
{

    [Export(InstanceKind.Single, typeof(IAssetClassTranslator))]
    public class AssetClassTranslator : IAssetClassTranslator
    {
        private readonly IServerSessionIdProvider _serverSessionIdProvider;

        public AssetClassTranslator(IServerSessionIdProvider serverSessionIdProvider)
        {
            _serverSessionIdProvider = serverSessionIdProvider;
        }
        
        public IAssetClass ToDomain(ProtoAssetClass protoObject) => new AssetClass
                                                                    {
                                                                        Id = protoObject.Id,
                                                                        Name = protoObject.Name,
                                                                        SortingNumber = checked((int)protoObject.SortingNumber),
                                                                        TradeInLots = protoObject.DefaultLots,
                                                                        SessionId = _serverSessionIdProvider.SessionId
                                                                    };
    }
}
