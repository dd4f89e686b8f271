/*
 * Carries a list of commission profiles as a protobuf-net message. PayloadType tags the message
 * kind and falls back to the list-response value when nothing was set. Repeated field 2 holds the
 * profiles.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoCommissionProfileListRes : IExtensible, IHasPayloadType
    {
        //
        // Properties
        //
        [ProtoMember(1, IsRequired = false, Name = "payloadType", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(ProtoCSPayloadType.PROTO_COMMISSION_PROFILE_LIST_RES)]
        public ProtoCSPayloadType PayloadType
        {
            // Reads the nullable backing field. If the value was neither assigned nor read from
            // the wire, the getter still reports PROTO_COMMISSION_PROFILE_LIST_RES.
            get { return this.__pbn__PayloadType ?? ProtoCSPayloadType.PROTO_COMMISSION_PROFILE_LIST_RES; }
            set { this.__pbn__PayloadType = new ProtoCSPayloadType?(value); }
        }

        /// <summary>
        /// The list is get-only and created empty, so callers never see null and the deserializer
        /// appends decoded profiles to it. An empty list writes no field-2 entries at all.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = "commissionProfile", DataFormat = DataFormat.Default)]
        public List<ProtoCommissionProfile> CommissionProfile { get; } = new List<ProtoCommissionProfile>();

        //
        // Methods
        //
        uint IHasPayloadType.PayloadType
        {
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
