using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// A symbol of a liquidity feed; its fields travel in the extension data until read.
    /// </summary>
    [ProtoContract]
    public class ProtoLiquidityFeedSymbol : IExtensible
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }
}
