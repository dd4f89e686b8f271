/*
 * Describes a legal entity by a required id and an optional reporting name; it carries no payload
 * type.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// The legal entity an account belongs to.
    /// </summary>
    [ProtoContract]
    public class ProtoLegalEntity : IExtensible
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Required: written even when 0.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"entityId")]
        public long EntityId { get; set; }

        private string __pbn__ReportingName;
        [ProtoMember(2, Name = @"reportingName")]
        [DefaultValue("")]
        public string ReportingName
        {
            // Null reads as an empty string; ShouldSerializeReportingName stays false until a
            // non-null value is assigned, and ResetReportingName or assigning null makes it absent
            // again.
            get => __pbn__ReportingName ?? "";
            set => __pbn__ReportingName = value;
        }
        public bool ShouldSerializeReportingName() => __pbn__ReportingName != null;
        public void ResetReportingName() => __pbn__ReportingName = null;
    }
}
