/*
 * Reports a new used-margin figure for one position. The position id and margin are required,
 * MoneyDigits is optional, and the payload type falls back to this event's own constant when
 * unset.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// The margin a position uses has changed.
    /// </summary>
    [ProtoContract]
    public class ProtoMarginChangedEvent : IExtensible, IHasPayloadType, IProtoMoneyDigits, IProtoPositionChangedEvent
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        private ProtoCSPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_MARGIN_CHANGED_EVENT)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_MARGIN_CHANGED_EVENT;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// PositionId is typed ulong here, while other messages in this namespace use long position
        /// ids. Matching it against those ids needs a conversion.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"positionId")]
        public ulong PositionId { get; set; }

        /// <summary>
        /// Required, so it is always written, even as 0.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"usedMargin")]
        public long UsedMargin { get; set; }

        private uint? __pbn__MoneyDigits;
        [ProtoMember(4, Name = @"moneyDigits")]
        public uint MoneyDigits
        {
            // When absent this reads 0, the same as an explicit 0. ShouldSerializeMoneyDigits
            // tells the two apart.
            get => __pbn__MoneyDigits ?? default;
            set => __pbn__MoneyDigits = value;
        }
        public bool ShouldSerializeMoneyDigits() => __pbn__MoneyDigits != null;
        public void ResetMoneyDigits() => __pbn__MoneyDigits = null;

        /// <summary>
        /// The checked cast throws OverflowException for a negative enum value instead of wrapping
        /// it.
        /// </summary>
        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }
}
