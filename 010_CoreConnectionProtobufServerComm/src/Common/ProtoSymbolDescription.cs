/*
 * Holds the description data for one symbol id: optional logo bytes and an optional long text.
 * Each optional field is written only when non-null, and the Reset methods clear a field back to
 * unset.
 */
using System.ComponentModel;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// The description of a symbol: its logo image and long text.
    /// </summary>
    [ProtoContract]
    public class ProtoSymbolDescription : IExtensible
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Marked required, so it is always written, even when it is 0.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"symbolId")]
        public long SymbolId { get; set; }

        [ProtoMember(2, Name = @"symbolLogo")]
        public byte[] SymbolLogo { get; set; }
        /// <summary>
        /// Only a null array is skipped; an empty array is still sent as a zero-length field.
        /// </summary>
        public bool ShouldSerializeSymbolLogo() => SymbolLogo != null;
        public void ResetSymbolLogo() => SymbolLogo = null;

        /// <summary>
        /// Null means unset, which the getter reports as "". Assigning "" makes the empty text go
        /// on the wire under tag 3.
        /// </summary>
        private string __pbn__LongDescription;
        [ProtoMember(3, Name = @"longDescription")]
        [DefaultValue("")]
        public string LongDescription
        {
            get => __pbn__LongDescription ?? "";
            set => __pbn__LongDescription = value;
        }
        public bool ShouldSerializeLongDescription() => __pbn__LongDescription != null;
        public void ResetLongDescription() => __pbn__LongDescription = null;
    }
}
