/*
 * Protobuf contract describing a symbol category: its own id, owning asset class id, name, color,
 * sort key and expanded/default flags, all required, plus an optional DOM-enabled flag. Unlike
 * types that derive Id from another field, Id here is an ordinary serialized property that can be
 * read and written. Logging covers every field.
 */
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.Server.Interfaces;
using Core.Framework.Extension.Connection;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoSymbolCategory : IExtensible, ILoggableProtoObject, IEditableProtoObject, IId
    {
        /// <summary>
        /// Id is field 1 on the wire, so assigning it through IEditableProtoObject changes what
        /// gets serialized.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"id")]
        public long Id { get; set; }

        [ProtoMember(2, IsRequired = true, Name = @"assetClassId")]
        public long AssetClassId { get; set; }

        [ProtoMember(3, IsRequired = true, Name = @"name")]
        public string Name { get; set; }

        [ProtoMember(4, IsRequired = true, Name = @"color")]
        public string Color { get; set; }

        /// <summary>
        /// Sort key is a double, so a category can be placed between two others (for example 1.5
        /// between 1 and 2) without renumbering.
        /// </summary>
        [ProtoMember(5, IsRequired = true, Name = @"sortingNumber")]
        public double SortingNumber { get; set; }

        [ProtoMember(6, IsRequired = true, Name = @"expanded")]
        public bool Expanded { get; set; }

        [ProtoMember(7, IsRequired = true, Name = @"isDefault")]
        public bool IsDefault { get; set; }

        /// <summary>
        /// Nullable backing field. Unset reads as false, so a category that never set this flag
        /// looks the same as one set to false unless ShouldSerializeIsDomEnabled is checked.
        /// </summary>
        private bool? __pbn__IsDomEnabled;
        [ProtoMember(8, Name = @"isDomEnabled")]
        public bool IsDomEnabled
        {
            get => __pbn__IsDomEnabled ?? default;
            set => __pbn__IsDomEnabled = value;
        }
        public bool ShouldSerializeIsDomEnabled() => __pbn__IsDomEnabled != null;
        /// <summary>
        /// Stores null, not false, so the flag becomes absent from the wire again.
        /// </summary>
        public void ResetIsDomEnabled() => __pbn__IsDomEnabled = default;

        /// <summary>
        /// Only IsDomEnabled is passed with a presence flag, because it is the only optional field.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger) => protoLogger
            .Property(Id, nameof(Id))
            .Property(Name, nameof(Name))
            .Property(AssetClassId, nameof(AssetClassId))
            .Property(Color, nameof(Color))
            .Property(Expanded, nameof(Expanded))
            .Property(IsDefault, nameof(IsDefault))
            .Property(SortingNumber, nameof(SortingNumber))
            .Property(IsDomEnabled, ShouldSerializeIsDomEnabled(), nameof(IsDomEnabled));

        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }
}
