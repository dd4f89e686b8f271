/*
 * Holds one pattern record as 26 optional protobuf fields, numbered 1 to 26 in declaration order.
 * Every field follows the same scheme: a nullable backing field records whether a value was set,
 * and the getter falls back to an empty string or zero. ShouldSerializeX tells protobuf-net to
 * write the field only when it is set, and ResetX clears it. Unlike the request and response
 * classes, this one has no payload-type field and does not implement IHasPayloadType.
 */
using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.CId.Messages
{
    /// <summary>
    /// A chart pattern found by Autochartist; PatternEndTime is in Unix seconds.
    /// </summary>
    [ProtoContract]
    public class ProtoCIDAutochartist : IExtensible
    {
        /// <summary>
        /// Keeps undeclared fields met during deserialization so they survive a later write;
        /// Extensible allocates the store only when createIfMissing is true.
        /// </summary>
        private IExtension __pbn__extensionData;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        /// <summary>
        /// Null in the backing field means the field is absent, and the getter turns it into an
        /// empty string, so callers never see null. Assigning an empty string still counts as set,
        /// and the field is then written.
        /// </summary>
        private string __pbn__Symbol;
        [ProtoMember(1, Name = "symbol")]
        [DefaultValue("")]
        public string Symbol { get => this.__pbn__Symbol ?? ""; set => this.__pbn__Symbol = value; }
        public bool ShouldSerializeSymbol() => this.__pbn__Symbol != null;
        public void ResetSymbol() => this.__pbn__Symbol = null;

        /// <summary>
        /// When unset, this reads as default(ProtoCIDAutochartistType), which is 0 and matches none
        /// of Triangle, Channel or Wedge. Check ShouldSerializeType to tell an unset type from a
        /// decoded one.
        /// </summary>
        private ProtoCIDAutochartistType? __pbn__Type;
        [ProtoMember(2, Name = "type")]
        public ProtoCIDAutochartistType Type { get => this.__pbn__Type ?? default; set => this.__pbn__Type = value; }
        public bool ShouldSerializeType() => this.__pbn__Type != null;
        public void ResetType() => this.__pbn__Type = null;

        /// <summary>
        /// Like the other int fields here, an unset Interval reads as 0; only
        /// ShouldSerializeInterval distinguishes that from an explicit 0.
        /// </summary>
        private int? __pbn__Interval;
        [ProtoMember(3, Name = "interval")]
        public int Interval { get => this.__pbn__Interval ?? default; set => this.__pbn__Interval = value; }
        public bool ShouldSerializeInterval() => this.__pbn__Interval != null;
        public void ResetInterval() => this.__pbn__Interval = null;

        private string __pbn__Url;
        [ProtoMember(4, Name = "url")]
        [DefaultValue("")]
        public string Url { get => this.__pbn__Url ?? ""; set => this.__pbn__Url = value; }
        public bool ShouldSerializeUrl() => this.__pbn__Url != null;
        public void ResetUrl() => this.__pbn__Url = null;

        /// <summary>
        /// A long holds Unix-second values beyond the range of int. When unset, the getter returns
        /// 0, so code that formats this as a time should first check ShouldSerializePatternEndTime.
        /// </summary>
        private long? __pbn__PatternEndTime;
        [ProtoMember(5, Name = "patternEndTime")]
        public long PatternEndTime { get => this.__pbn__PatternEndTime ?? default; set => this.__pbn__PatternEndTime = value; }
        public bool ShouldSerializePatternEndTime() => this.__pbn__PatternEndTime != null;
        public void ResetPatternEndTime() => this.__pbn__PatternEndTime = null;

        /// <summary>
        /// A plain int with no enum or range check; whatever value the sender writes comes through
        /// unchanged.
        /// </summary>
        private int? __pbn__Direction;
        [ProtoMember(6, Name = "direction")]
        public int Direction { get => this.__pbn__Direction ?? default; set => this.__pbn__Direction = value; }
        public bool ShouldSerializeDirection() => this.__pbn__Direction != null;
        public void ResetDirection() => this.__pbn__Direction = null;

        private int? __pbn__Length;
        [ProtoMember(7, Name = "length")]
        public int Length { get => this.__pbn__Length ?? default; set => this.__pbn__Length = value; }
        public bool ShouldSerializeLength() => this.__pbn__Length != null;
        public void ResetLength() => this.__pbn__Length = null;

        /// <summary>
        /// Double fields fall back to 0.0 when unset. An explicitly set 0.0 is still written,
        /// because ShouldSerialize tests for null, not for zero.
        /// </summary>
        private double? __pbn__VolumeIncrease;
        [ProtoMember(8, Name = "volumeIncrease")]
        public double VolumeIncrease { get => this.__pbn__VolumeIncrease ?? default; set => this.__pbn__VolumeIncrease = value; }
        public bool ShouldSerializeVolumeIncrease() => this.__pbn__VolumeIncrease != null;
        public void ResetVolumeIncrease() => this.__pbn__VolumeIncrease = null;

        /// <summary>
        /// The Name values in these attributes give the protobuf field names, such as
        /// predictionpricefrom. Renaming a C# property leaves the encoded data unchanged, but
        /// changing the number in ProtoMember breaks compatibility with existing data.
        /// </summary>
        private double? __pbn__Predictionpricefrom;
        [ProtoMember(9, Name = "predictionpricefrom")]
        public double Predictionpricefrom { get => this.__pbn__Predictionpricefrom ?? default; set => this.__pbn__Predictionpricefrom = value; }
        public bool ShouldSerializePredictionpricefrom() => this.__pbn__Predictionpricefrom != null;
        public void ResetPredictionpricefrom() => this.__pbn__Predictionpricefrom = null;

        /// <summary>
        /// Pattern and Trend are free text with the same null-to-empty fallback as Symbol; no value
        /// is checked against ProtoCIDAutochartistType.
        /// </summary>
        private string __pbn__Pattern;
        [ProtoMember(10, Name = "pattern")]
        [DefaultValue("")]
        public string Pattern { get => this.__pbn__Pattern ?? ""; set => this.__pbn__Pattern = value; }
        public bool ShouldSerializePattern() => this.__pbn__Pattern != null;
        public void ResetPattern() => this.__pbn__Pattern = null;

        private string __pbn__Trend;
        [ProtoMember(11, Name = "trend")]
        [DefaultValue("")]
        public string Trend { get => this.__pbn__Trend ?? ""; set => this.__pbn__Trend = value; }
        public bool ShouldSerializeTrend() => this.__pbn__Trend != null;
        public void ResetTrend() => this.__pbn__Trend = null;

        /// <summary>
        /// Initialtrend through Clarity are ints with no range defined in this class; an unset one
        /// reads as 0.
        /// </summary>
        private int? __pbn__Initialtrend;
        [ProtoMember(12, Name = "initialtrend")]
        public int Initialtrend { get => this.__pbn__Initialtrend ?? default; set => this.__pbn__Initialtrend = value; }
        public bool ShouldSerializeInitialtrend() => this.__pbn__Initialtrend != null;
        public void ResetInitialtrend() => this.__pbn__Initialtrend = null;

        private int? __pbn__Uniformity;
        [ProtoMember(13, Name = "uniformity")]
        public int Uniformity { get => this.__pbn__Uniformity ?? default; set => this.__pbn__Uniformity = value; }
        public bool ShouldSerializeUniformity() => this.__pbn__Uniformity != null;
        public void ResetUniformity() => this.__pbn__Uniformity = null;

        private int? __pbn__Breakout;
        [ProtoMember(14, Name = "breakout")]
        public int Breakout { get => this.__pbn__Breakout ?? default; set => this.__pbn__Breakout = value; }
        public bool ShouldSerializeBreakout() => this.__pbn__Breakout != null;
        public void ResetBreakout() => this.__pbn__Breakout = null;

        private int? __pbn__Quality;
        [ProtoMember(15, Name = "quality")]
        public int Quality { get => this.__pbn__Quality ?? default; set => this.__pbn__Quality = value; }
        public bool ShouldSerializeQuality() => this.__pbn__Quality != null;
        public void ResetQuality() => this.__pbn__Quality = null;

        private int? __pbn__Clarity;
        [ProtoMember(16, Name = "clarity")]
        public int Clarity { get => this.__pbn__Clarity ?? default; set => this.__pbn__Clarity = value; }
        public bool ShouldSerializeClarity() => this.__pbn__Clarity != null;
        public void ResetClarity() => this.__pbn__Clarity = null;

        /// <summary>
        /// Price, the symmetry values and the targets are independent doubles. Nothing here relates
        /// them, so, for example, Target3 need not be below Target5.
        /// </summary>
        private double? __pbn__Price;
        [ProtoMember(17, Name = "price")]
        public double Price { get => this.__pbn__Price ?? default; set => this.__pbn__Price = value; }
        public bool ShouldSerializePrice() => this.__pbn__Price != null;
        public void ResetPrice() => this.__pbn__Price = null;

        private double? __pbn__Timesymmetry;
        [ProtoMember(18, Name = "timesymmetry")]
        public double Timesymmetry { get => this.__pbn__Timesymmetry ?? default; set => this.__pbn__Timesymmetry = value; }
        public bool ShouldSerializeTimesymmetry() => this.__pbn__Timesymmetry != null;
        public void ResetTimesymmetry() => this.__pbn__Timesymmetry = null;

        private double? __pbn__Pricesymmetry;
        [ProtoMember(19, Name = "pricesymmetry")]
        public double Pricesymmetry { get => this.__pbn__Pricesymmetry ?? default; set => this.__pbn__Pricesymmetry = value; }
        public bool ShouldSerializePricesymmetry() => this.__pbn__Pricesymmetry != null;
        public void ResetPricesymmetry() => this.__pbn__Pricesymmetry = null;

        /// <summary>
        /// The target fields take numbers 20 to 26 in the order of the digits in their names (3, 5,
        /// 6, 7, 10, 12, 16). The next unused field number in this class is 27.
        /// </summary>
        private double? __pbn__Target3;
        [ProtoMember(20, Name = "target3")]
        public double Target3 { get => this.__pbn__Target3 ?? default; set => this.__pbn__Target3 = value; }
        public bool ShouldSerializeTarget3() => this.__pbn__Target3 != null;
        public void ResetTarget3() => this.__pbn__Target3 = null;

        private double? __pbn__Target5;
        [ProtoMember(21, Name = "target5")]
        public double Target5 { get => this.__pbn__Target5 ?? default; set => this.__pbn__Target5 = value; }
        public bool ShouldSerializeTarget5() => this.__pbn__Target5 != null;
        public void ResetTarget5() => this.__pbn__Target5 = null;

        private double? __pbn__Target6;
        [ProtoMember(22, Name = "target6")]
        public double Target6 { get => this.__pbn__Target6 ?? default; set => this.__pbn__Target6 = value; }
        public bool ShouldSerializeTarget6() => this.__pbn__Target6 != null;
        public void ResetTarget6() => this.__pbn__Target6 = null;

        private double? __pbn__Target7;
        [ProtoMember(23, Name = "target7")]
        public double Target7 { get => this.__pbn__Target7 ?? default; set => this.__pbn__Target7 = value; }
        public bool ShouldSerializeTarget7() => this.__pbn__Target7 != null;
        public void ResetTarget7() => this.__pbn__Target7 = null;

        private double? __pbn__Target10;
        [ProtoMember(24, Name = "target10")]
        public double Target10 { get => this.__pbn__Target10 ?? default; set => this.__pbn__Target10 = value; }
        public bool ShouldSerializeTarget10() => this.__pbn__Target10 != null;
        public void ResetTarget10() => this.__pbn__Target10 = null;

        private double? __pbn__Target12;
        [ProtoMember(25, Name = "target12")]
        public double Target12 { get => this.__pbn__Target12 ?? default; set => this.__pbn__Target12 = value; }
        public bool ShouldSerializeTarget12() => this.__pbn__Target12 != null;
        public void ResetTarget12() => this.__pbn__Target12 = null;

        /// <summary>
        /// ResetTarget16, like every Reset method here, returns the field to unset, so it reads as
        /// 0.0 and is left out of the next serialization.
        /// </summary>
        private double? __pbn__Target16;
        [ProtoMember(26, Name = "target16")]
        public double Target16 { get => this.__pbn__Target16 ?? default; set => this.__pbn__Target16 = value; }
        public bool ShouldSerializeTarget16() => this.__pbn__Target16 != null;
        public void ResetTarget16() => this.__pbn__Target16 = null;
    }
}
