/*
 * Records one daily swap charge of a position. It holds a required creation timestamp and the
 * current and charged swap amounts, plus an optional deposit currency and an optional money-digits
 * count. The money-digits count is also exposed through IProtoMoneyDigits.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// One daily swap charge of a position.
    /// </summary>
    [ProtoContract]
    public class ProtoSwapCalculationRecord : IExtensible, IProtoMoneyDigits
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, IsRequired = true, Name = @"createTimestamp")]
        public long CreateTimestamp { get; set; }

        /// <summary>
        /// Both amounts are required signed longs, so they are always written and can hold negative
        /// values.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"currentSwap")]
        public long CurrentSwap { get; set; }

        [ProtoMember(3, IsRequired = true, Name = @"chargedSwap")]
        public long ChargedSwap { get; set; }

        /// <summary>
        /// Null means unset, and the getter returns an empty string instead.
        /// ShouldSerializeDepositCurrency, not the text, tells whether a currency was sent. Setting
        /// empty text still writes the field.
        /// </summary>
        private string __pbn__DepositCurrency;
        [ProtoMember(4, Name = @"depositCurrency")]
        [DefaultValue("")]
        public string DepositCurrency
        {
            get => __pbn__DepositCurrency ?? "";
            set => __pbn__DepositCurrency = value;
        }
        public bool ShouldSerializeDepositCurrency() => __pbn__DepositCurrency != null;
        public void ResetDepositCurrency() => __pbn__DepositCurrency = null;

        /// <summary>
        /// Unset reads 0, which looks the same as an explicit 0 digits unless
        /// ShouldSerializeMoneyDigits is checked.
        /// </summary>
        private uint? __pbn__MoneyDigits;
        [ProtoMember(5, Name = @"moneyDigits")]
        public uint MoneyDigits
        {
            get => __pbn__MoneyDigits ?? default;
            set => __pbn__MoneyDigits = value;
        }
        public bool ShouldSerializeMoneyDigits() => __pbn__MoneyDigits != null;
        public void ResetMoneyDigits() => __pbn__MoneyDigits = null;
    }
}
