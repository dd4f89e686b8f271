/*
 * Lists the outcomes that a hub cloud reply can report. They are numbered from 1, so the default
 * value 0 names none of them.
 */
namespace Core.Connection.Protobuf.CId.Messages
{
    /// <summary>
    /// Outcome of a hub cloud operation.
    /// </summary>
    [ProtoBuf.ProtoContract()]
    public enum ProtoHubCloudOperationStatus
    {
        /// <summary>
        /// The Name values are the protobuf enum names; the numbers are what goes on the wire.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name = @"SUCCESS")]
        Success = 1,
        [ProtoBuf.ProtoEnum(Name = @"ALREADY_EXISTED")]
        AlreadyExisted = 2,
        [ProtoBuf.ProtoEnum(Name = @"NOT_FOUND")]
        NotFound = 3,
        [ProtoBuf.ProtoEnum(Name = @"VERSION_CONFLICT")]
        VersionConflict = 4
    }
}
