/*
 * Holds a symbol in short form for the symbol list. Id, Name and Enabled are required and always
 * written. The remaining fields are optional nullable values with ShouldSerialize and Reset pairs,
 * plus a tag list that is never null.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.Server.Interfaces;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// A symbol in short form, as the symbol lists show it.
    /// </summary>
    [ProtoContract]
    public class ProtoLightSymbol : IExtensible, IProtoSymbol
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, IsRequired = true, Name = @"id")]
        public long Id { get; set; }

        /// <summary>
        /// Name is required but has no fallback, unlike Description below. It reads null until it
        /// is assigned.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"name")]
        public string Name { get; set; }

        [ProtoMember(3, IsRequired = true, Name = @"enabled")]
        public bool Enabled { get; set; }

        /// <summary>
        /// Reads as "" when absent. Assigning null makes the field absent again.
        /// </summary>
        private string __pbn__Description;
        [ProtoMember(4, Name = @"description")]
        [DefaultValue("")]
        public string Description
        {
            get => __pbn__Description ?? "";
            set => __pbn__Description = value;
        }
        public bool ShouldSerializeDescription() => __pbn__Description != null;
        public void ResetDescription() => __pbn__Description = null;

        /// <summary>
        /// When absent this reads false, the same as an explicit false. ShouldSerializeFavorite
        /// tells the two apart.
        /// </summary>
        private bool? __pbn__Favorite;
        [ProtoMember(5, Name = @"favorite")]
        public bool Favorite
        {
            get => __pbn__Favorite ?? default;
            set => __pbn__Favorite = value;
        }
        public bool ShouldSerializeFavorite() => __pbn__Favorite != null;
        public void ResetFavorite() => __pbn__Favorite = null;

        /// <summary>
        /// When absent this reads 0.0, which cannot be told apart from a real sorting number of
        /// zero without ShouldSerializeSortingNumber.
        /// </summary>
        private double? __pbn__SortingNumber;
        [ProtoMember(6, Name = @"sortingNumber")]
        public double SortingNumber
        {
            get => __pbn__SortingNumber ?? default;
            set => __pbn__SortingNumber = value;
        }
        public bool ShouldSerializeSortingNumber() => __pbn__SortingNumber != null;
        public void ResetSortingNumber() => __pbn__SortingNumber = null;

        private long? __pbn__SymbolCategoryId;
        [ProtoMember(7, Name = @"symbolCategoryId")]
        public long SymbolCategoryId
        {
            get => __pbn__SymbolCategoryId ?? default;
            set => __pbn__SymbolCategoryId = value;
        }
        public bool ShouldSerializeSymbolCategoryId() => __pbn__SymbolCategoryId != null;
        public void ResetSymbolCategoryId() => __pbn__SymbolCategoryId = null;

        /// <summary>
        /// The list is created with the object and has no setter. Tags are added in place, and an
        /// empty list writes nothing.
        /// </summary>
        [ProtoMember(8, Name = @"tags")]
        public List<string> Tags { get; } = new List<string>();

        /// <summary>
        /// Typed int, while Id is long. When absent it reads 0.
        /// </summary>
        private int? __pbn__UnifiedSymbolId;
        [ProtoMember(9, Name = @"unifiedSymbolId")]
        public int UnifiedSymbolId
        {
            get => __pbn__UnifiedSymbolId ?? default;
            set => __pbn__UnifiedSymbolId = value;
        }
        public bool ShouldSerializeUnifiedSymbolId() => __pbn__UnifiedSymbolId != null;
        public void ResetUnifiedSymbolId() => __pbn__UnifiedSymbolId = null;
    }
}
