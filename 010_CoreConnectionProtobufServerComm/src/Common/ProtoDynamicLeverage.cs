/*
 * Describes a dynamic leverage as a protobuf-net contract: a required id and name, an optional
 * description, and a list of ProtoDynamicLeverageTier entries that the serializer appends in read
 * order. Id exposes LeverageId for IId.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Core.Framework.Extension.Connection;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// Leverage that falls as the traded volume grows, tier by tier.
    /// </summary>
    [ProtoContract]
    public class ProtoDynamicLeverage : IExtensible, IId
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, IsRequired = true, Name = @"leverageId")]
        public long LeverageId { get; set; }

        [ProtoMember(2, IsRequired = true, Name = @"name")]
        public string Name { get; set; }

        private string __pbn__Description;
        [ProtoMember(3, Name = @"description")]
        [DefaultValue("")]
        public string Description
        {
            // An unset description reads as an empty string, never null.
            get => __pbn__Description ?? "";
            set => __pbn__Description = value;
        }
        public bool ShouldSerializeDescription() => __pbn__Description != null;
        public void ResetDescription() => __pbn__Description = null;

        /// <summary>
        /// Starts as an empty list and has no setter, so callers add to it rather than replace it.
        /// An empty list writes nothing for field 4.
        /// </summary>
        [ProtoMember(4, Name = @"tiers")]
        public List<ProtoDynamicLeverageTier> Tiers { get; } = new List<ProtoDynamicLeverageTier>();

        public long Id => LeverageId;
    }
}
