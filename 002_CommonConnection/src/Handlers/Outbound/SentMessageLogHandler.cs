/*
 * Logs outbound requests whose type the mapper knows, then forwards every outbound message
 * unchanged. Request types listed in ProtoLogLevelHelper.TraceLoggedProtoTypes are logged at Trace
 * level, and all other known types at Info. The text is produced by the proto object logger.
 */
using System.Linq;
using Common.Connection.Connection.Channel;
using Common.Connection.Connection.Channel.Messages;
using Common.Connection.Connection.Pipelines;
using Common.Connection.Log;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Common.Connection.Handlers.Outbound
{
    /// <summary>
    /// Exported as ISentMessageLogHandler and also as a plain IOutboundHandler, with a new instance
    /// per dependency.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(ISentMessageLogHandler), typeof(IOutboundHandler))]
    public class SentMessageLogHandler : ISentMessageLogHandler
    {
        public SentMessageLogHandler(IProtoMessageMapper protoMessageMapper,
                                     LoggerFactory loggerFactory,
                                     IProtoObjectLogger protoObjectLogger)
        {
            _logger = loggerFactory.GetLogger<SentMessageLogHandler>();
            _protoMessageMapper = protoMessageMapper;
            _protoObjectLogger = protoObjectLogger;
        }

        public void HandleOutboundStream(IOutboundHandlerContext context, IOutboundPipelineMessage message)
        {
            var sendMessage = message as SendRequestMessage;
            if (sendMessage != null)
            {
                var protoMessage = sendMessage.ProtoRequest;
                // Unknown request types are not logged here. They are still forwarded on the next
                // line, even though the wrapping handler drops them.
                if (_protoMessageMapper.HasPayloadType(protoMessage))
                {
                    LogProtoMessage(protoMessage, sendMessage.CmdId);
                }
            }
            // Forwarding does not depend on logging, so this handler never removes messages from
            // the pipeline.
            context.SendOutboundStream(message);
        }

        private void LogProtoMessage(object protoObject, string cmdId)
        {
            // The check is by exact runtime type, so a subclass of a listed type is logged at
            // Info.
            if (ProtoLogLevelHelper.TraceLoggedProtoTypes.Contains(protoObject.GetType()))
            {
                _logger.Trace("Sent#{0}: {1}", cmdId, _protoObjectLogger.GetLogMessageFor(protoObject));
            }
            else
            {
                _logger.Info("Sent#{0}: {1}", cmdId, _protoObjectLogger.GetLogMessageFor(protoObject));
            }
        }

        private readonly ILogger _logger;
        private readonly IProtoMessageMapper _protoMessageMapper;
        private readonly IProtoObjectLogger _protoObjectLogger;
    }
}
