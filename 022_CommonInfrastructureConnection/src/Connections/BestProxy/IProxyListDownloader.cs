/*
 * Asynchronously fetches a proxy configuration together with its fix information.
 */
using System.Threading.Tasks;
using Common.Domain.Connection;

namespace Common.Infrastructure.Connection.Connections.BestProxy
{
    public interface IProxyListDownloader
    {
        Task<ProxyConfigurationWithFixInfo> GetProxyListAsync();
    }
}
