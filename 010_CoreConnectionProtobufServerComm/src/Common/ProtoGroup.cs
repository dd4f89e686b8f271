using Core.Framework.Extension.Connection;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// A group of traders sharing trading settings.
    /// </summary>
    [ProtoContract]
    public class ProtoGroup : IExtensible, IId
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, IsRequired = true, Name = @"groupId")]
        public long GroupId { get; set; }

        public long Id => GroupId;
    }
}
