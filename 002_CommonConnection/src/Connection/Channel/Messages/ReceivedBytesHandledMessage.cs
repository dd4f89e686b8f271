/*
 * Outbound message that hands a ReceivedBytesMessage back through the pipeline. Disposing it
 * disposes that wrapped message, which in turn disposes its buffer.
 */
using System;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Common.Connection.Connection.Channel.Messages;

public class ReceivedBytesHandledMessage : IOutboundPipelineMessage, IDisposable
{
    public ReceivedBytesHandledMessage(ReceivedBytesMessage handledMessage)
    {
        _handledMessage = handledMessage;
    }

    #region IDisposable Members

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    #endregion

    /// <summary>
    /// Reaching the finalizer means Dispose was never called. It only logs an error, because the
    /// false path below does not touch the wrapped message.
    /// </summary>
    ~ReceivedBytesHandledMessage()
    {
        _logger.Error("You should always Dispose of ReceivedBytesHandledMessage");
        Dispose(false);
    }

    #region Disposable of unmanaged resources.

    /// <summary>
    /// Managed members are disposed only when disposing is true, that is, on an explicit Dispose
    /// and not from the finalizer.
    /// </summary>
    private void Dispose(bool disposing)
    {
        if (!disposing)
        {
            return;
        }

        _handledMessage.Dispose();
    }

    #endregion

    private readonly ReceivedBytesMessage _handledMessage;
    private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ReceivedBytesHandledMessage));
}
