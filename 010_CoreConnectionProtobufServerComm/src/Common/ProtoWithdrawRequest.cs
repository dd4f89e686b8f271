/*
 * Identifies a trader's withdrawal request by its required unsigned id, the message's only field.
 */
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// A trader's request to withdraw funds.
    /// </summary>
    [ProtoContract]
    public class ProtoWithdrawRequest : IExtensible
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// An unsigned 64-bit id, unlike the signed ids in most other messages, so converting
        /// between them needs a cast.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"id")]
        public ulong Id { get; set; }
    }
}
