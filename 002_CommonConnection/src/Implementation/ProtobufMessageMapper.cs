using System;
using Core.Connection.Protobuf.Common;
using Core.Container.Attributes;

namespace Common.Connection.Implementation
{
    /// <summary>
    /// A message names its payload type code itself (IHasPayloadType); a code is turned back into
    /// a type through the mapping of the types provider.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(IProtoMessageMapper))]
    public class ProtobufMessageMapper : IProtoMessageMapper
    {
        private readonly ProtobufTypesMapping _mapping;

        public ProtobufMessageMapper(IProtoMessageTypesProvider protoMessageTypesProvider)
        {
            _mapping = protoMessageTypesProvider.GetMapping();
        }

        /// <summary>
        /// Null for a code the mapping does not know.
        /// </summary>
        public Type GetTypeByPayloadType(uint payloadType)
        {
            return _mapping.TryGetType(payloadType);
        }

        public uint GetPayloadTypeForMessage(object message)
        {
            if (message is IHasPayloadType hasPayloadType)
            {
                return hasPayloadType.PayloadType;
            }
            throw new ArgumentException($"{message?.GetType()} has no payload type", nameof(message));
        }

        public bool HasPayloadType(object message)
        {
            return message is IHasPayloadType;
        }

        public bool Contains(uint payloadType)
        {
            return _mapping.TryGetType(payloadType) != null;
        }
    }
}
