using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// A commission discount that applies from a monthly traded volume on; both in cents.
    /// </summary>
    [ProtoContract]
    public class ProtoDynamicCommission : IExtensible
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, IsRequired = true, Name = @"monthlyVolume")]
        public long MonthlyVolume { get; set; }

        [ProtoMember(2, IsRequired = true, Name = @"discount")]
        public long Discount { get; set; }
    }
}
