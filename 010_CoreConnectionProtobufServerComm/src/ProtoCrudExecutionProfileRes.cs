/*
 * Answers an execution-profile CRUD request over protobuf-net. It carries the operation performed
 * in field 2 and the affected profile's id in field 3, both marked required. PayloadType reports
 * the response kind and defaults when unset.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoCrudExecutionProfileRes : IExtensible, IHasPayloadType
    {
        //
        // Properties
        //
        [ProtoMember(1, IsRequired = false, Name = "payloadType", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(ProtoCSPayloadType.PROTO_CRUD_EXECUTION_PROFILE_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get { return this.__pbn__PayloadType ?? ProtoCSPayloadType.PROTO_CRUD_EXECUTION_PROFILE_RES; }
            set { this.__pbn__PayloadType = new ProtoCSPayloadType?(value); }
        }

        /// <summary>
        /// TwosComplement writes the long as a plain varint rather than zigzag, so a negative id
        /// takes ten bytes on the wire.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = "executionProfileId", DataFormat = DataFormat.TwosComplement)]
        public long ExecutionProfileId { get; set; }

        [ProtoMember(2, IsRequired = true, Name = "operation", DataFormat = DataFormat.TwosComplement)]
        public ProtoCrudOperation Operation { get; set; } = ProtoCrudOperation.PROTO_CREATE;

        //
        // Methods
        //
        uint IHasPayloadType.PayloadType
        {
            // IHasPayloadType exposes the kind as a uint. The checked cast makes a negative enum
            // value throw OverflowException instead of wrapping to a large number.
            get { return checked((uint) PayloadType); }
        }

        public bool ShouldSerializePayloadType()
        {
            return this.__pbn__PayloadType != null;
        }

        public void ResetPayloadType()
        {
            // Clearing the backing field makes ShouldSerializePayloadType return false. Field 1 is
            // then omitted, and the getter falls back to the default.
            this.__pbn__PayloadType = null;
        }

        private IExtension __pbn__extensionData;
        private ProtoCSPayloadType? __pbn__PayloadType;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
        }
    }
}
