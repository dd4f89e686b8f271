/*
 * Inbound pipeline message that carries an IO exception reported as non-fatal.
 */
using System.IO;

namespace Common.Connection.Connection.Channel.Messages;

public class NonFatalReadExceptionMessage : IInboundPipelineMessage
{
    public NonFatalReadExceptionMessage(IOException exception)
    {
        Exception = exception;
    }

    public IOException Exception { get; }
}
