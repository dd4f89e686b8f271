/*
 * Creates a wrapped web proxy.
 */
namespace Common.Connection.Connection
{
    public interface IHttpProxyProvider
    {
        IWebProxyWrapper Create();
    }
}
