/*
 * Describes one trading account. Four required identifiers are always written, followed by
 * optional fields for naming, money, broker, flags, timestamps and status. Every optional field
 * follows one presence pattern: a nullable backing field and a getter that turns absence into an
 * empty string, false or 0. ShouldSerializeX lets protobuf-net write only present fields, and
 * ResetX makes a field absent again. ProtoCHPellaroTraderAccountListRes carries these in a list,
 * and MoneyDigits is also exposed through IProtoMoneyDigits.
 */
using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.CId.Messages
{
    /// <summary>
    /// A trading account linked to a user; Balance is in units of 10^-MoneyDigits.
    /// </summary>
    [ProtoContract]
    public class ProtoCHPellaroTraderAccount : IExtensible, IProtoMoneyDigits
    {
        private IExtension __pbn__extensionData;
        /// <summary>
        /// Unknown fields from the wire are stored here and written back on the next serialize, so
        /// a newer sender's extra fields survive a pass through this class.
        /// </summary>
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = "pellaroTraderAccountId", IsRequired = true)]
        public long PellaroTraderAccountId { get; set; }

        [ProtoMember(2, Name = "traderLogin", IsRequired = true)]
        public long TraderLogin { get; set; }

        /// <summary>
        /// PlantId and Environment are required strings with no empty fallback; they stay null
        /// until assigned.
        /// </summary>
        [ProtoMember(3, Name = "plantId", IsRequired = true)]
        public string PlantId { get; set; }

        [ProtoMember(4, Name = "environment", IsRequired = true)]
        public string Environment { get; set; }

        private string __pbn__AccountName;
        [ProtoMember(5, Name = "accountName")]
        [DefaultValue("")]
        public string AccountName { get => this.__pbn__AccountName ?? ""; set => this.__pbn__AccountName = value; }
        public bool ShouldSerializeAccountName() => this.__pbn__AccountName != null;
        public void ResetAccountName() => this.__pbn__AccountName = null;

        private long? __pbn__Balance;
        [ProtoMember(6, Name = "balance")]
        public long Balance { get => this.__pbn__Balance ?? default; set => this.__pbn__Balance = value; }
        public bool ShouldSerializeBalance() => this.__pbn__Balance != null;
        public void ResetBalance() => this.__pbn__Balance = null;

        private uint? __pbn__MoneyDigits;
        [ProtoMember(7, Name = "moneyDigits")]
        public uint MoneyDigits { get => this.__pbn__MoneyDigits ?? default; set => this.__pbn__MoneyDigits = value; }
        public bool ShouldSerializeMoneyDigits() => this.__pbn__MoneyDigits != null;
        public void ResetMoneyDigits() => this.__pbn__MoneyDigits = null;

        private bool? __pbn__Online;
        /// <summary>
        /// This and the other boolean flags below read false when absent, so a false getter result
        /// does not prove the sender set it.
        /// </summary>
        [ProtoMember(8, Name = "online")]
        public bool Online { get => this.__pbn__Online ?? default; set => this.__pbn__Online = value; }
        public bool ShouldSerializeOnline() => this.__pbn__Online != null;
        public void ResetOnline() => this.__pbn__Online = null;

        private string __pbn__BrokerName;
        [ProtoMember(9, Name = "brokerName")]
        [DefaultValue("")]
        public string BrokerName { get => this.__pbn__BrokerName ?? ""; set => this.__pbn__BrokerName = value; }
        public bool ShouldSerializeBrokerName() => this.__pbn__BrokerName != null;
        public void ResetBrokerName() => this.__pbn__BrokerName = null;

        private string __pbn__BrokerTitle;
        [ProtoMember(10, Name = "brokerTitle")]
        [DefaultValue("")]
        public string BrokerTitle { get => this.__pbn__BrokerTitle ?? ""; set => this.__pbn__BrokerTitle = value; }
        public bool ShouldSerializeBrokerTitle() => this.__pbn__BrokerTitle != null;
        public void ResetBrokerTitle() => this.__pbn__BrokerTitle = null;

        private string __pbn__DepositCurrency;
        [ProtoMember(11, Name = "depositCurrency")]
        [DefaultValue("")]
        public string DepositCurrency { get => this.__pbn__DepositCurrency ?? ""; set => this.__pbn__DepositCurrency = value; }
        public bool ShouldSerializeDepositCurrency() => this.__pbn__DepositCurrency != null;
        public void ResetDepositCurrency() => this.__pbn__DepositCurrency = null;

        private uint? __pbn__DepositCurrencyDigits;
        /// <summary>
        /// Also a uint like MoneyDigits; absent reads as 0.
        /// </summary>
        [ProtoMember(12, Name = "depositCurrencyDigits")]
        public uint DepositCurrencyDigits { get => this.__pbn__DepositCurrencyDigits ?? default; set => this.__pbn__DepositCurrencyDigits = value; }
        public bool ShouldSerializeDepositCurrencyDigits() => this.__pbn__DepositCurrencyDigits != null;
        public void ResetDepositCurrencyDigits() => this.__pbn__DepositCurrencyDigits = null;

        private int? __pbn__Leverage;
        /// <summary>
        /// Stored as a signed int, so negative values pass through unchanged; absent reads as 0.
        /// </summary>
        [ProtoMember(13, Name = "leverage")]
        public int Leverage { get => this.__pbn__Leverage ?? default; set => this.__pbn__Leverage = value; }
        public bool ShouldSerializeLeverage() => this.__pbn__Leverage != null;
        public void ResetLeverage() => this.__pbn__Leverage = null;

        private bool? __pbn__Live;
        [ProtoMember(14, Name = "live")]
        public bool Live { get => this.__pbn__Live ?? default; set => this.__pbn__Live = value; }
        public bool ShouldSerializeLive() => this.__pbn__Live != null;
        public void ResetLive() => this.__pbn__Live = null;

        private long? __pbn__TraderRegistrationTimestamp;
        /// <summary>
        /// Absent reads as 0. Only ShouldSerializeTraderRegistrationTimestamp tells a missing
        /// timestamp from an explicit 0.
        /// </summary>
        [ProtoMember(15, Name = "traderRegistrationTimestamp")]
        public long TraderRegistrationTimestamp { get => this.__pbn__TraderRegistrationTimestamp ?? default; set => this.__pbn__TraderRegistrationTimestamp = value; }
        public bool ShouldSerializeTraderRegistrationTimestamp() => this.__pbn__TraderRegistrationTimestamp != null;
        public void ResetTraderRegistrationTimestamp() => this.__pbn__TraderRegistrationTimestamp = null;

        private ProtoCHTraderAccountType? __pbn__TraderAccountType;
        /// <summary>
        /// When absent, the getter returns the enum's zero value.
        /// </summary>
        [ProtoMember(16, Name = "traderAccountType")]
        public ProtoCHTraderAccountType TraderAccountType { get => this.__pbn__TraderAccountType ?? default; set => this.__pbn__TraderAccountType = value; }
        public bool ShouldSerializeTraderAccountType() => this.__pbn__TraderAccountType != null;
        public void ResetTraderAccountType() => this.__pbn__TraderAccountType = null;

        private ProtoCHPellaroTraderAccountStatus? __pbn__AccountStatus;
        [ProtoMember(17, Name = "accountStatus")]
        public ProtoCHPellaroTraderAccountStatus AccountStatus { get => this.__pbn__AccountStatus ?? default; set => this.__pbn__AccountStatus = value; }
        public bool ShouldSerializeAccountStatus() => this.__pbn__AccountStatus != null;
        public void ResetAccountStatus() => this.__pbn__AccountStatus = null;

        private ProtoCHTraderAccountAccessRights? __pbn__AccountAccessRights;
        [ProtoMember(18, Name = "accountAccessRights")]
        public ProtoCHTraderAccountAccessRights AccountAccessRights { get => this.__pbn__AccountAccessRights ?? default; set => this.__pbn__AccountAccessRights = value; }
        public bool ShouldSerializeAccountAccessRights() => this.__pbn__AccountAccessRights != null;
        public void ResetAccountAccessRights() => this.__pbn__AccountAccessRights = null;

        private bool? __pbn__SwapFree;
        [ProtoMember(19, Name = "swapFree")]
        public bool SwapFree { get => this.__pbn__SwapFree ?? default; set => this.__pbn__SwapFree = value; }
        public bool ShouldSerializeSwapFree() => this.__pbn__SwapFree != null;
        public void ResetSwapFree() => this.__pbn__SwapFree = null;

        private bool? __pbn__LimitedRisk;
        [ProtoMember(20, Name = "limitedRisk")]
        public bool LimitedRisk { get => this.__pbn__LimitedRisk ?? default; set => this.__pbn__LimitedRisk = value; }
        public bool ShouldSerializeLimitedRisk() => this.__pbn__LimitedRisk != null;
        public void ResetLimitedRisk() => this.__pbn__LimitedRisk = null;

        private long? __pbn__SubaccountOf;
        [ProtoMember(21, Name = "subaccountOf")]
        public long SubaccountOf { get => this.__pbn__SubaccountOf ?? default; set => this.__pbn__SubaccountOf = value; }
        public bool ShouldSerializeSubaccountOf() => this.__pbn__SubaccountOf != null;
        public void ResetSubaccountOf() => this.__pbn__SubaccountOf = null;

        private long? __pbn__TraderId;
        [ProtoMember(22, Name = "traderId")]
        public long TraderId { get => this.__pbn__TraderId ?? default; set => this.__pbn__TraderId = value; }
        public bool ShouldSerializeTraderId() => this.__pbn__TraderId != null;
        public void ResetTraderId() => this.__pbn__TraderId = null;

        private bool? __pbn__GroupEnabled;
        [ProtoMember(23, Name = "groupEnabled")]
        public bool GroupEnabled { get => this.__pbn__GroupEnabled ?? default; set => this.__pbn__GroupEnabled = value; }
        public bool ShouldSerializeGroupEnabled() => this.__pbn__GroupEnabled != null;
        public void ResetGroupEnabled() => this.__pbn__GroupEnabled = null;

        private bool? __pbn__IsFollowingDisabledInGroup;
        [ProtoMember(24, Name = "isFollowingDisabledInGroup")]
        public bool IsFollowingDisabledInGroup { get => this.__pbn__IsFollowingDisabledInGroup ?? default; set => this.__pbn__IsFollowingDisabledInGroup = value; }
        public bool ShouldSerializeIsFollowingDisabledInGroup() => this.__pbn__IsFollowingDisabledInGroup != null;
        public void ResetIsFollowingDisabledInGroup() => this.__pbn__IsFollowingDisabledInGroup = null;

        private bool? __pbn__IsHidden;
        [ProtoMember(25, Name = "isHidden")]
        public bool IsHidden { get => this.__pbn__IsHidden ?? default; set => this.__pbn__IsHidden = value; }
        /// <summary>
        /// Field numbers 1 to 25 are taken. A new member needs an unused number, and readers
        /// without it keep its bytes in the extension store.
        /// </summary>
        public bool ShouldSerializeIsHidden() => this.__pbn__IsHidden != null;
        public void ResetIsHidden() => this.__pbn__IsHidden = null;
    }
}
