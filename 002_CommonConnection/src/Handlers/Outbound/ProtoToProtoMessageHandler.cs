/*
 * Wraps outbound request objects into ProtoMessage envelopes and sends them on as
 * SendProtoMessagePipelineMessage. The mapper decides whether a request type is known and which
 * payload type it gets. The serializer builds the envelope from the object, the command id and
 * that payload type. Messages other than SendRequestMessage pass through untouched.
 */
using Common.Connection.Connection.Channel;
using Common.Connection.Connection.Channel.Messages;
using Common.Connection.Connection.Pipelines;
using Common.Connection.Serialization;
using Core.Connection.Protobuf.Common;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Common.Connection.Handlers.Outbound
{
    /// <summary>
    /// A new instance is created per dependency. The handler holds no mutable state of its own.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(IProtoToProtoMessageHandler))]
    public class ProtoToProtoMessageHandler : IProtoToProtoMessageHandler
    {
        private readonly ILogger _logger;
        private readonly IProtoMessageMapper _protoMessageMapper;
        private readonly IProtoMessageSerializer _protoMessageSerializer;

        public ProtoToProtoMessageHandler(IProtoMessageMapper protoMessageMapper,
                                          IProtoMessageSerializer protoMessageSerializer,
                                          ILogger logger)
        {
            _logger = logger;
            _protoMessageMapper = protoMessageMapper;
            _protoMessageSerializer = protoMessageSerializer;
        }

        public void HandleOutboundStream(IOutboundHandlerContext context, IOutboundPipelineMessage message)
        {
            var sendMessage = message as SendRequestMessage;
            if (sendMessage != null)
            {
                var protoMessage = sendMessage.ProtoRequest;

                // A request whose type the mapper does not know is logged as a warning and
                // dropped: nothing is sent outbound for it.
                if (_protoMessageMapper.HasPayloadType(protoMessage))
                {
                    var protoMessageSentMessage = new SendProtoMessagePipelineMessage(MakeProtoMessage(protoMessage,
                                                                                                       sendMessage.CmdId));
                    context.SendOutboundStream(protoMessageSentMessage);
                }
                else
                {
                    LogUnrecognizedMessage(protoMessage);
                }
            }
            else
            {
                // Non-request messages, such as byte or disconnect messages, continue unchanged.
                context.SendOutboundStream(message);
            }
        }

        private void LogUnrecognizedMessage(object message)
        {
            _logger.Warn("Message of type {0} is not recognized.", message.GetType());
        }

        /// <summary>
        /// Payload type lookup and wrapping both go through injected services. The envelope carries
        /// the request's CmdId, which the receiver can use for matching.
        /// </summary>
        private ProtoMessage MakeProtoMessage(object protoObject, string cmdId)
        {
            var payloadType = _protoMessageMapper.GetPayloadTypeForMessage(protoObject);
            var protoMessage = _protoMessageSerializer.WrapInProtoMessage(protoObject, cmdId, payloadType);
            return protoMessage;
        }
    }
}
