/*
 * Event message reporting a sentiment value for one symbol. The symbol name and the buy share are
 * required fields 2 and 3, and the payload type defaults to CH_MARKET_SENTIMENT_EVENT.
 */
using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.CId.Messages
{
    /// <summary>
    /// BuySentiment is the share of buyers, from 0 to 1.
    /// </summary>
    [ProtoContract]
    public class ProtoCHMarketSentimentEvent : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        private ProtoCHPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCHPayloadType.CH_MARKET_SENTIMENT_EVENT)]
        public ProtoCHPayloadType PayloadType
        {
            get => this.__pbn__PayloadType ?? ProtoCHPayloadType.CH_MARKET_SENTIMENT_EVENT;
            set => this.__pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => this.__pbn__PayloadType != null;
        public void ResetPayloadType() => this.__pbn__PayloadType = null;

        /// <summary>
        /// Null on a new instance until it is set.
        /// </summary>
        [ProtoMember(2, Name = "symbolName", IsRequired = true)]
        public string SymbolName { get; set; }

        /// <summary>
        /// The setter accepts any double and passes it through unchanged. Because the field is
        /// required, a value of 0 is still written.
        /// </summary>
        [ProtoMember(3, Name = "buySentiment", IsRequired = true)]
        public double BuySentiment { get; set; }

        uint IHasPayloadType.PayloadType => checked((uint)this.PayloadType);
    }
}
