/*
 * Defines a protobuf message of analysis for one symbol: a term, a timestamp, a title, a summary,
 * text paragraphs, a pivot level with three resistance and three support levels, and an image
 * string. Apart from the required Symbol, each scalar keeps a nullable backing field, so the
 * serializer can tell "never set" from "set to zero or empty". Unknown fields are kept in the
 * extension object, so a message that is read and written again keeps them.
 */
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCIDTradingCentral : IExtensible
    {
        /// <summary>
        /// Holds fields that the contract does not declare. Extensible.GetExtensionObject creates
        /// it on first use when createIfMissing is true.
        /// </summary>
        private IExtension __pbn__extensionData;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        /// <summary>
        /// Required, so field 1 is always written, even when Symbol is empty.
        /// </summary>
        [ProtoMember(1, Name = "symbol", IsRequired = true)]
        public string Symbol { get; set; }

        /// <summary>
        /// When unset, Term reads as default(ProtoCIDAnalyticalDataTargetTerm). That looks the same
        /// as an explicit zero member, but it is not written, because ShouldSerializeTerm checks
        /// the backing field rather than the value.
        /// </summary>
        private ProtoCIDAnalyticalDataTargetTerm? __pbn__Term;
        [ProtoMember(2, Name = "term")]
        public ProtoCIDAnalyticalDataTargetTerm Term { get => this.__pbn__Term ?? default; set => this.__pbn__Term = value; }
        public bool ShouldSerializeTerm() => this.__pbn__Term != null;
        public void ResetTerm() => this.__pbn__Term = null;

        /// <summary>
        /// Setting Timestamp to 0 still marks it present, so field 3 is written with value 0.
        /// ResetTimestamp returns it to absent, and it then reads 0 but is omitted.
        /// </summary>
        private long? __pbn__Timestamp;
        [ProtoMember(3, Name = "timestamp")]
        public long Timestamp { get => this.__pbn__Timestamp ?? default; set => this.__pbn__Timestamp = value; }
        public bool ShouldSerializeTimestamp() => this.__pbn__Timestamp != null;
        public void ResetTimestamp() => this.__pbn__Timestamp = null;

        /// <summary>
        /// Title never returns null. An unset or null-assigned backing field reads as the empty
        /// string, and ShouldSerializeTitle then omits field 4, while assigning "" writes an empty
        /// field 4.
        /// </summary>
        private string __pbn__Title;
        [ProtoMember(4, Name = "title")]
        [DefaultValue("")]
        public string Title { get => this.__pbn__Title ?? ""; set => this.__pbn__Title = value; }
        public bool ShouldSerializeTitle() => this.__pbn__Title != null;
        public void ResetTitle() => this.__pbn__Title = null;

        private string __pbn__Summary;
        [ProtoMember(5, Name = "summary")]
        [DefaultValue("")]
        public string Summary { get => this.__pbn__Summary ?? ""; set => this.__pbn__Summary = value; }
        public bool ShouldSerializeSummary() => this.__pbn__Summary != null;
        public void ResetSummary() => this.__pbn__Summary = null;

        /// <summary>
        /// Repeated field with a getter-only list, so it is never null and deserialization adds to
        /// this same instance. An empty list writes nothing for field 6, and entries keep their
        /// order.
        /// </summary>
        [ProtoMember(6, Name = "paragraph")]
        public List<string> Paragraph { get; } = new List<string>();

        /// <summary>
        /// Every price level from here to Support3 follows the same rule: an explicit 0.0 is sent,
        /// while an unset level also reads 0.0 but is omitted. For example, setting Pivot = 0 makes
        /// ShouldSerializePivot() true, and ResetPivot() makes it false again while Pivot still
        /// reads 0. Callers that must tell the two apart need the ShouldSerialize method, not the
        /// value.
        /// </summary>
        private double? __pbn__Pivot;
        [ProtoMember(7, Name = "pivot")]
        public double Pivot { get => this.__pbn__Pivot ?? default; set => this.__pbn__Pivot = value; }
        public bool ShouldSerializePivot() => this.__pbn__Pivot != null;
        public void ResetPivot() => this.__pbn__Pivot = null;

        private double? __pbn__Resistance1;
        [ProtoMember(8, Name = "resistance1")]
        public double Resistance1 { get => this.__pbn__Resistance1 ?? default; set => this.__pbn__Resistance1 = value; }
        public bool ShouldSerializeResistance1() => this.__pbn__Resistance1 != null;
        public void ResetResistance1() => this.__pbn__Resistance1 = null;

        private double? __pbn__Resistance2;
        [ProtoMember(9, Name = "resistance2")]
        public double Resistance2 { get => this.__pbn__Resistance2 ?? default; set => this.__pbn__Resistance2 = value; }
        public bool ShouldSerializeResistance2() => this.__pbn__Resistance2 != null;
        public void ResetResistance2() => this.__pbn__Resistance2 = null;

        private double? __pbn__Resistance3;
        [ProtoMember(10, Name = "resistance3")]
        public double Resistance3 { get => this.__pbn__Resistance3 ?? default; set => this.__pbn__Resistance3 = value; }
        public bool ShouldSerializeResistance3() => this.__pbn__Resistance3 != null;
        public void ResetResistance3() => this.__pbn__Resistance3 = null;

        private double? __pbn__Support1;
        [ProtoMember(11, Name = "support1")]
        public double Support1 { get => this.__pbn__Support1 ?? default; set => this.__pbn__Support1 = value; }
        public bool ShouldSerializeSupport1() => this.__pbn__Support1 != null;
        public void ResetSupport1() => this.__pbn__Support1 = null;

        private double? __pbn__Support2;
        [ProtoMember(12, Name = "support2")]
        public double Support2 { get => this.__pbn__Support2 ?? default; set => this.__pbn__Support2 = value; }
        public bool ShouldSerializeSupport2() => this.__pbn__Support2 != null;
        public void ResetSupport2() => this.__pbn__Support2 = null;

        private double? __pbn__Support3;
        [ProtoMember(13, Name = "support3")]
        public double Support3 { get => this.__pbn__Support3 ?? default; set => this.__pbn__Support3 = value; }
        public bool ShouldSerializeSupport3() => this.__pbn__Support3 != null;
        public void ResetSupport3() => this.__pbn__Support3 = null;

        /// <summary>
        /// Image follows the same string rule as Title: unset or null reads as empty, and field 14
        /// is then left out.
        /// </summary>
        private string __pbn__Image;
        [ProtoMember(14, Name = "image")]
        [DefaultValue("")]
        public string Image { get => this.__pbn__Image ?? ""; set => this.__pbn__Image = value; }
        public bool ShouldSerializeImage() => this.__pbn__Image != null;
        public void ResetImage() => this.__pbn__Image = null;
    }
}
