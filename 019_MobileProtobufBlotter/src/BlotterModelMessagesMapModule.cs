using System;
using Core.Connection.Protobuf.Common;

namespace Mobile.Protobuf.Blotter
{
    /// <summary>
    /// The feed's model messages (items, filters, payloads) travel inside other messages and carry
    /// no payload type code of their own, so no code maps to them.
    /// </summary>
    public class BlotterModelMessagesMapModule : IProtobufTypesMapModule
    {
        public Type TryGetProtoTypeFor(uint payloadType)
        {
            return null;
        }
    }
}
