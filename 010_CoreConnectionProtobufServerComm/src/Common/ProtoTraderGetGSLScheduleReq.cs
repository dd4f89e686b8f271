using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// Asks for one guaranteed stop loss schedule by id; the server answers with
    /// ProtoTraderGetGSLScheduleRes. Field numbers are chosen here, as no other place gives them.
    /// </summary>
    [ProtoContract]
    public class ProtoTraderGetGSLScheduleReq : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        private ProtoCSPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_TRADER_GET_GSL_SCHEDULE_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_TRADER_GET_GSL_SCHEDULE_REQ;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        [ProtoMember(2, IsRequired = true, Name = @"scheduleId")]
        public ulong ScheduleId { get; set; }

        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }
}
