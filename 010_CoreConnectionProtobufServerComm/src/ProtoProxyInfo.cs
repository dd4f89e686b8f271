/*
 * Protobuf contract pairing a required string proxy id with optional geo data. Its numeric Id is
 * not stored but obtained from a generator keyed by the string id.
 */
using Core.Connection.Protobuf.Common;
using Core.Framework.Extension.Connection;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoProxyInfo : IExtensible, ILoggableProtoObject, IId
    {
        [ProtoMember(1, IsRequired = true, Name = @"proxyId")]
        public string ProxyId { get; set; }

        /// <summary>
        /// Optional message field; it stays null when absent, and that null is passed to the log
        /// builder as is.
        /// </summary>
        [ProtoMember(2, Name = @"geoInfo")]
        public ProtoGeoInfo GeoInfo { get; set; }

        /// <summary>
        /// Evaluated on every read by handing ProxyId to ProtoProxyInfoIdGenerator. The numeric id
        /// therefore depends on that generator's state, not on anything serialized here.
        /// </summary>
        public long Id => ProtoProxyInfoIdGenerator.GetIdOrGenerateNew(ProxyId);

        public void Log(IProtoLogBuilder protoLogger) => protoLogger
            .Property(ProxyId, nameof(ProxyId))
            .Property(GeoInfo, nameof(GeoInfo));

        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }
}
