using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    /// <summary>
    /// A deal of a copied account; only a closing deal carries close details.
    /// </summary>
    [ProtoContract]
    public class ProtoCHDeal : IExtensible
    {
        private IExtension __pbn__extensionData;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = "positionCloseDetails")]
        public ProtoCHPositionCloseDetails PositionCloseDetails { get; set; }
    }
}
