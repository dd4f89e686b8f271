namespace Core.Connection.Protobuf.CId.Messages
{
    using ProtoBuf;

    /// <summary>
    /// The message a manager sends to the blotters of traders. No reader takes its fields apart
    /// yet, so they travel in the extension data and survive a round trip unchanged.
    /// </summary>
    [ProtoContract]
    public class ProtoCIDBlotterMessage : IExtensible
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing); }
    }
}
