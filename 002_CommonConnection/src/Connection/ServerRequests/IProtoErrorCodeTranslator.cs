/*
 * Maps a string error code to an operation result.
 */
using Common.Domain.Connection;

namespace Common.Connection.Connection.ServerRequests
{
    public interface IProtoErrorCodeTranslator
    {
        OperationResult Translate(string errorCode);
    }
}
