/*
 * Lists the bar sizes a tick bar may have, with each member's integer equal to its number of
 * ticks, plus one time-based member outside that scheme.
 */
namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// Number of ticks in one tick bar; P800ms is the time-sliced live bar.
    /// </summary>
    [ProtoBuf.ProtoContract()]
    public enum ProtoTickbarPeriod
    {
        /// <summary>
        /// Binary protobuf carries only the integer, so renumbering a member breaks stored or
        /// exchanged data; the Name string is what the schema and text forms use. Casting a member
        /// to int gives its tick count, e.g. (int)TickbarPeriod_4T is 4.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name = @"T2")]
        TickbarPeriod_2T = 2,
        [ProtoBuf.ProtoEnum(Name = @"T3")]
        TickbarPeriod_3T = 3,
        [ProtoBuf.ProtoEnum(Name = @"T4")]
        TickbarPeriod_4T = 4,
        [ProtoBuf.ProtoEnum(Name = @"T5")]
        TickbarPeriod_5T = 5,
        [ProtoBuf.ProtoEnum(Name = @"T6")]
        TickbarPeriod_6T = 6,
        [ProtoBuf.ProtoEnum(Name = @"T7")]
        TickbarPeriod_7T = 7,
        [ProtoBuf.ProtoEnum(Name = @"T8")]
        TickbarPeriod_8T = 8,
        [ProtoBuf.ProtoEnum(Name = @"T9")]
        TickbarPeriod_9T = 9,
        [ProtoBuf.ProtoEnum(Name = @"T10")]
        TickbarPeriod_10T = 10,
        /// <summary>
        /// The values are not contiguous: casting an int such as 11 or 12 to this enum yields an
        /// unnamed value rather than an error.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name = @"T15")]
        TickbarPeriod_15T = 15,
        [ProtoBuf.ProtoEnum(Name = @"T20")]
        TickbarPeriod_20T = 20,
        [ProtoBuf.ProtoEnum(Name = @"T25")]
        TickbarPeriod_25T = 25,
        [ProtoBuf.ProtoEnum(Name = @"T30")]
        TickbarPeriod_30T = 30,
        [ProtoBuf.ProtoEnum(Name = @"T40")]
        TickbarPeriod_40T = 40,
        [ProtoBuf.ProtoEnum(Name = @"T50")]
        TickbarPeriod_50T = 50,
        [ProtoBuf.ProtoEnum(Name = @"T60")]
        TickbarPeriod_60T = 60,
        [ProtoBuf.ProtoEnum(Name = @"T80")]
        TickbarPeriod_80T = 80,
        [ProtoBuf.ProtoEnum(Name = @"T90")]
        TickbarPeriod_90T = 90,
        [ProtoBuf.ProtoEnum(Name = @"T100")]
        TickbarPeriod_100T = 100,
        [ProtoBuf.ProtoEnum(Name = @"T150")]
        TickbarPeriod_150T = 150,
        [ProtoBuf.ProtoEnum(Name = @"T200")]
        TickbarPeriod_200T = 200,
        [ProtoBuf.ProtoEnum(Name = @"T250")]
        TickbarPeriod_250T = 250,
        [ProtoBuf.ProtoEnum(Name = @"T300")]
        TickbarPeriod_300T = 300,
        [ProtoBuf.ProtoEnum(Name = @"T500")]
        TickbarPeriod_500T = 500,
        [ProtoBuf.ProtoEnum(Name = @"T750")]
        TickbarPeriod_750T = 750,
        [ProtoBuf.ProtoEnum(Name = @"T1000")]
        TickbarPeriod_1000T = 1000,
        /// <summary>
        /// Its value, 10000, is above every tick count, so code that reads a member's integer as a
        /// tick count must handle this member separately.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name = @"P800MS")]
        P800ms = 10000
    }
}
