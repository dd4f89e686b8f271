/*
 * Describes a trading account and its owner as a protobuf message. The trader id, login, group,
 * balance and deposit asset are required. Everything else is optional, with a nullable backing
 * field recording whether it was set. Money amounts are scaled integers whose scale comes from
 * MoneyDigits, which the class also exposes through IProtoMoneyDigits, and Id returns TraderId so
 * that code keyed on IId can index traders. Absent fields read as 0, false, the enum's 0 value or
 * an empty string, so presence can be read only through the ShouldSerialize methods.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using Core.Framework.Extension.Connection;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// A trading account with its owner's details. Money is in units of 10^-MoneyDigits, leverage in cents.
    /// </summary>
    [ProtoContract]
    public class ProtoTrader : IExtensible, IId, IProtoMoneyDigits
    {
        /// <summary>
        /// Keeps wire fields this contract doesn't know, so they are preserved when a trader is
        /// read and rewritten; the store is created only when createIfMissing is true.
        /// </summary>
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// The five required fields are written on every serialization, even when they hold 0.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"traderId")]
        public long TraderId { get; set; }

        /// <summary>
        /// Login is a separate required number from TraderId, and Id uses TraderId, not Login.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"login")]
        public long Login { get; set; }

        [ProtoMember(3, IsRequired = true, Name = @"groupId")]
        public long GroupId { get; set; }

        /// <summary>
        /// Balance is scaled by MoneyDigits: with Balance 123456 and MoneyDigits 2, the amount is
        /// 1234.56.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = @"balance")]
        public long Balance { get; set; }

        /// <summary>
        /// This field is optional and reads 0 when unset. ShouldSerializeBalanceVersion reports
        /// whether field 5 will be written, and ResetBalanceVersion makes it absent again. The
        /// other nullable fields below work the same way, each with its own pair of methods.
        /// </summary>
        private long? __pbn__BalanceVersion;
        [ProtoMember(5, Name = @"balanceVersion")]
        public long BalanceVersion
        {
            get => __pbn__BalanceVersion ?? default;
            set => __pbn__BalanceVersion = value;
        }
        public bool ShouldSerializeBalanceVersion() => __pbn__BalanceVersion != null;
        public void ResetBalanceVersion() => __pbn__BalanceVersion = null;

        [ProtoMember(6, IsRequired = true, Name = @"depositAssetId")]
        public long DepositAssetId { get; set; }

        /// <summary>
        /// The value is in cents, so 50000 stands for a leverage of 500. When unset it reads 0,
        /// which can be told apart from a stored 0 only through ShouldSerializeLeverageInCents.
        /// </summary>
        private long? __pbn__LeverageInCents;
        [ProtoMember(7, Name = @"leverageInCents")]
        public long LeverageInCents
        {
            get => __pbn__LeverageInCents ?? default;
            set => __pbn__LeverageInCents = value;
        }
        public bool ShouldSerializeLeverageInCents() => __pbn__LeverageInCents != null;
        public void ResetLeverageInCents() => __pbn__LeverageInCents = null;

        /// <summary>
        /// This is stored as given; its name states no scale, and this class converts neither it
        /// nor LeverageInCents.
        /// </summary>
        private long? __pbn__MaxLeverage;
        [ProtoMember(8, Name = @"maxLeverage")]
        public long MaxLeverage
        {
            get => __pbn__MaxLeverage ?? default;
            set => __pbn__MaxLeverage = value;
        }
        public bool ShouldSerializeMaxLeverage() => __pbn__MaxLeverage != null;
        public void ResetMaxLeverage() => __pbn__MaxLeverage = null;

        /// <summary>
        /// For the optional enums, the getter falls back to default(T), the value 0. An unset
        /// AccountType therefore reads the same as one explicitly set to 0 and differs only in
        /// ShouldSerializeAccountType.
        /// </summary>
        private ProtoAccountType? __pbn__AccountType;
        [ProtoMember(9, Name = @"accountType")]
        public ProtoAccountType AccountType
        {
            get => __pbn__AccountType ?? default;
            set => __pbn__AccountType = value;
        }
        public bool ShouldSerializeAccountType() => __pbn__AccountType != null;
        public void ResetAccountType() => __pbn__AccountType = null;

        /// <summary>
        /// AccessRights uses the same fallback, so an unset value reads as its enum's 0 value and
        /// is not written.
        /// </summary>
        private ProtoAccessRights? __pbn__AccessRights;
        [ProtoMember(10, Name = @"accessRights")]
        public ProtoAccessRights AccessRights
        {
            get => __pbn__AccessRights ?? default;
            set => __pbn__AccessRights = value;
        }
        public bool ShouldSerializeAccessRights() => __pbn__AccessRights != null;
        public void ResetAccessRights() => __pbn__AccessRights = null;

        /// <summary>
        /// This is a three-state flag (unset, false or true), and unset reads as false.
        /// </summary>
        private bool? __pbn__IntroducingBroker;
        [ProtoMember(11, Name = @"introducingBroker")]
        public bool IntroducingBroker
        {
            get => __pbn__IntroducingBroker ?? default;
            set => __pbn__IntroducingBroker = value;
        }
        public bool ShouldSerializeIntroducingBroker() => __pbn__IntroducingBroker != null;
        public void ResetIntroducingBroker() => __pbn__IntroducingBroker = null;

        private long? __pbn__IbBonus;
        [ProtoMember(12, Name = @"ibBonus")]
        public long IbBonus
        {
            get => __pbn__IbBonus ?? default;
            set => __pbn__IbBonus = value;
        }
        public bool ShouldSerializeIbBonus() => __pbn__IbBonus != null;
        public void ResetIbBonus() => __pbn__IbBonus = null;

        private long? __pbn__ManagerBonus;
        [ProtoMember(13, Name = @"managerBonus")]
        public long ManagerBonus
        {
            get => __pbn__ManagerBonus ?? default;
            set => __pbn__ManagerBonus = value;
        }
        public bool ShouldSerializeManagerBonus() => __pbn__ManagerBonus != null;
        public void ResetManagerBonus() => __pbn__ManagerBonus = null;

        private bool? __pbn__SwapFree;
        [ProtoMember(14, Name = @"swapFree")]
        public bool SwapFree
        {
            get => __pbn__SwapFree ?? default;
            set => __pbn__SwapFree = value;
        }
        public bool ShouldSerializeSwapFree() => __pbn__SwapFree != null;
        public void ResetSwapFree() => __pbn__SwapFree = null;

        /// <summary>
        /// On the wire, IsLimitedRisk is independent of the two margin enums that follow. Nothing
        /// in this class ties them together, so any consistency between them is left to the code
        /// that fills the message.
        /// </summary>
        private bool? __pbn__IsLimitedRisk;
        [ProtoMember(15, Name = @"isLimitedRisk")]
        public bool IsLimitedRisk
        {
            get => __pbn__IsLimitedRisk ?? default;
            set => __pbn__IsLimitedRisk = value;
        }
        public bool ShouldSerializeIsLimitedRisk() => __pbn__IsLimitedRisk != null;
        public void ResetIsLimitedRisk() => __pbn__IsLimitedRisk = null;

        /// <summary>
        /// When unset, this reads as the enum's 0 value, the same as AccountType.
        /// </summary>
        private ProtoTotalMarginCalculationType? __pbn__TotalMarginCalculationType;
        [ProtoMember(16, Name = @"totalMarginCalculationType")]
        public ProtoTotalMarginCalculationType TotalMarginCalculationType
        {
            get => __pbn__TotalMarginCalculationType ?? default;
            set => __pbn__TotalMarginCalculationType = value;
        }
        public bool ShouldSerializeTotalMarginCalculationType() => __pbn__TotalMarginCalculationType != null;
        public void ResetTotalMarginCalculationType() => __pbn__TotalMarginCalculationType = null;

        private ProtoLimitedRiskMarginCalculationStrategy? __pbn__LimitedRiskMarginCalculationStrategy;
        [ProtoMember(17, Name = @"limitedRiskMarginCalculationStrategy")]
        public ProtoLimitedRiskMarginCalculationStrategy LimitedRiskMarginCalculationStrategy
        {
            get => __pbn__LimitedRiskMarginCalculationStrategy ?? default;
            set => __pbn__LimitedRiskMarginCalculationStrategy = value;
        }
        public bool ShouldSerializeLimitedRiskMarginCalculationStrategy() => __pbn__LimitedRiskMarginCalculationStrategy != null;
        public void ResetLimitedRiskMarginCalculationStrategy() => __pbn__LimitedRiskMarginCalculationStrategy = null;

        /// <summary>
        /// This is three-state like IntroducingBroker, with unset reading as false.
        /// </summary>
        private bool? __pbn__SendOwnStatement;
        [ProtoMember(18, Name = @"sendOwnStatement")]
        public bool SendOwnStatement
        {
            get => __pbn__SendOwnStatement ?? default;
            set => __pbn__SendOwnStatement = value;
        }
        public bool ShouldSerializeSendOwnStatement() => __pbn__SendOwnStatement != null;
        public void ResetSendOwnStatement() => __pbn__SendOwnStatement = null;

        /// <summary>
        /// This optional timestamp reads 0 when never set.
        /// </summary>
        private long? __pbn__RegistrationTimestamp;
        [ProtoMember(19, Name = @"registrationTimestamp")]
        public long RegistrationTimestamp
        {
            get => __pbn__RegistrationTimestamp ?? default;
            set => __pbn__RegistrationTimestamp = value;
        }
        public bool ShouldSerializeRegistrationTimestamp() => __pbn__RegistrationTimestamp != null;
        public void ResetRegistrationTimestamp() => __pbn__RegistrationTimestamp = null;

        /// <summary>
        /// The owner's details are optional strings that read as an empty string when unset.
        /// Assigning an empty string still marks them present and writes them.
        /// </summary>
        private string __pbn__Name;
        [ProtoMember(20, Name = @"name")]
        [DefaultValue("")]
        public string Name
        {
            get => __pbn__Name ?? "";
            set => __pbn__Name = value;
        }
        public bool ShouldSerializeName() => __pbn__Name != null;
        public void ResetName() => __pbn__Name = null;

        private string __pbn__LastName;
        [ProtoMember(21, Name = @"lastName")]
        [DefaultValue("")]
        public string LastName
        {
            get => __pbn__LastName ?? "";
            set => __pbn__LastName = value;
        }
        public bool ShouldSerializeLastName() => __pbn__LastName != null;
        public void ResetLastName() => __pbn__LastName = null;

        private string __pbn__Email;
        [ProtoMember(22, Name = @"email")]
        [DefaultValue("")]
        public string Email
        {
            get => __pbn__Email ?? "";
            set => __pbn__Email = value;
        }
        public bool ShouldSerializeEmail() => __pbn__Email != null;
        public void ResetEmail() => __pbn__Email = null;

        private string __pbn__Phone;
        [ProtoMember(23, Name = @"phone")]
        [DefaultValue("")]
        public string Phone
        {
            get => __pbn__Phone ?? "";
            set => __pbn__Phone = value;
        }
        public bool ShouldSerializePhone() => __pbn__Phone != null;
        public void ResetPhone() => __pbn__Phone = null;

        private string __pbn__Address;
        [ProtoMember(24, Name = @"address")]
        [DefaultValue("")]
        public string Address
        {
            get => __pbn__Address ?? "";
            set => __pbn__Address = value;
        }
        public bool ShouldSerializeAddress() => __pbn__Address != null;
        public void ResetAddress() => __pbn__Address = null;

        private string __pbn__City;
        [ProtoMember(25, Name = @"city")]
        [DefaultValue("")]
        public string City
        {
            get => __pbn__City ?? "";
            set => __pbn__City = value;
        }
        public bool ShouldSerializeCity() => __pbn__City != null;
        public void ResetCity() => __pbn__City = null;

        private string __pbn__ZipCode;
        [ProtoMember(26, Name = @"zipCode")]
        [DefaultValue("")]
        public string ZipCode
        {
            get => __pbn__ZipCode ?? "";
            set => __pbn__ZipCode = value;
        }
        public bool ShouldSerializeZipCode() => __pbn__ZipCode != null;
        public void ResetZipCode() => __pbn__ZipCode = null;

        /// <summary>
        /// CountryId reads 0 when absent, and only ShouldSerializeCountryId distinguishes that from
        /// a stored 0.
        /// </summary>
        private long? __pbn__CountryId;
        [ProtoMember(27, Name = @"countryId")]
        public long CountryId
        {
            get => __pbn__CountryId ?? default;
            set => __pbn__CountryId = value;
        }
        public bool ShouldSerializeCountryId() => __pbn__CountryId != null;
        public void ResetCountryId() => __pbn__CountryId = null;

        /// <summary>
        /// Sets the scale of the money fields: an amount a stands for a / 10^MoneyDigits. When
        /// absent, the getter returns 0, which would read Balance 123456 as 123456 whole units
        /// rather than 1234.56 at two digits.
        /// </summary>
        private uint? __pbn__MoneyDigits;
        [ProtoMember(28, Name = @"moneyDigits")]
        public uint MoneyDigits
        {
            get => __pbn__MoneyDigits ?? default;
            set => __pbn__MoneyDigits = value;
        }
        public bool ShouldSerializeMoneyDigits() => __pbn__MoneyDigits != null;
        public void ResetMoneyDigits() => __pbn__MoneyDigits = null;

        /// <summary>
        /// Lets IId consumers key traders by TraderId; the property is read-only and recomputed on
        /// each access.
        /// </summary>
        public long Id => TraderId;
    }
}
