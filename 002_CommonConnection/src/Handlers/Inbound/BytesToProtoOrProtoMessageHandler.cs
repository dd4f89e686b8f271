/*
 * Turns raw inbound bytes into decoded proto objects. Received bytes are appended to a
 * per-instance connection buffer, complete frames are cut out, and each frame is deserialized and
 * sent inbound before the original bytes message itself is passed on. A ProtoMessage result
 * travels as a ReceivedProtoMessagePipelineMessage; any other object travels as a
 * ReceivedResponseOrEventPipelineMessage. A DisconnectedMessage clears the buffer so that a
 * partial frame is not joined to bytes from a later connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Connection.Connection.Channel.Messages;
using Common.Connection.Connection.Network;
using Common.Connection.Connection.Pipelines;
using Common.Connection.Serialization;
using Core.Connection.Protobuf.Common;
using Core.Framework.Extension.Application.Instrumentation.Log;
using IInboundPipelineMessage = Common.Connection.Connection.Channel.IInboundPipelineMessage;

namespace Common.Connection.Handlers.Inbound
{
    /// <summary>
    /// Takes byte[] and transforms it to ProtoMessage (new wrapped proto of CServer-CA) or
    /// to proto (unwrapped resent)
    /// </summary>
    internal class BytesToProtoOrProtoMessageHandler : IBytesToProtoOrProtoMessageHandler
    {
        public BytesToProtoOrProtoMessageHandler(IConnectionBufferFactory connectionBufferFactory, IProtoMessageSerializer protoMessageSerializer,
                                                 ILogger logger)
        {
            _logger = logger;
            _protoMessageSerializer = protoMessageSerializer;
            // The buffer keeps an incomplete trailing frame between calls until the rest of its
            // bytes arrives.
            _connectionBuffer = connectionBufferFactory.CreateConnectionBufferForNewFrameProtocol();
        }

        public void HandleInboundStream(IInboundHandlerContext context, IInboundPipelineMessage message)
        {
            var receivedBytesMessage = message as ReceivedBytesMessage;
            if (receivedBytesMessage != null)
            {
                HandleReceivedBytesMessage(context, receivedBytesMessage);
                // The decoded messages go first, and the original bytes message is still forwarded
                // afterwards, so later handlers see both.
                context.SendInboundStream(message);
                return;
            }

            if (message is DisconnectedMessage)
            {
                HandleDisconnectedMessage();
            }
            context.SendInboundStream(message);
        }

        private void HandleDisconnectedMessage()
        {
            _connectionBuffer.Reset();
        }

        private void HandleReceivedBytesMessage(IPipelineHandlerContext context, ReceivedBytesMessage receivedBytesMessage)
        {
            _connectionBuffer.Append(receivedBytesMessage.Buffer);
            var rawMessages = _connectionBuffer.ExtractMessages();
            // The query is lazy: each frame is deserialized inside the foreach below and sent
            // before the next one is decoded.
            var inboundPipelineMessages = from m in DeserializeProtoMessages(rawMessages, _protoMessageSerializer.DeserializeProtoObjectNew)
                                          select CreatePipelineMessage(m);
            foreach (var pipelineMessage in inboundPipelineMessages)
            {
                context.SendInboundStream(pipelineMessage);
            }
        }

        /// <summary>
        /// A frame whose deserializer throws is logged as a warning and skipped, and a null result
        /// is skipped too. One bad frame does not stop the frames after it.
        /// </summary>
        private IEnumerable<T> DeserializeProtoMessages<T>(IEnumerable<byte[]> messages,
                                                           Func<byte[], T> deserializer) where T : class
        {
            foreach (var m in messages)
            {
                T protoObject = null;
                try
                {
                    protoObject = deserializer(m);
                }
                catch (Exception ex)
                {
                    _logger.Warn(ex);
                }
                if (protoObject != null)
                {
                    yield return protoObject;
                }
            }
        }

        /// <summary>
        /// Any result that is not a ProtoMessage is passed on with null as the second argument.
        /// </summary>
        private static IInboundPipelineMessage CreatePipelineMessage(object protoObject)
        {
            var msg = protoObject as ProtoMessage;
            if (msg != null)
            {
                return new ReceivedProtoMessagePipelineMessage(msg);
            }
            return new ReceivedResponseOrEventPipelineMessage(protoObject, null);
        }

        private readonly ILogger _logger;
        private readonly IConnectionBuffer _connectionBuffer;
        private readonly IProtoMessageSerializer _protoMessageSerializer;
    }
}
