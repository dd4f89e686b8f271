/*
 * Describes a trader group as a protobuf-net message: a required GroupId, optional margin, bonus,
 * dealing and stream settings with presence tracking, and a list of dynamic commissions. GroupId
 * is also exposed as Id to satisfy IId. Every optional scalar follows one pattern: a nullable
 * backing field, a getter that yields the type's default when unset, a ShouldSerialize method that
 * protobuf-net checks before writing, and a Reset method that makes the field absent again.
 */
using System.Collections.Generic;
using Core.Framework.Extension.Connection;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// A group of traders sharing trading settings.
    /// </summary>
    [ProtoContract]
    public class ProtoGroup : IExtensible, IId
    {
        /// <summary>
        /// Keeps unknown fields read from the wire so they are written back unchanged.
        /// </summary>
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Required and always written, even when 0; Id below returns this same value.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"groupId")]
        public long GroupId { get; set; }

        private double? __pbn__MarginStopout;
        [ProtoMember(2, Name = @"marginStopout")]
        public double MarginStopout
        {
            // An unset stopout reads 0.0, which looks like a real setting;
            // ShouldSerializeMarginStopout tells whether a value was actually received or
            // assigned.
            get => __pbn__MarginStopout ?? default;
            set => __pbn__MarginStopout = value;
        }
        public bool ShouldSerializeMarginStopout() => __pbn__MarginStopout != null;
        public void ResetMarginStopout() => __pbn__MarginStopout = null;

        private bool? __pbn__BonusConvertLots;
        [ProtoMember(3, Name = @"bonusConvertLots")]
        public bool BonusConvertLots
        {
            // Unset reads false; assigning false still marks the field present and gets it
            // written.
            get => __pbn__BonusConvertLots ?? default;
            set => __pbn__BonusConvertLots = value;
        }
        public bool ShouldSerializeBonusConvertLots() => __pbn__BonusConvertLots != null;
        public void ResetBonusConvertLots() => __pbn__BonusConvertLots = null;

        private long? __pbn__BonusConversionRate;
        [ProtoMember(4, Name = @"bonusConversionRate")]
        public long BonusConversionRate
        {
            // Unset reads 0, and only ShouldSerializeBonusConversionRate tells that apart from a
            // sent 0.
            get => __pbn__BonusConversionRate ?? default;
            set => __pbn__BonusConversionRate = value;
        }
        public bool ShouldSerializeBonusConversionRate() => __pbn__BonusConversionRate != null;
        public void ResetBonusConversionRate() => __pbn__BonusConversionRate = null;

        private long? __pbn__BonusConversionRateLots;
        [ProtoMember(5, Name = @"bonusConversionRateLots")]
        public long BonusConversionRateLots
        {
            get => __pbn__BonusConversionRateLots ?? default;
            set => __pbn__BonusConversionRateLots = value;
        }
        public bool ShouldSerializeBonusConversionRateLots() => __pbn__BonusConversionRateLots != null;
        public void ResetBonusConversionRateLots() => __pbn__BonusConversionRateLots = null;

        /// <summary>
        /// Never null and has no setter: protobuf-net adds each received commission to this list,
        /// and callers change it in place.
        /// </summary>
        [ProtoMember(6, Name = @"dynamicCommission")]
        public List<ProtoDynamicCommission> DynamicCommission { get; } = new List<ProtoDynamicCommission>();

        private bool? __pbn__IsDealingDesk;
        [ProtoMember(7, Name = @"isDealingDesk")]
        public bool IsDealingDesk
        {
            // Example: a group read from a message without field 7 gives IsDealingDesk false and
            // ShouldSerializeIsDealingDesk false; after setting it to false, the getter still
            // gives false but ShouldSerialize gives true, so the field is written.
            get => __pbn__IsDealingDesk ?? default;
            set => __pbn__IsDealingDesk = value;
        }
        public bool ShouldSerializeIsDealingDesk() => __pbn__IsDealingDesk != null;
        public void ResetIsDealingDesk() => __pbn__IsDealingDesk = null;

        private long? __pbn__PriceStreamId;
        [ProtoMember(8, Name = @"priceStreamId")]
        public long PriceStreamId
        {
            get => __pbn__PriceStreamId ?? default;
            set => __pbn__PriceStreamId = value;
        }
        public bool ShouldSerializePriceStreamId() => __pbn__PriceStreamId != null;
        public void ResetPriceStreamId() => __pbn__PriceStreamId = null;

        private long? __pbn__LegalEntityId;
        [ProtoMember(9, Name = @"legalEntityId")]
        public long LegalEntityId
        {
            get => __pbn__LegalEntityId ?? default;
            set => __pbn__LegalEntityId = value;
        }
        public bool ShouldSerializeLegalEntityId() => __pbn__LegalEntityId != null;
        public void ResetLegalEntityId() => __pbn__LegalEntityId = null;

        private bool? __pbn__IsFakeSpreadBetting;
        [ProtoMember(10, Name = @"isFakeSpreadBetting")]
        public bool IsFakeSpreadBetting
        {
            get => __pbn__IsFakeSpreadBetting ?? default;
            set => __pbn__IsFakeSpreadBetting = value;
        }
        public bool ShouldSerializeIsFakeSpreadBetting() => __pbn__IsFakeSpreadBetting != null;
        public void ResetIsFakeSpreadBetting() => __pbn__IsFakeSpreadBetting = null;

        /// <summary>
        /// Read-only alias used for IId; it has no setter, so changes go through GroupId.
        /// </summary>
        public long Id => GroupId;
    }
}
