/*
 * Response message that carries one equity amount as a long, plus an optional money-digits value.
 * It implements IProtoMoneyDigits alongside IHasPayloadType, so both interfaces read from the same
 * instance.
 */
using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMGetAccountEquityRes : IExtensible, IHasPayloadType, IProtoMoneyDigits
    {
        private IExtension __pbn__extensionData;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        private ProtoJMPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoJMPayloadType.JM_GET_ACCOUNT_EQUITY_RES)]
        public ProtoJMPayloadType PayloadType
        {
            get => this.__pbn__PayloadType ?? ProtoJMPayloadType.JM_GET_ACCOUNT_EQUITY_RES;
            set => this.__pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => this.__pbn__PayloadType != null;
        public void ResetPayloadType() => this.__pbn__PayloadType = null;

        /// <summary>
        /// An integer amount; it is required and always written, even when it is 0.
        /// </summary>
        [ProtoMember(2, Name = "equity", IsRequired = true)]
        public long Equity { get; set; }

        /// <summary>
        /// Reads 0 when the sender omitted it. Use ShouldSerializeMoneyDigits to tell that case
        /// from an explicit 0.
        /// </summary>
        private uint? __pbn__MoneyDigits;
        [ProtoMember(3, Name = "moneyDigits")]
        public uint MoneyDigits { get => this.__pbn__MoneyDigits ?? default; set => this.__pbn__MoneyDigits = value; }
        /// <summary>
        /// True only after MoneyDigits was assigned or decoded from the wire.
        /// </summary>
        public bool ShouldSerializeMoneyDigits() => this.__pbn__MoneyDigits != null;
        public void ResetMoneyDigits() => this.__pbn__MoneyDigits = null;

        /// <summary>
        /// The checked cast throws on a negative enum value.
        /// </summary>
        uint IHasPayloadType.PayloadType => checked((uint)this.PayloadType);
    }
}
