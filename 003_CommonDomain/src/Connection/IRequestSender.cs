/*
 * Sends an untyped request and returns an IServerRequest handle for following its outcome.
 */
namespace Common.Domain.Connection
{
    public interface IRequestSender
    {
        IServerRequest SendRequest(object request);
    }
}
