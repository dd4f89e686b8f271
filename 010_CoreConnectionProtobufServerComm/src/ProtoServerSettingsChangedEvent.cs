/*
 * Carries a list of server settings under a payload tag as a protobuf-net message. It has no
 * single changed object, no Operation and no Log member, so it implements only IExtensible and
 * IHasPayloadType.
 */
using System.Collections.Generic;
using Core.Connection.Protobuf.Common;


namespace Core.Connection.Protobuf.Server.Common
{
    using global::System;
    using global::System.IO;
    using global::System.Text;
    using global::ProtoBuf;
    
    [global::ProtoBuf.ProtoContract()]
    public class ProtoServerSettingsChangedEvent : global::ProtoBuf.IExtensible, Core.Connection.Protobuf.Common.IHasPayloadType
    {

        /// <summary>
        /// Preserves wire fields that this contract does not declare.
        /// </summary>
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        
        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_SERVER_SETTINGS_CHANGED_EVENT)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_SERVER_SETTINGS_CHANGED_EVENT;
            set => __pbn__PayloadType = value;
        }
        /// <summary>
        /// Field 1 is sent only when the backing value is non-null, meaning after PayloadType was
        /// assigned.
        /// </summary>
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        uint IHasPayloadType.PayloadType => (uint) PayloadType;

        /// <summary>
        /// The list is created with the object and has no setter, so it is never null. protobuf-net
        /// adds decoded entries to this instance, callers change it with Add or Clear, and an empty
        /// list writes nothing for field 2.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"serverSetting")]
        public List<ProtoServerSetting> ServerSetting { get; } = new List<ProtoServerSetting>();
    }
}
