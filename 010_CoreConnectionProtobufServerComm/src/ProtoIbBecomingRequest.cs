/*
 * Protobuf contract for a request keyed by a trader id, with a required request timestamp. Id maps
 * straight onto TraderId in both directions, so code that sets Id through IId or
 * IEditableProtoObject changes the trader the request refers to.
 */
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.Server.Interfaces;
using Core.Framework.Extension.Connection;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoIbBecomingRequest : IExtensible, ILoggableProtoObject, IEditableProtoObject, IId
    {
        [ProtoMember(1, IsRequired = true, Name = @"traderId")]
        public long TraderId { get; set; }

        [ProtoMember(2, IsRequired = true, Name = @"requestTimestamp")]
        public long RequestTimestamp { get; set; }

        public long Id
        {
            get => TraderId;
            set => TraderId = value;
        }

        /// <summary>
        /// Only the trader id is logged; RequestTimestamp is not.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger) => protoLogger
            .Property(TraderId, nameof(TraderId));

        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }
}
