/*
 * Describes one news or calendar item as a protobuf-net contract with no payload type of its own,
 * so it is sent inside other messages. Only idNews and timestamp are required. Every other field
 * keeps a nullable backing value so its presence survives a round trip, while the public getter
 * returns an empty string, zero, false or the enum's zero value when the field is absent.
 */
using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCIDNews : IExtensible
    {
        private IExtension __pbn__extensionData;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        /// <summary>
        /// The id is a string, not a number, and has no fallback, so it reads null until it is set.
        /// </summary>
        [ProtoMember(1, Name = "idNews", IsRequired = true)]
        public string IdNews { get; set; }

        private string __pbn__Name;
        [ProtoMember(2, Name = "name")]
        [DefaultValue("")]
        public string Name { get => this.__pbn__Name ?? ""; set => this.__pbn__Name = value; }
        /// <summary>
        /// The ShouldSerialize/Reset pairs on each optional field work the same way: protobuf-net
        /// writes the field only when its backing value is non-null, and Reset returns it to
        /// absent.
        /// </summary>
        public bool ShouldSerializeName() => this.__pbn__Name != null;
        public void ResetName() => this.__pbn__Name = null;

        private string __pbn__Currency;
        [ProtoMember(3, Name = "currency")]
        [DefaultValue("")]
        public string Currency { get => this.__pbn__Currency ?? ""; set => this.__pbn__Currency = value; }
        public bool ShouldSerializeCurrency() => this.__pbn__Currency != null;
        public void ResetCurrency() => this.__pbn__Currency = null;

        private string __pbn__Country;
        [ProtoMember(4, Name = "country")]
        [DefaultValue("")]
        public string Country { get => this.__pbn__Country ?? ""; set => this.__pbn__Country = value; }
        public bool ShouldSerializeCountry() => this.__pbn__Country != null;
        public void ResetCountry() => this.__pbn__Country = null;

        private int? __pbn__Volatility;
        [ProtoMember(5, Name = "volatility")]
        public int Volatility { get => this.__pbn__Volatility ?? default; set => this.__pbn__Volatility = value; }
        public bool ShouldSerializeVolatility() => this.__pbn__Volatility != null;
        public void ResetVolatility() => this.__pbn__Volatility = null;

        /// <summary>
        /// Required and non-nullable, so it is always written, including when its value is 0.
        /// </summary>
        [ProtoMember(6, Name = "timestamp", IsRequired = true)]
        public long Timestamp { get; set; }

        private string __pbn__Unit;
        [ProtoMember(7, Name = "unit")]
        [DefaultValue("")]
        public string Unit { get => this.__pbn__Unit ?? ""; set => this.__pbn__Unit = value; }
        public bool ShouldSerializeUnit() => this.__pbn__Unit != null;
        public void ResetUnit() => this.__pbn__Unit = null;

        private double? __pbn__ActualResult;
        [ProtoMember(8, Name = "actualResult")]
        public double ActualResult { get => this.__pbn__ActualResult ?? default; set => this.__pbn__ActualResult = value; }
        public bool ShouldSerializeActualResult() => this.__pbn__ActualResult != null;
        public void ResetActualResult() => this.__pbn__ActualResult = null;

        private double? __pbn__ConsensusResult;
        [ProtoMember(9, Name = "consensusResult")]
        public double ConsensusResult { get => this.__pbn__ConsensusResult ?? default; set => this.__pbn__ConsensusResult = value; }
        public bool ShouldSerializeConsensusResult() => this.__pbn__ConsensusResult != null;
        public void ResetConsensusResult() => this.__pbn__ConsensusResult = null;

        private double? __pbn__PreviousResult;
        [ProtoMember(10, Name = "previousResult")]
        public double PreviousResult { get => this.__pbn__PreviousResult ?? default; set => this.__pbn__PreviousResult = value; }
        public bool ShouldSerializePreviousResult() => this.__pbn__PreviousResult != null;
        public void ResetPreviousResult() => this.__pbn__PreviousResult = null;

        private string __pbn__Description;
        [ProtoMember(11, Name = "description")]
        [DefaultValue("")]
        public string Description { get => this.__pbn__Description ?? ""; set => this.__pbn__Description = value; }
        public bool ShouldSerializeDescription() => this.__pbn__Description != null;
        public void ResetDescription() => this.__pbn__Description = null;

        private string __pbn__HtmlDescription;
        [ProtoMember(12, Name = "htmlDescription")]
        [DefaultValue("")]
        public string HtmlDescription { get => this.__pbn__HtmlDescription ?? ""; set => this.__pbn__HtmlDescription = value; }
        public bool ShouldSerializeHtmlDescription() => this.__pbn__HtmlDescription != null;
        public void ResetHtmlDescription() => this.__pbn__HtmlDescription = null;

        private ProtoCIDNewsType? __pbn__NewsType;
        [ProtoMember(13, Name = "newsType")]
        public ProtoCIDNewsType NewsType { get => this.__pbn__NewsType ?? default; set => this.__pbn__NewsType = value; }
        public bool ShouldSerializeNewsType() => this.__pbn__NewsType != null;
        public void ResetNewsType() => this.__pbn__NewsType = null;

        private bool? __pbn__IsAllDay;
        /// <summary>
        /// Reads false when absent. An explicit false is still written, because presence comes from
        /// the nullable backing field and not from the value.
        /// </summary>
        [ProtoMember(14, Name = "isAllDay")]
        public bool IsAllDay { get => this.__pbn__IsAllDay ?? default; set => this.__pbn__IsAllDay = value; }
        public bool ShouldSerializeIsAllDay() => this.__pbn__IsAllDay != null;
        public void ResetIsAllDay() => this.__pbn__IsAllDay = null;
    }
}
