/*
 * Adds an extension that reads an order details response's symbol id from its order snapshot's
 * trade data.
 */
namespace Core.Connection.Protobuf.Server.Common
{
    public static class ProtoOrderDetailsResponseExtension
    {
        public static long ExtractSymbolId(this ProtoOrderDetailsRes protoOrderDetailsRes)
        {
            return protoOrderDetailsRes.OrderSnapshot.TradeData.SymbolId;
        }
    }
}
