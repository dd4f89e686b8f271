/*
 * Carries the guaranteed stop loss schedule in reply to a request, tagged with its payload type.
 * Field 1 is the tag and field 2 is the schedule, which is marked required.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// The guaranteed stop loss schedule asked for by ProtoTraderGetGSLScheduleReq. Field numbers
    /// are chosen here, as no other place gives them.
    /// </summary>
    [ProtoContract]
    public class ProtoTraderGetGSLScheduleRes : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        private ProtoCSPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_TRADER_GET_GSL_SCHEDULE_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_TRADER_GET_GSL_SCHEDULE_RES;
            set => __pbn__PayloadType = value;
        }
        /// <summary>
        /// protobuf-net calls this to decide whether to write field 1. It writes the field whenever
        /// the property was assigned, even to the default value, and omits it after
        /// ResetPayloadType.
        /// </summary>
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        [ProtoMember(2, IsRequired = true, Name = @"schedule")]
        public ProtoGSLSchedule Schedule { get; set; }

        /// <summary>
        /// Exposes the tag as a uint. The checked cast throws OverflowException if the enum value
        /// cannot be held in a uint.
        /// </summary>
        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }
}
