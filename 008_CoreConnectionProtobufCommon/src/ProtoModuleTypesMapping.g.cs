using System;using System.Collections.Generic;

namespace Core.Connection.Protobuf.Common
{
    public struct ProtobufTypeMapping
    {
        public ProtobufTypeMapping(uint payloadType, Type type)
        {
            PayloadType = payloadType;
            Type = type;
        }

        public uint PayloadType { get; }
        public Type Type { get; }
    }
}
