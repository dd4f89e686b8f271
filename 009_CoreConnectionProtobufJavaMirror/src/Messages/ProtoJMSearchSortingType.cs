/*
 * Wire enum of six sort orders numbered 1 to 6, in Desc and Asc pairs over roi, copiers and
 * copying capitals; 0 names no member, so an unassigned field of this type holds no listed order.
 */
namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [global::ProtoBuf.ProtoContract()]
    public enum ProtoJMSearchSortingType
    {
        [global::ProtoBuf.ProtoEnum(Name = @"RoiDesc")]
        RoiDesc = 1,
        [global::ProtoBuf.ProtoEnum(Name = @"RoiAsc")]
        RoiAsc = 2,
        [global::ProtoBuf.ProtoEnum(Name = @"CopiersDesc")]
        CopiersDesc = 3,
        [global::ProtoBuf.ProtoEnum(Name = @"CopiersAsc")]
        CopiersAsc = 4,
        [global::ProtoBuf.ProtoEnum(Name = @"CopyingCapitalsDesc")]
        CopyingCapitalsDesc = 5,
        [global::ProtoBuf.ProtoEnum(Name = @"CopyingCapitalsAsc")]
        CopyingCapitalsAsc = 6
    }
}
