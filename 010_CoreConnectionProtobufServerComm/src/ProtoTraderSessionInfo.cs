/*
 * Protobuf contract describing a trader session: required unsigned session and trader ids and a
 * proxy id, plus optional geo data and application type. Id converts the unsigned session id to
 * long with an overflow check.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using Core.Framework.Extension.Connection;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoTraderSessionInfo : IExtensible, ILoggableProtoObject, IId
    {
        [ProtoMember(1, IsRequired = true, Name = @"sessionId")]
        public ulong SessionId { get; set; }

        [ProtoMember(2, IsRequired = true, Name = @"traderId")]
        public ulong TraderId { get; set; }

        [ProtoMember(3, IsRequired = true, Name = @"proxyId")]
        public string ProxyId { get; set; }

        /// <summary>
        /// Optional message; it stays null when absent.
        /// </summary>
        [ProtoMember(4, Name = @"geoInfo")]
        public ProtoGeoInfo GeoInfo { get; set; }

        private string __pbn__ApplicationType;
        [ProtoMember(5, Name = @"applicationType")]
        [DefaultValue("")]
        public string ApplicationType
        {
            // An unset application type reads as "". ShouldSerializeApplicationType tells it apart
            // from an explicit "".
            get => __pbn__ApplicationType ?? "";
            set => __pbn__ApplicationType = value;
        }
        public bool ShouldSerializeApplicationType() => __pbn__ApplicationType != null;
        public void ResetApplicationType() => __pbn__ApplicationType = null;

        /// <summary>
        /// The checked cast throws OverflowException for SessionId values above long.MaxValue. For
        /// example, 9223372036854775808 throws, while 9223372036854775807 converts unchanged.
        /// </summary>
        public long Id => checked((long) SessionId);

        /// <summary>
        /// ApplicationType is logged through its getter without a presence flag, so unset and empty
        /// values appear the same, as "".
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger) => protoLogger
            .Property(SessionId, nameof(SessionId))
            .Property(TraderId, nameof(TraderId))
            .Property(ProxyId, nameof(ProxyId))
            .Property(ApplicationType, nameof(ApplicationType))
            .Property(GeoInfo, nameof(GeoInfo));

        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }
}
