/*
 * Returns execution profiles as a protobuf-net message. Repeated field 2 holds the profiles, and
 * PayloadType tags the message, defaulting to the list-response kind when unset.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoExecutionProfileListRes : IExtensible, IHasPayloadType
    {
        //
        // Properties
        //
        [ProtoMember(1, IsRequired = false, Name = "payloadType", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(ProtoCSPayloadType.PROTO_EXECUTION_PROFILE_LIST_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get { return this.__pbn__PayloadType ?? ProtoCSPayloadType.PROTO_EXECUTION_PROFILE_LIST_RES; }
            set { this.__pbn__PayloadType = new ProtoCSPayloadType?(value); }
        }

        /// <summary>
        /// The list is initialized empty and has no setter, so it is never null. Deserialization
        /// appends each decoded profile, and an empty list produces no field-2 entries.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = "executionProfile", DataFormat = DataFormat.Default)]
        public List<ProtoExecutionProfile> ExecutionProfile { get; } = new List<ProtoExecutionProfile>();

        //
        // Methods
        //
        uint IHasPayloadType.PayloadType
        {
            get { return checked((uint) PayloadType); }
        }

        public bool ShouldSerializePayloadType()
        {
            // The method returns true only after PayloadType has been stored. An untouched message
            // therefore omits field 1 even though the getter reports a value.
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
