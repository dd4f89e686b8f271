/*
 * Serializes proto messages into buffers and deserializes raw bytes or wrapped messages back into
 * proto objects; it can also wrap an object with a command id and payload type.
 */
using System;
using Common.Connection.Connection.Services;
using Core.Connection.Protobuf.Common;

namespace Common.Connection.Serialization
{
    public interface IProtoMessageSerializer
    {
        void InitializeMappings();
        IBuffer SerializeProtoMessageNew(ProtoMessage protoMessage);
        object DeserializeProtoObjectNew(byte[] message);
        ProtoMessage WrapInProtoMessage(object protoObject, string cmdId, uint payloadType);
        object DeserializeProtoObject(ProtoMessage message, Type messageType);
    }
}
