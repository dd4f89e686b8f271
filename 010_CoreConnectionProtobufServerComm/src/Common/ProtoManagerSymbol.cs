/*
 * Identifies a symbol by one required id, which is exposed again as Id for IId. No other symbol
 * data is carried.
 */
using Core.Framework.Extension.Connection;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// A symbol as the manager side sees it.
    /// </summary>
    [ProtoContract]
    public class ProtoManagerSymbol : IExtensible, IId
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, IsRequired = true, Name = @"symbolId")]
        public long SymbolId { get; set; }

        public long Id => SymbolId;
    }
}
