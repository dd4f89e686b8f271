/*
 * Request message for a repeated list of symbols plus an optional
 * ProtoCIDAnalyticalDataTargetTerm, culture string and broker name. The optional fields use
 * nullable backing values with ShouldSerialize and Reset pairs, so each is written only after
 * assignment. When unset, the getters return the enum's zero value or an empty string.
 */
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCIDGetTradingCentralReq : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        private ProtoCHPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCHPayloadType.CID_GET_TRADING_CENTRAL_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            get => this.__pbn__PayloadType ?? ProtoCHPayloadType.CID_GET_TRADING_CENTRAL_REQ;
            set => this.__pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => this.__pbn__PayloadType != null;
        public void ResetPayloadType() => this.__pbn__PayloadType = null;

        [ProtoMember(2, Name = "symbol")]
        public List<string> Symbol { get; } = new List<string>();

        /// <summary>
        /// Unset reads as default(ProtoCIDAnalyticalDataTargetTerm) and is omitted. Assigning that
        /// same zero value still writes field 3.
        /// </summary>
        private ProtoCIDAnalyticalDataTargetTerm? __pbn__Term;
        [ProtoMember(3, Name = "term")]
        public ProtoCIDAnalyticalDataTargetTerm Term { get => this.__pbn__Term ?? default; set => this.__pbn__Term = value; }
        public bool ShouldSerializeTerm() => this.__pbn__Term != null;
        public void ResetTerm() => this.__pbn__Term = null;

        /// <summary>
        /// The getter maps null to an empty string. Assigning an empty string still marks the field
        /// present, while assigning null clears it just as ResetCulture does.
        /// </summary>
        private string __pbn__Culture;
        [ProtoMember(4, Name = "culture")]
        [DefaultValue("")]
        public string Culture { get => this.__pbn__Culture ?? ""; set => this.__pbn__Culture = value; }
        public bool ShouldSerializeCulture() => this.__pbn__Culture != null;
        public void ResetCulture() => this.__pbn__Culture = null;

        /// <summary>
        /// Follows the same presence rule as Culture, for field 5: unset or null reads as empty and
        /// is not written.
        /// </summary>
        private string __pbn__BrokerName;
        [ProtoMember(5, Name = "brokerName")]
        [DefaultValue("")]
        public string BrokerName { get => this.__pbn__BrokerName ?? ""; set => this.__pbn__BrokerName = value; }
        public bool ShouldSerializeBrokerName() => this.__pbn__BrokerName != null;
        public void ResetBrokerName() => this.__pbn__BrokerName = null;

        uint IHasPayloadType.PayloadType => checked((uint)this.PayloadType);
    }
}
