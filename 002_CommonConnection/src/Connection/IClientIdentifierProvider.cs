/*
 * Supplies the client identifier string.
 */
namespace Common.Connection.Connection
{
    public interface IClientIdentifierProvider
    {
        string ClientIdentifier { get; }
    }
}
