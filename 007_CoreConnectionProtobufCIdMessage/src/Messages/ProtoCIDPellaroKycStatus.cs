namespace Core.Connection.Protobuf.CId.Messages
{
    /// <summary>
    /// The values travel by number; the translators of the Common layer give them their meaning.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public enum ProtoCIDPellaroKycStatus
    {

    }
}
