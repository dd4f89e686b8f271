/*
 * Holds a funds reply: a required free margin, plus an optional unrealized management fee,
 * performance fee and money digits, read by protobuf-net from fields 2 to 5. Each optional value
 * tracks its presence in a nullable field. A reader can therefore tell an absent fee from a fee of
 * zero by calling its ShouldSerialize method.
 */
using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMAvailableFundsRes : IExtensible, IHasPayloadType, IProtoMoneyDigits
    {
        private IExtension __pbn__extensionData;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        private ProtoJMPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoJMPayloadType.JM_AVAILABLE_FUNDS_RES)]
        public ProtoJMPayloadType PayloadType
        {
            get => this.__pbn__PayloadType ?? ProtoJMPayloadType.JM_AVAILABLE_FUNDS_RES;
            set => this.__pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => this.__pbn__PayloadType != null;
        public void ResetPayloadType() => this.__pbn__PayloadType = null;

        /// <summary>
        /// IsRequired means this is always written, so a margin of 0 goes on the wire rather than
        /// being skipped.
        /// </summary>
        [ProtoMember(2, Name = "freeMargin", IsRequired = true)]
        public long FreeMargin { get; set; }

        /// <summary>
        /// Unset and zero both read as 0 through the property, and only
        /// ShouldSerializeUnrealizedManagementFee separates them. For example, after
        /// ResetUnrealizedManagementFee it returns false and field 3 is not written.
        /// </summary>
        private long? __pbn__UnrealizedManagementFee;
        [ProtoMember(3, Name = "unrealizedManagementFee")]
        public long UnrealizedManagementFee { get => this.__pbn__UnrealizedManagementFee ?? default; set => this.__pbn__UnrealizedManagementFee = value; }
        public bool ShouldSerializeUnrealizedManagementFee() => this.__pbn__UnrealizedManagementFee != null;
        public void ResetUnrealizedManagementFee() => this.__pbn__UnrealizedManagementFee = null;

        private long? __pbn__UnrealizedPerformanceFee;
        [ProtoMember(4, Name = "unrealizedPerformanceFee")]
        public long UnrealizedPerformanceFee { get => this.__pbn__UnrealizedPerformanceFee ?? default; set => this.__pbn__UnrealizedPerformanceFee = value; }
        public bool ShouldSerializeUnrealizedPerformanceFee() => this.__pbn__UnrealizedPerformanceFee != null;
        public void ResetUnrealizedPerformanceFee() => this.__pbn__UnrealizedPerformanceFee = null;

        /// <summary>
        /// Follows the same presence pattern as the fees. It reads 0 when field 5 was not received,
        /// and assigning 0 still marks it present.
        /// </summary>
        private uint? __pbn__MoneyDigits;
        [ProtoMember(5, Name = "moneyDigits")]
        public uint MoneyDigits { get => this.__pbn__MoneyDigits ?? default; set => this.__pbn__MoneyDigits = value; }
        public bool ShouldSerializeMoneyDigits() => this.__pbn__MoneyDigits != null;
        public void ResetMoneyDigits() => this.__pbn__MoneyDigits = null;

        uint IHasPayloadType.PayloadType => checked((uint)this.PayloadType);
    }
}
