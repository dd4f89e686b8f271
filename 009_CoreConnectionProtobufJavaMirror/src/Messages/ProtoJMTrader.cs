/*
 * Identifies one trader by plant id, login and environment. All three fields are required and
 * written on every serialization, even when the login is 0.
 */
using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMTrader : IExtensible
    {
        private IExtension __pbn__extensionData;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        /// <summary>
        /// The strings have no default, so they stay null until set.
        /// </summary>
        [ProtoMember(1, Name = "plantId", IsRequired = true)]
        public string PlantId { get; set; }

        [ProtoMember(2, Name = "traderLogin", IsRequired = true)]
        public long TraderLogin { get; set; }

        [ProtoMember(3, Name = "environment", IsRequired = true)]
        public string Environment { get; set; }
    }
}
