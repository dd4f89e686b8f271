/*
 * Outbound pipeline message that owns the IBuffer of bytes to send. Dispose releases that buffer,
 * and the finalizer only logs a missed Dispose.
 */
using System;
using Common.Connection.Connection.Services;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Common.Connection.Connection.Channel.Messages;

public class SendBytesMessage : IOutboundPipelineMessage, IDisposable
{
    public SendBytesMessage(IBuffer buffer)
    {
        Buffer = buffer;
    }

    public IBuffer Buffer { get; }

    #region IDisposable Members

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    #endregion

    ~SendBytesMessage()
    {
        _logger.Error("You should always Dispose of SendBytesMessage");
        Dispose(false);
    }

    #region Disposable of unmanaged resources.

    /// <summary>
    /// Only an explicit Dispose reaches Buffer.Dispose(). A finalizer call returns before it.
    /// </summary>
    private void Dispose(bool disposing)
    {
        if (!disposing)
        {
            return;
        }

        Buffer.Dispose();
    }

    #endregion

    private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(SendBytesMessage));
}
