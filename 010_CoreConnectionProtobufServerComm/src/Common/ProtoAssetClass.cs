/*
 * Serializes an asset class record with a required id and an optional name, sorting number and
 * default lots flag. Each optional member is kept in a nullable backing field, so only the members
 * that were assigned are written.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// A group of symbols and its default trading in lots.
    /// </summary>
    [ProtoContract]
    public class ProtoAssetClass : IExtensible
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, IsRequired = true, Name = @"id")]
        public long Id { get; set; }

        private string __pbn__Name;
        [ProtoMember(2, Name = @"name")]
        [DefaultValue("")]
        public string Name
        {
            // Returns "" while unset; ShouldSerializeName tells that apart from an assigned empty
            // name.
            get => __pbn__Name ?? "";
            set => __pbn__Name = value;
        }
        public bool ShouldSerializeName() => __pbn__Name != null;
        public void ResetName() => __pbn__Name = null;

        private double? __pbn__SortingNumber;
        /// <summary>
        /// Stored as a double, so fractional sort keys such as 1.5 can be carried; it reads 0.0
        /// when unset.
        /// </summary>
        [ProtoMember(3, Name = @"sortingNumber")]
        public double SortingNumber
        {
            get => __pbn__SortingNumber ?? default;
            set => __pbn__SortingNumber = value;
        }
        public bool ShouldSerializeSortingNumber() => __pbn__SortingNumber != null;
        public void ResetSortingNumber() => __pbn__SortingNumber = null;

        private bool? __pbn__DefaultLots;
        [ProtoMember(4, Name = @"defaultLots")]
        public bool DefaultLots
        {
            // Reads false when unset; assigning false still puts field 4 on the wire.
            get => __pbn__DefaultLots ?? default;
            set => __pbn__DefaultLots = value;
        }
        public bool ShouldSerializeDefaultLots() => __pbn__DefaultLots != null;
        public void ResetDefaultLots() => __pbn__DefaultLots = null;
    }
}
