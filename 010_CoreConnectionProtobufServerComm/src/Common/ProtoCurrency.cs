/*
 * Identifies a server currency by one required, always-written CurrencyId. Id returns that same
 * value, so generic code over IId can key or look up currencies without knowing this type.
 */
using Core.Framework.Extension.Connection;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// A currency known to the server.
    /// </summary>
    [ProtoContract]
    public class ProtoCurrency : IExtensible, IId
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, IsRequired = true, Name = @"currencyId")]
        public long CurrencyId { get; set; }

        public long Id => CurrencyId;
    }
}
