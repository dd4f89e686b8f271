/*
 * Serializes an asset record: a required id and name, then an optional display name, digits,
 * description, type and three flags. Each optional member keeps a nullable backing field, so
 * protobuf-net writes only the members that were assigned. The getters hide absence by returning
 * "", 0, false or the enum's zero value.
 */
using System.ComponentModel;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// An asset (currency, metal, index unit...) that symbols are quoted in.
    /// </summary>
    [ProtoContract]
    public class ProtoAsset : IExtensible
    {
        /// <summary>
        /// Holds any wire fields that this class does not declare, so they survive a read followed
        /// by a rewrite.
        /// </summary>
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// The id and name are required, so protobuf-net always writes them; Name starts as null
        /// because it has no default.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"assetId")]
        public long AssetId { get; set; }

        [ProtoMember(2, IsRequired = true, Name = @"name")]
        public string Name { get; set; }

        private string __pbn__DisplayName;
        [ProtoMember(3, Name = @"displayName")]
        [DefaultValue("")]
        public string DisplayName
        {
            // An unset display name reads as ""; ShouldSerializeDisplayName tells that apart from
            // an assigned empty string.
            get => __pbn__DisplayName ?? "";
            set => __pbn__DisplayName = value;
        }
        public bool ShouldSerializeDisplayName() => __pbn__DisplayName != null;
        public void ResetDisplayName() => __pbn__DisplayName = null;

        private int? __pbn__Digits;
        [ProtoMember(4, Name = @"digits")]
        public int Digits
        {
            // Reads 0 both when unset and when 0 was set; check ShouldSerializeDigits to tell them
            // apart.
            get => __pbn__Digits ?? default;
            set => __pbn__Digits = value;
        }
        public bool ShouldSerializeDigits() => __pbn__Digits != null;
        public void ResetDigits() => __pbn__Digits = null;

        private string __pbn__Description;
        [ProtoMember(5, Name = @"description")]
        [DefaultValue("")]
        public string Description
        {
            get => __pbn__Description ?? "";
            set => __pbn__Description = value;
        }
        public bool ShouldSerializeDescription() => __pbn__Description != null;
        public void ResetDescription() => __pbn__Description = null;

        private ProtoAssetType? __pbn__Type;
        [ProtoMember(6, Name = @"type")]
        public ProtoAssetType Type
        {
            // While unset, this yields ProtoAssetType's zero value and field 6 is left out.
            get => __pbn__Type ?? default;
            set => __pbn__Type = value;
        }
        public bool ShouldSerializeType() => __pbn__Type != null;
        public void ResetType() => __pbn__Type = null;

        private bool? __pbn__DepositAsset;
        /// <summary>
        /// The three flags follow one rule: they read false while unset, and assigning false still
        /// writes them. For example, DepositAsset = false makes ShouldSerializeDepositAsset true.
        /// </summary>
        [ProtoMember(7, Name = @"depositAsset")]
        public bool DepositAsset
        {
            get => __pbn__DepositAsset ?? default;
            set => __pbn__DepositAsset = value;
        }
        public bool ShouldSerializeDepositAsset() => __pbn__DepositAsset != null;
        public void ResetDepositAsset() => __pbn__DepositAsset = null;

        private bool? __pbn__Depositable;
        [ProtoMember(8, Name = @"depositable")]
        public bool Depositable
        {
            get => __pbn__Depositable ?? default;
            set => __pbn__Depositable = value;
        }
        public bool ShouldSerializeDepositable() => __pbn__Depositable != null;
        public void ResetDepositable() => __pbn__Depositable = null;

        private bool? __pbn__Major;
        [ProtoMember(9, Name = @"major")]
        public bool Major
        {
            get => __pbn__Major ?? default;
            set => __pbn__Major = value;
        }
        public bool ShouldSerializeMajor() => __pbn__Major != null;
        public void ResetMajor() => __pbn__Major = null;
    }
}
