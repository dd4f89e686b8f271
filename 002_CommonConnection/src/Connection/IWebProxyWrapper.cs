/*
 * Exposes a web proxy as a plain object.
 */
namespace Common.Connection.Connection
{
    public interface IWebProxyWrapper
    {
        object WebProxy { get; }
    }
}
