/*
 * Returns what the server holds for one position: the position itself plus its orders, deals, swap
 * calculation records and stop-loss/take-profit change records. The message is tagged with the
 * PROTO_POSITION_DETAILS_RES payload type. The position member is optional and may be null. Each
 * list starts empty, and protobuf-net fills it as repeated elements arrive.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// The orders, deals, swap and protection history of one position.
    /// </summary>
    [ProtoContract]
    public class ProtoPositionDetailsRes : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        private ProtoCSPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_POSITION_DETAILS_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_POSITION_DETAILS_RES;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        [ProtoMember(2, Name = @"position")]
        public ProtoPosition Position { get; set; }

        /// <summary>
        /// These lists are get-only and created with the object, so they are never null and callers
        /// add to them rather than assign them. An empty list writes no elements for its tag.
        /// </summary>
        [ProtoMember(3, Name = @"order")]
        public List<ProtoOrder> Order { get; } = new List<ProtoOrder>();

        [ProtoMember(4, Name = @"deal")]
        public List<ProtoDeal> Deal { get; } = new List<ProtoDeal>();

        [ProtoMember(5, Name = @"swapCalculationRecord")]
        public List<ProtoSwapCalculationRecord> SwapCalculationRecord { get; } = new List<ProtoSwapCalculationRecord>();

        [ProtoMember(6, Name = @"stopLossTakeProfitChangeRecord")]
        public List<ProtoStopLossTakeProfitChangeRecord> StopLossTakeProfitChangeRecord { get; } = new List<ProtoStopLossTakeProfitChangeRecord>();

        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }
}
