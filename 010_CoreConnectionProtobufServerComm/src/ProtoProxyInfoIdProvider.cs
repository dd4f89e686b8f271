/*
 * Instance wrapper that forwards to the static generator, so every provider instance shares one id
 * map and one counter.
 */
namespace Core.Connection.Protobuf.Server.Common
{
    public class ProtoProxyInfoIdProvider : IProtoProxyInfoIdProvider
    {
        public long GetIdOrGenerateNew(string proxyId)
        {
            return ProtoProxyInfoIdGenerator.GetIdOrGenerateNew(proxyId);
        }

        public long? TryGetId(string proxyId)
        {
            return ProtoProxyInfoIdGenerator.TryGetId(proxyId);
        }
    }
}
