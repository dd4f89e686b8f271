/*
 * Inbound pipeline message that carries any exception raised as a pipeline failure.
 */
using System;

namespace Common.Connection.Connection.Channel.Messages;

public class PipelineFailureMessage : IInboundPipelineMessage
{
    public PipelineFailureMessage(Exception exception)
    {
        Exception = exception;
    }

    public Exception Exception { get; }
}
