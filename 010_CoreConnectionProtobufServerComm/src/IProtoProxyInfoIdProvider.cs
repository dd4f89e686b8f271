namespace Core.Connection.Protobuf.Server.Common
{
    public interface IProtoProxyInfoIdProvider
    {

        /// <summary>
        /// Gets the proxy info id for the given proxy identifier. If proxy id isn't found in the system then a new proxy info id is generated for the proxy identifier and returned. The generated proxy info id is saved in system for future retrieval.
        /// </summary>
        /// <param name="proxyId">The proxy identifier.</param>
        /// <returns>The proxy info id for the given proxy identifier</returns>
        long GetIdOrGenerateNew(string proxyId);


        /// <summary>
        /// Tries to get the proxy info id for the given proxy identifier. If proxy id isn't found in the system then it returns null
        /// </summary>
        /// <param name="proxyId">The proxy identifier.</param>
        /// <returns>The proxy info id if the proxy id is found; otherwise null</returns>
        long? TryGetId(string proxyId);
    }
}
