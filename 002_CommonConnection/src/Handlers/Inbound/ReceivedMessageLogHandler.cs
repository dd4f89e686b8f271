/*
 * Every inbound message passes through here once. A received message that carries a response or
 * event is formatted by the injected IProtoObjectLogger and logged under its CmdId. Then every
 * message, logged or not, goes on to the next handler through the context.
 */
using System.Linq;
using Common.Connection.Connection.Channel;
using Common.Connection.Connection.Channel.Messages;
using Common.Connection.Connection.Pipelines;
using Common.Connection.Log;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Common.Connection.Handlers.Inbound
{
    /// <summary>
    /// Logs each received response or event, frequent types at Trace and the rest at Info, and
    /// always passes the message on.
    /// </summary>
    public class ReceivedMessageLogHandler : IInboundHandler
    {
        private readonly ILogger _logger;
        private readonly IProtoObjectLogger _protoObjectLogger;

        public ReceivedMessageLogHandler(LoggerFactory loggerFactory, IProtoObjectLogger protoObjectLogger)
        {
            _logger = loggerFactory.GetLogger<ReceivedMessageLogHandler>();
            _protoObjectLogger = protoObjectLogger;
        }

        public void HandleInboundStream(IInboundHandlerContext context, IInboundPipelineMessage message)
        {
            // Other pipeline messages, and received messages whose ResponseOrEvent is null, are
            // not logged but still reach the forward at the end.
            if (message is ReceivedResponseOrEventPipelineMessage received && received.ResponseOrEvent != null)
            {
                var responseOrEvent = received.ResponseOrEvent;
                // The match is on the exact runtime type, so a subclass of a listed type is logged
                // at Info.
                if (ProtoLogLevelHelper.TraceLoggedProtoTypes.Contains(responseOrEvent.GetType()))
                {
                    _logger.Trace("Received#{0}: {1}", received.CmdId, _protoObjectLogger.GetLogMessageFor(responseOrEvent));
                }
                else
                {
                    _logger.Info("Received#{0}: {1}", received.CmdId, _protoObjectLogger.GetLogMessageFor(responseOrEvent));
                }
            }
            // This runs for every message, outside the if, so logging never stops the pipeline;
            // without it inbound traffic would end at this handler.
            context.SendInboundStream(message);
        }
    }
}
