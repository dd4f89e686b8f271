/*
 * Price-alert record embedded as field 4 of the price-alert update event; unlike the top-level
 * messages it has no payload type. Symbol, price, condition and quote type are required and always
 * written. The id, message text, show flag and last-update timestamp are optional, each tracked by
 * a nullable backing field so that protobuf-net writes it only after assignment.
 */
using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.CId.Messages
{
    /// <summary>
    /// A price alert; Id is absent until the server has created the alert.
    /// </summary>
    [ProtoContract]
    public class ProtoCHPriceAlert : IExtensible
    {
        private IExtension __pbn__extensionData;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        private long? __pbn__Id;
        [ProtoMember(1, Name = "id")]
        public long Id { get => this.__pbn__Id ?? default; set => this.__pbn__Id = value; }
        public bool ShouldSerializeId() => this.__pbn__Id != null;
        public void ResetId() => this.__pbn__Id = null;

        [ProtoMember(2, Name = "symbolName", IsRequired = true)]
        public string SymbolName { get; set; }

        [ProtoMember(3, Name = "price", IsRequired = true)]
        public double Price { get; set; }

        /// <summary>
        /// Condition is required, but the enum has no member for 0. An alert whose Condition is
        /// never assigned serializes 0, which matches neither Greater nor Less.
        /// </summary>
        [ProtoMember(4, Name = "condition", IsRequired = true)]
        public ProtoCHPriceAlertConditionType Condition { get; set; }

        [ProtoMember(5, Name = "quoteType", IsRequired = true)]
        public ProtoQuoteType QuoteType { get; set; }

        private string __pbn__AlertMessage;
        [ProtoMember(6, Name = "alertMessage")]
        [DefaultValue("")]
        public string AlertMessage { get => this.__pbn__AlertMessage ?? ""; set => this.__pbn__AlertMessage = value; }
        public bool ShouldSerializeAlertMessage() => this.__pbn__AlertMessage != null;
        public void ResetAlertMessage() => this.__pbn__AlertMessage = null;

        private bool? __pbn__ShowAlert;
        [ProtoMember(7, Name = "showAlert")]
        public bool ShowAlert { get => this.__pbn__ShowAlert ?? default; set => this.__pbn__ShowAlert = value; }
        public bool ShouldSerializeShowAlert() => this.__pbn__ShowAlert != null;
        public void ResetShowAlert() => this.__pbn__ShowAlert = null;

        private long? __pbn__UtcLastUpdateTimestamp;
        /// <summary>
        /// Reads 0 when unset. That cannot be told apart from an explicit 0 except through
        /// ShouldSerializeUtcLastUpdateTimestamp.
        /// </summary>
        [ProtoMember(8, Name = "utcLastUpdateTimestamp")]
        public long UtcLastUpdateTimestamp { get => this.__pbn__UtcLastUpdateTimestamp ?? default; set => this.__pbn__UtcLastUpdateTimestamp = value; }
        public bool ShouldSerializeUtcLastUpdateTimestamp() => this.__pbn__UtcLastUpdateTimestamp != null;
        public void ResetUtcLastUpdateTimestamp() => this.__pbn__UtcLastUpdateTimestamp = null;
    }
}
