/*
 * Identifies a price stream on the wire by a single required id, which Id exposes through IId.
 * Unknown fields are kept in the extension object so they survive serializing the message again.
 */
using Core.Framework.Extension.Connection;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// A price stream of a liquidity provider.
    /// </summary>
    [ProtoContract]
    public class ProtoPriceStream : IExtensible, IId
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, IsRequired = true, Name = @"priceStreamId")]
        public long PriceStreamId { get; set; }

        public long Id => PriceStreamId;
    }
}
