/*
 * Declares the protobuf-net enum ProtoCIDNewsType, numbered 1 to 9 with no zero member. On the
 * wire each value travels as a varint of its number; the ProtoEnum names only label the values in
 * a generated schema.
 */
namespace Core.Connection.Protobuf.CId.Messages
{
    [global::ProtoBuf.ProtoContract()]
    public enum ProtoCIDNewsType
    {
        [global::ProtoBuf.ProtoEnum(Name = @"EMPLOYMENT")]
        EMPLOYMENT = 1,
        [global::ProtoBuf.ProtoEnum(Name = @"ECONOMIC_ACTIVITY")]
        ECONOMIC_ACTIVITY = 2,
        [global::ProtoBuf.ProtoEnum(Name = @"INFLATION")]
        INFLATION = 3,
        [global::ProtoBuf.ProtoEnum(Name = @"CREDIT")]
        CREDIT = 4,
        [global::ProtoBuf.ProtoEnum(Name = @"CENTRAL_BANKS")]
        CENTRAL_BANKS = 5,
        [global::ProtoBuf.ProtoEnum(Name = @"CONFIDENCE_INDEX")]
        CONFIDENCE_INDEX = 6,
        [global::ProtoBuf.ProtoEnum(Name = @"BALANCE")]
        BALANCE = 7,
        [global::ProtoBuf.ProtoEnum(Name = @"BONDS")]
        BONDS = 8,
        /// <summary>
        /// Renumbering or reusing any of these values breaks the decoding of messages already
        /// encoded with the old number.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"HOLIDAY")]
        HOLIDAY = 9
    }
}
