/*
 * Identifies a manager by one required id, which is exposed again as Id for IId.
 */
using Core.Framework.Extension.Connection;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// A broker manager account.
    /// </summary>
    [ProtoContract]
    public class ProtoManager : IExtensible, IId
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, IsRequired = true, Name = @"managerId")]
        public long ManagerId { get; set; }

        public long Id => ManagerId;
    }
}
