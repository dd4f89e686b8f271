using System;
using System.IO;
using Common.Connection.Connection.Services;
using Core.Connection.Protobuf.Common;
using Core.Container.Attributes;
using ProtoBuf;

namespace Common.Connection.Serialization
{
    /// <summary>
    /// Frames on the wire are | payload length (base 128 varint) | ProtoMessage |; the envelope
    /// carries the payload type code, the serialized payload and the client message id.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IProtoMessageSerializer))]
    public class ProtoMessageSerializer : IProtoMessageSerializer
    {
        private readonly IBufferPoolService _bufferPoolService;
        private readonly IProtoMessageMapper _protoMessageMapper;

        public ProtoMessageSerializer(IProtoMessageMapper protoMessageMapper, IBufferPoolService bufferPoolService)
        {
            _protoMessageMapper = protoMessageMapper;
            _bufferPoolService = bufferPoolService;
        }

        /// <summary>
        /// Builds the envelope serializer ahead of the first frame.
        /// </summary>
        public void InitializeMappings()
        {
            Serializer.PrepareSerializer<ProtoMessage>();
        }

        /// <summary>
        /// The frame goes into a pooled buffer, whose owner disposes it once it is sent.
        /// </summary>
        public IBuffer SerializeProtoMessageNew(ProtoMessage protoMessage)
        {
            using (var stream = new MemoryStream())
            {
                ThreadSafeProtoSerializer.SerializeWithLengthPrefix(stream, protoMessage, PrefixStyle.Base128);
                var length = (int)stream.Length;
                var buffer = _bufferPoolService.Rent(length);
                Array.Copy(stream.GetBuffer(), buffer.Bytes, length);
                return buffer;
            }
        }

        /// <summary>
        /// Reads one whole frame, length prefix included, into its envelope.
        /// </summary>
        public object DeserializeProtoObjectNew(byte[] message)
        {
            using (var stream = new MemoryStream(message))
            {
                return ThreadSafeProtoSerializer.DeserializeWithLengthPrefix<ProtoMessage>(stream, PrefixStyle.Base128);
            }
        }

        public ProtoMessage WrapInProtoMessage(object protoObject, string cmdId, uint payloadType)
        {
            byte[] payload;
            using (var stream = new MemoryStream())
            {
                Serializer.NonGeneric.Serialize(stream, protoObject);
                payload = stream.ToArray();
            }
            var protoMessage = new ProtoMessage { PayloadType = payloadType, Payload = payload };
            if (cmdId != null)
            {
                protoMessage.ClientMsgId = cmdId;
            }
            return protoMessage;
        }

        public object DeserializeProtoObject(ProtoMessage message, Type messageType)
        {
            using (var stream = new MemoryStream(message.Payload ?? Array.Empty<byte>()))
            {
                return ThreadSafeProtoSerializer.Deserialize(messageType, stream);
            }
        }
    }
}
