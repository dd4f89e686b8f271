/*
 * Declares protobuf-net message contracts for requesting the proxy list, returning it, and
 * announcing that a proxy has disconnected. Each class keeps its payload type in a nullable
 * backing field. The getter falls back to a fixed per-class constant, and the
 * ShouldSerialize/Reset pair lets protobuf-net leave the field off the wire unless it was
 * explicitly assigned. The disconnect event also presents itself as a delete-type change event for
 * ProtoProxyInfo. Its numeric id is derived from the string proxy id, so it carries no item
 * payload.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.Server.Interfaces;

// ReSharper disable InconsistentNaming

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoBuf.ProtoContract]
    public class ProtoProxyDisconnectedEvent : global::ProtoBuf.IExtensible, IHasPayloadType, ILoggableProtoObject, IProtoObjectChangedEvent<ProtoProxyInfo>
    {
        /// <summary>
        /// Holds fields read from the wire that this contract does not declare, created lazily
        /// through GetExtensionObject so they survive a read-then-write round trip.
        /// </summary>
        private global::ProtoBuf.IExtension __pbn__extensionData;
        /// <summary>
        /// Null means "never assigned": the getter then returns the class constant and
        /// ShouldSerializePayloadType returns false, so an untouched message omits field 1.
        /// </summary>
        private ProtoCSPayloadType? __pbn__PayloadType;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType"), global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_PROXY_DISCONNECTED_EVENT)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_PROXY_DISCONNECTED_EVENT;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;

        public void ResetPayloadType() => __pbn__PayloadType = null;

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"proxyId")]
        public string ProxyId { get; set; }

        /// <summary>
        /// The checked conversion throws OverflowException instead of wrapping if the enum value
        /// does not fit in uint.
        /// </summary>
        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);

        public void Log(IProtoLogBuilder protoLogger) => protoLogger.Property(ProxyId, nameof(ProxyId));

        /// <summary>
        /// Computed on every read from ProxyId through ProtoProxyInfoIdGenerator. It has no
        /// ProtoMember attribute, so it is never serialized.
        /// </summary>
        public long Id => ProtoProxyInfoIdGenerator.GetIdOrGenerateNew(ProxyId);
        /// <summary>
        /// A delete event carries no item, only the id above.
        /// </summary>
        public ProtoProxyInfo Item => null;
        public ProtoCrudOperation Operation => ProtoCrudOperation.PROTO_DELETE;
    }

    [ProtoBuf.ProtoContract]
    public class ProtoProxyInfoListReq : global::ProtoBuf.IExtensible, IHasPayloadType
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        private ProtoCSPayloadType? __pbn__PayloadType;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType"), global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_PROXY_INFO_LIST_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_PROXY_INFO_LIST_REQ;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;

        public void ResetPayloadType() => __pbn__PayloadType = null;


        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }

    [ProtoBuf.ProtoContract]
    public class ProtoProxyInfoListRes : global::ProtoBuf.IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        private ProtoCSPayloadType? __pbn__PayloadType;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType"), global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_PROXY_INFO_LIST_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_PROXY_INFO_LIST_RES;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;

        public void ResetPayloadType() => __pbn__PayloadType = null;


        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);

        [global::ProtoBuf.ProtoMember(2, Name = @"proxyInfo")]
        public List<ProtoProxyInfo> ProxyInfo { get; } = new List<ProtoProxyInfo>();

        /// <summary>
        /// LogItems asks the logger to write out each proxy entry, not just the list itself.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger) => protoLogger.ListProperty(ProxyInfo, nameof(ProxyInfo), ListPropertyOptions.LogItems);
    }
}
