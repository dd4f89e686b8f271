/*
 * Lists the return-on-investment time frames as protobuf enum values 1 through 7. Each value's
 * wire name matches its member name.
 */
namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    /// <summary>
    /// No member has the value 0, so default(ProtoTimeFrameRoi) is not a named value.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public enum ProtoTimeFrameRoi
    {
        [global::ProtoBuf.ProtoEnum(Name = @"OneWeek")]
        OneWeek = 1,
        [global::ProtoBuf.ProtoEnum(Name = @"OneMonth")]
        OneMonth = 2,
        [global::ProtoBuf.ProtoEnum(Name = @"ThreeMonths")]
        ThreeMonths = 3,
        [global::ProtoBuf.ProtoEnum(Name = @"SixMonths")]
        SixMonths = 4,
        [global::ProtoBuf.ProtoEnum(Name = @"OneYear")]
        OneYear = 5,
        [global::ProtoBuf.ProtoEnum(Name = @"TwoYears")]
        TwoYears = 6,
        [global::ProtoBuf.ProtoEnum(Name = @"AllHistory")]
        AllHistory = 7
    }
}
