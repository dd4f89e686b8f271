/*
 * Numbers weekdays from Monday as 1 to Sunday as 7, with 0 reserved for no day.
 */
namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// Day of the week; NONE stands for no day.
    /// </summary>
    [ProtoBuf.ProtoContract()]
    public enum ProtoDayOfWeek
    {
        [ProtoBuf.ProtoEnum(Name = @"NONE")]
        NONE = 0,
        [ProtoBuf.ProtoEnum(Name = @"MONDAY")]
        MONDAY = 1,
        [ProtoBuf.ProtoEnum(Name = @"TUESDAY")]
        TUESDAY = 2,
        [ProtoBuf.ProtoEnum(Name = @"WEDNESDAY")]
        WEDNESDAY = 3,
        [ProtoBuf.ProtoEnum(Name = @"THURSDAY")]
        THURSDAY = 4,
        [ProtoBuf.ProtoEnum(Name = @"FRIDAY")]
        FRIDAY = 5,
        [ProtoBuf.ProtoEnum(Name = @"SATURDAY")]
        SATURDAY = 6,
        /// <summary>
        /// Only Sunday differs from System.DayOfWeek, where it is 0. Casting DayOfWeek.Sunday gives
        /// NONE here, and casting SUNDAY back gives the undefined DayOfWeek value 7.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name = @"SUNDAY")]
        SUNDAY = 7
    }
}
