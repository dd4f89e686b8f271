using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.CId.Messages
{
    /// <summary>
    /// A chat message; ManagerId is present only on messages the broker sent.
    /// </summary>
    [ProtoContract]
    public class ProtoCIDMessage : IExtensible
    {
        private IExtension __pbn__extensionData;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        private long? __pbn__ManagerId;
        [ProtoMember(1, Name = "managerId")]
        public long ManagerId { get => this.__pbn__ManagerId ?? default; set => this.__pbn__ManagerId = value; }
        public bool ShouldSerializeManagerId() => this.__pbn__ManagerId != null;
        public void ResetManagerId() => this.__pbn__ManagerId = null;
    }
}
