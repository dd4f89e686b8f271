/*
 * Serializes outbound SendProtoMessagePipelineMessage instances into byte messages and forwards
 * every other outbound message unchanged.
 */
using Common.Connection.Connection.Channel;
using Common.Connection.Connection.Channel.Messages;
using Common.Connection.Connection.Pipelines;
using Common.Connection.Serialization;

namespace Common.Connection.Handlers.Outbound
{
    /// <summary>
    /// Takes a proto message as outbound, serializes it to a byte[]
    /// </summary>
    public class ProtoMessageToBytesHandler : IProtoMessageToBytesHandler
    {
        public ProtoMessageToBytesHandler(IProtoMessageSerializer protoMessageSerializer)
        {
            _protoMessageSerializer = protoMessageSerializer;
        }

        /// <summary>
        /// A matched proto message is replaced by its serialized bytes, not forwarded alongside
        /// them. Only the SendBytesMessage continues down the pipeline.
        /// </summary>
        public void HandleOutboundStream(IOutboundHandlerContext context, IOutboundPipelineMessage message)
        {
            var proto = message as SendProtoMessagePipelineMessage;
            if (proto != null)
            {
                HandleProtoMessagePipelineMessage(context, proto);
                return;
            }
            context.SendOutboundStream(message);
        }

        /// <summary>
        /// The byte array from SerializeProtoMessageNew is wrapped directly in a SendBytesMessage.
        /// </summary>
        private void HandleProtoMessagePipelineMessage(IPipelineHandlerContext context, SendProtoMessagePipelineMessage message)
        {
            var bytesMessage = new SendBytesMessage(_protoMessageSerializer.SerializeProtoMessageNew(message.ProtoMessage));
            context.SendOutboundStream(bytesMessage);
        }

        private readonly IProtoMessageSerializer _protoMessageSerializer;
    }
}
