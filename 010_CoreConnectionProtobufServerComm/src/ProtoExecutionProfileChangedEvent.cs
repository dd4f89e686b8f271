/*
 * Announces that an execution profile changed, carrying the full profile in field 3 and the kind
 * of change in field 2. It is serialized by protobuf-net, and PayloadType marks it as the
 * changed-event message.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoExecutionProfileChangedEvent : IExtensible, IHasPayloadType
    {
        //
        // Properties
        //
        [ProtoMember(1, IsRequired = false, Name = "payloadType", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(ProtoCSPayloadType.PROTO_EXECUTION_PROFILE_CHANGED_EVENT)]
        public ProtoCSPayloadType PayloadType
        {
            // An unset payload type reads as PROTO_EXECUTION_PROFILE_CHANGED_EVENT. A value
            // assigned through the setter overrides this.
            get { return this.__pbn__PayloadType ?? ProtoCSPayloadType.PROTO_EXECUTION_PROFILE_CHANGED_EVENT; }
            set { this.__pbn__PayloadType = new ProtoCSPayloadType?(value); }
        }

        /// <summary>
        /// The field is required but has no initial value, so the event holds null here until a
        /// profile is assigned.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = "executionProfile", DataFormat = DataFormat.Default)]
        public ProtoExecutionProfile ExecutionProfile { get; set; }

        /// <summary>
        /// The value is PROTO_CREATE unless assigned, so an event whose operation is left untouched
        /// reports a create.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = "operation", DataFormat = DataFormat.TwosComplement)]
        public ProtoCrudOperation Operation { get; set; } = ProtoCrudOperation.PROTO_CREATE;

        //
        // Methods
        //
        uint IHasPayloadType.PayloadType
        {
            // IHasPayloadType needs an unsigned value. A negative enum value would throw
            // OverflowException under checked.
            get { return checked((uint) PayloadType); }
        }

        public bool ShouldSerializePayloadType()
        {
            return this.__pbn__PayloadType != null;
        }

        public void ResetPayloadType()
        {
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
