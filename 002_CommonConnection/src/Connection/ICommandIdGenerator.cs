/*
 * Produces the next command id string.
 */
namespace Common.Connection.Connection
{
    public interface ICommandIdGenerator
    {
        string GetNext();
    }
}
