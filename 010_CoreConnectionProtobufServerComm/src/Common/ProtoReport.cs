/*
 * Identifies a server report by its required ReportId. It exposes the same number through IId as
 * Id, which is computed and never serialized.
 */
using Core.Framework.Extension.Connection;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// A report set up on the server.
    /// </summary>
    [ProtoContract]
    public class ProtoReport : IExtensible, IId
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, IsRequired = true, Name = @"reportId")]
        public long ReportId { get; set; }

        public long Id => ReportId;
    }
}
