/*
 * Lists what trading a symbol allows, as protobuf enum values 0 to 3.
 */
namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// What trading a symbol allows.
    /// </summary>
    [ProtoBuf.ProtoContract()]
    public enum ProtoTradingMode
    {
        /// <summary>
        /// This member has value 0, so an unset field of this type decodes as Enabled.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name = @"ENABLED")]
        Enabled = 0,
        [ProtoBuf.ProtoEnum(Name = @"DISABLED")]
        Disabled = 1,
        [ProtoBuf.ProtoEnum(Name = @"CLOSE_ONLY")]
        CloseOnly = 2,
        [ProtoBuf.ProtoEnum(Name = @"CLOSE_MODE_ONLY")]
        CloseModeOnly = 3
    }
}
