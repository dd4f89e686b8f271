/*
 * Supplies the name string used for a CId connection.
 */
namespace Common.Infrastructure.Connection.Connections.CId
{
    public interface ICIdConnectionNameProvider
    {
        string GetName();
    }
}
