/*
 * Names the two GUI settings kinds used on the wire, numbered 1 and 2, with no member for 0.
 */
namespace Core.Connection.Protobuf.CId.Messages
{
    [global::ProtoBuf.ProtoContract()]
    public enum ProtoCIDGuiSettingsType
    {
        [global::ProtoBuf.ProtoEnum(Name = @"CTraderDesktop")]
        CTraderDesktop = 1,
        [global::ProtoBuf.ProtoEnum(Name = @"Kyc")]
        Kyc = 2
    }
}
