using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// Negative spread filter of a single feed; its fields travel in the extension data until read.
    /// </summary>
    [ProtoContract]
    public class ProtoSingleFeedNegativeSpreadFilterSettings : IExtensible
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }
}
