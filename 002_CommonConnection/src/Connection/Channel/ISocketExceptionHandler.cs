/*
 * Decides whether an IO exception from the socket should be treated as fatal.
 */
using System.IO;

namespace Common.Connection.Connection.Channel;

public interface ISocketExceptionHandler
{
    bool IsFatalException(IOException exception);
}
