/*
 * Defines a protobuf-net request that carries an operation code, a symbol id and a timestamp, plus
 * optional open, high, low, close and volume values, an obsolete period and a timeframe. Each
 * optional field is stored in a nullable backing field, so "unset" and "zero" stay distinct. The
 * getters report 0 or the enum default, while each ShouldSerialize method tells protobuf-net, and
 * Log, whether a value is really present.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common;

[ProtoContract]
public class ProtoCrudTrendbarReq : IExtensible, IHasPayloadType, ILoggableProtoObject
{
    private IExtension __pbn__extensionData;
    private ProtoCSPayloadType? __pbn__PayloadType;
    /// <summary>
    /// Null until set. The Period getter then falls back to M1, which matches its DefaultValue
    /// attribute.
    /// </summary>
    private ProtoTrendbarPeriod? __pbn__Period;
    /// <summary>
    /// The price and volume fields are nullable, so an explicit 0 is written to the wire while a
    /// value that was never set is not.
    /// </summary>
    private double? __pbn__Open;
    private double? __pbn__High;
    private double? __pbn__Low;
    private double? __pbn__Close;
    private uint? __pbn__Volume;
    private ProtoTimeframe? __pbn__Timeframe;

    [return: MaybeNull]
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);


    [DefaultValue(ProtoCSPayloadType.PROTO_CRUD_TRENDBAR_REQ)]
    [ProtoMember(1, IsRequired = false, Name = @"payloadType")]
    public ProtoCSPayloadType PayloadType
    {
        get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_CRUD_TRENDBAR_REQ;
        set => __pbn__PayloadType = value;
    }

    public bool ShouldSerializePayloadType() => __pbn__PayloadType.HasValue;

    public void ResetPayloadType() => __pbn__PayloadType = null;

    [ProtoMember(2, IsRequired = true, Name = @"operation")]
    public ProtoCrudOperation Operation { get; set; } = ProtoCrudOperation.PROTO_CREATE;

    [ProtoMember(3, IsRequired = true, Name = @"symbolId", DataFormat = DataFormat.TwosComplement)]
    public long SymbolId { get; set; }

    /// <summary>
    /// Marked obsolete, yet it is still mapped to tag 4 and still passed to Log.
    /// </summary>
    [DefaultValue(ProtoTrendbarPeriod.M1)]
    [ProtoMember(4, IsRequired = false, Name = @"period")]
    [Obsolete]
    public ProtoTrendbarPeriod Period
    {
        get => __pbn__Period ?? ProtoTrendbarPeriod.M1;
        set => __pbn__Period = value;
    }

    public bool ShouldSerializePeriod() => __pbn__Period.HasValue;

    public void ResetPeriod() => __pbn__Period = null;

    /// <summary>
    /// Required, so it is written even when it is 0. It is encoded as a plain varint.
    /// </summary>
    [ProtoMember(5, IsRequired = true, Name = @"timestamp", DataFormat = DataFormat.TwosComplement)]
    public long Timestamp { get; set; }

    [ProtoMember(6, IsRequired = false, Name = @"open")]
    public double Open
    {
        // An unset Open reads as 0.0. For example, a fresh request has Open == 0 and
        // ShouldSerializeOpen() == false. After Open = 0, the getter still returns 0, but
        // ShouldSerializeOpen() is true and tag 6 is written.
        get => __pbn__Open.GetValueOrDefault();
        set => __pbn__Open = value;
    }

    public bool ShouldSerializeOpen() => __pbn__Open.HasValue;

    /// <summary>
    /// Returns Open to the unset state, so tag 6 is omitted again.
    /// </summary>
    public void ResetOpen() => __pbn__Open = null;

    [ProtoMember(7, IsRequired = false, Name = @"high")]
    public double High
    {
        get => __pbn__High.GetValueOrDefault();
        set => __pbn__High = value;
    }

    public bool ShouldSerializeHigh() => __pbn__High.HasValue;

    public void ResetHigh() => __pbn__High = null;

    [ProtoMember(8, IsRequired = false, Name = @"low")]
    public double Low
    {
        get => __pbn__Low.GetValueOrDefault();
        set => __pbn__Low = value;
    }

    public bool ShouldSerializeLow() => __pbn__Low.HasValue;

    public void ResetLow() => __pbn__Low = null;

    [ProtoMember(9, IsRequired = false, Name = @"close")]
    public double Close
    {
        get => __pbn__Close.GetValueOrDefault();
        set => __pbn__Close = value;
    }

    public bool ShouldSerializeClose() => __pbn__Close.HasValue;

    public void ResetClose() => __pbn__Close = null;

    [ProtoMember(10, IsRequired = false, Name = @"volume")]
    public uint Volume
    {
        // An unset volume reads as 0, like the prices. The uint type cannot hold a negative
        // volume.
        get => __pbn__Volume.GetValueOrDefault();
        set => __pbn__Volume = value;
    }

    public bool ShouldSerializeVolume() => __pbn__Volume.HasValue;

    public void ResetVolume() => __pbn__Volume = null;

    [DefaultValue(ProtoTimeframe.M_1)]
    [ProtoMember(11, IsRequired = false, Name = @"timeframe")]
    public ProtoTimeframe Timeframe
    {
        // While unset, this reports M_1, matching its DefaultValue, and field 11 is not written.
        get => __pbn__Timeframe ?? ProtoTimeframe.M_1;
        set => __pbn__Timeframe = value;
    }

    public bool ShouldSerializeTimeframe() => __pbn__Timeframe.HasValue;

    public void ResetTimeframe() => __pbn__Timeframe = null;

    uint IHasPayloadType.PayloadType => checked((uint)PayloadType);

    /// <summary>
    /// Passes each ShouldSerialize flag along with the optional values, so the builder can tell an
    /// absent price or volume from a real 0. Period is read through its getter, so an unset period
    /// is logged as M1.
    /// </summary>
    public void Log(IProtoLogBuilder protoLogger)
    {
        protoLogger
            .Property(Close, ShouldSerializeClose(), "Close")
            .Property(High, ShouldSerializeHigh(), "High")
            .Property(Low, ShouldSerializeLow(), "Low")
            .Property(Open, ShouldSerializeOpen(), "Open")
            .Property(Operation, "Operation")
            .Property(Period, "Period")
            .Property(SymbolId, "SymbolId")
            .Property(Timestamp, "Timestamp")
            .Property(Volume, ShouldSerializeVolume(), "Volume");
    }
}
