/*
 * Defines the KYC profile message that ProtoCIDPellaroGetKycUserRes carries as its data field.
 * Fields 1 to 59 hold single values, field 60 holds a repeated document list, and fields 61 to 114
 * hold one bool flag each. Every single-valued member follows one pattern: a nullable backing
 * field records whether it was set, and the getter turns null into "", false, 0 or the enum's zero
 * value. ShouldSerializeX tells protobuf-net whether to write the member, and ResetX returns it to
 * unset. An explicit false or "" is therefore written and survives a round trip, while an unset
 * value is left out.
 */
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.CId.Messages
{
    /// <summary>
    /// The KYC profile of a user: the answers, the documents and, per answer, whether the broker accepted it (the *Valid flags).
    /// </summary>
    [ProtoContract]
    public class ProtoCIDPellaroKyc : IExtensible
    {
        /// <summary>
        /// Fields read from the wire whose numbers this class does not declare are kept in this
        /// store and written back on the next write, so they survive a decode and re-encode.
        /// </summary>
        private IExtension __pbn__extensionData;
        /// <summary>
        /// Delegates to Extensible.GetExtensionObject, which creates the store on first use only
        /// when createIfMissing is true.
        /// </summary>
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        /// <summary>
        /// A null backing field means unset. The getter turns null into "" so callers never see
        /// null, and ShouldSerializePlantId uses the null to skip writing field 1.
        /// </summary>
        private string __pbn__PlantId;
        [ProtoMember(1, Name = "plantId")]
        [DefaultValue("")]
        public string PlantId { get => this.__pbn__PlantId ?? ""; set => this.__pbn__PlantId = value; }
        /// <summary>
        /// Returns true once PlantId has been given any non-null value, even "". protobuf-net calls
        /// it by name before writing field 1.
        /// </summary>
        public bool ShouldSerializePlantId() => this.__pbn__PlantId != null;
        /// <summary>
        /// Puts PlantId back to unset. The getter then returns "" again, and field 1 is left out of
        /// the next write.
        /// </summary>
        public void ResetPlantId() => this.__pbn__PlantId = null;

        /// <summary>
        /// When Status is unset, the getter returns default, the zero value of
        /// ProtoCIDPellaroKycStatus. Only ShouldSerializeStatus can tell that apart from an
        /// explicit zero.
        /// </summary>
        private ProtoCIDPellaroKycStatus? __pbn__Status;
        [ProtoMember(2, Name = "status")]
        public ProtoCIDPellaroKycStatus Status { get => this.__pbn__Status ?? default; set => this.__pbn__Status = value; }
        public bool ShouldSerializeStatus() => this.__pbn__Status != null;
        public void ResetStatus() => this.__pbn__Status = null;

        private string __pbn__Email;
        /// <summary>
        /// For example, Email = "a@b" is written as tag (3 &lt;&lt; 3) | 2 = 26, then length 3,
        /// then the three bytes, five bytes in all.
        /// </summary>
        [ProtoMember(3, Name = "email")]
        [DefaultValue("")]
        public string Email { get => this.__pbn__Email ?? ""; set => this.__pbn__Email = value; }
        /// <summary>
        /// Presence is the only test here. An Email explicitly set to "" is still written, while an
        /// Email never set is not.
        /// </summary>
        public bool ShouldSerializeEmail() => this.__pbn__Email != null;
        public void ResetEmail() => this.__pbn__Email = null;

        /// <summary>
        /// First name and surname are separate fields, 4 and 5. Nothing here joins, trims or
        /// validates them.
        /// </summary>
        private string __pbn__FirstName;
        [ProtoMember(4, Name = "firstName")]
        [DefaultValue("")]
        public string FirstName { get => this.__pbn__FirstName ?? ""; set => this.__pbn__FirstName = value; }
        /// <summary>
        /// protobuf-net pairs ShouldSerializeFirstName with FirstName by exact name. If either is
        /// renamed without the other, presence no longer decides whether field 4 is written.
        /// </summary>
        public bool ShouldSerializeFirstName() => this.__pbn__FirstName != null;
        public void ResetFirstName() => this.__pbn__FirstName = null;

        private string __pbn__Surname;
        [ProtoMember(5, Name = "surname")]
        [DefaultValue("")]
        public string Surname { get => this.__pbn__Surname ?? ""; set => this.__pbn__Surname = value; }
        public bool ShouldSerializeSurname() => this.__pbn__Surname != null;
        public void ResetSurname() => this.__pbn__Surname = null;

        /// <summary>
        /// The date is stored as a plain string, and this class does no parsing or format check, so
        /// any text, including "", round-trips unchanged.
        /// </summary>
        private string __pbn__DateOfBirth;
        [ProtoMember(6, Name = "dateOfBirth")]
        [DefaultValue("")]
        public string DateOfBirth { get => this.__pbn__DateOfBirth ?? ""; set => this.__pbn__DateOfBirth = value; }
        public bool ShouldSerializeDateOfBirth() => this.__pbn__DateOfBirth != null;
        public void ResetDateOfBirth() => this.__pbn__DateOfBirth = null;

        /// <summary>
        /// The address is split over fields 7 to 10, each with its own presence, so a partial
        /// address is sent as only the parts that were set.
        /// </summary>
        private string __pbn__StreetAddress;
        [ProtoMember(7, Name = "streetAddress")]
        [DefaultValue("")]
        public string StreetAddress { get => this.__pbn__StreetAddress ?? ""; set => this.__pbn__StreetAddress = value; }
        public bool ShouldSerializeStreetAddress() => this.__pbn__StreetAddress != null;
        public void ResetStreetAddress() => this.__pbn__StreetAddress = null;

        /// <summary>
        /// As with every string here, reading an unset City gives "". Code that needs to know
        /// whether a value was supplied must call ShouldSerializeCity rather than compare the value
        /// with "".
        /// </summary>
        private string __pbn__City;
        [ProtoMember(8, Name = "city")]
        [DefaultValue("")]
        public string City { get => this.__pbn__City ?? ""; set => this.__pbn__City = value; }
        public bool ShouldSerializeCity() => this.__pbn__City != null;
        public void ResetCity() => this.__pbn__City = null;

        /// <summary>
        /// Country is a string, unlike RegionId (field 57), which is a long. The class keeps no
        /// relation between the two.
        /// </summary>
        private string __pbn__Country;
        [ProtoMember(9, Name = "country")]
        [DefaultValue("")]
        public string Country { get => this.__pbn__Country ?? ""; set => this.__pbn__Country = value; }
        public bool ShouldSerializeCountry() => this.__pbn__Country != null;
        public void ResetCountry() => this.__pbn__Country = null;

        /// <summary>
        /// The zip code is kept as text, so leading zeros are preserved. For example, "01234" goes
        /// out as five bytes after its tag and length.
        /// </summary>
        private string __pbn__Zip;
        [ProtoMember(10, Name = "zip")]
        [DefaultValue("")]
        public string Zip { get => this.__pbn__Zip ?? ""; set => this.__pbn__Zip = value; }
        public bool ShouldSerializeZip() => this.__pbn__Zip != null;
        public void ResetZip() => this.__pbn__Zip = null;

        /// <summary>
        /// The phone number is kept as text, so any '+', spaces or leading zeros reach the receiver
        /// unchanged.
        /// </summary>
        private string __pbn__Phone;
        [ProtoMember(11, Name = "phone")]
        [DefaultValue("")]
        public string Phone { get => this.__pbn__Phone ?? ""; set => this.__pbn__Phone = value; }
        public bool ShouldSerializePhone() => this.__pbn__Phone != null;
        public void ResetPhone() => this.__pbn__Phone = null;

        /// <summary>
        /// Nationality is a string rather than an enum, so its values are not limited to a fixed
        /// list on either side.
        /// </summary>
        private string __pbn__Nationality;
        [ProtoMember(12, Name = "nationality")]
        [DefaultValue("")]
        public string Nationality { get => this.__pbn__Nationality ?? ""; set => this.__pbn__Nationality = value; }
        public bool ShouldSerializeNationality() => this.__pbn__Nationality != null;
        public void ResetNationality() => this.__pbn__Nationality = null;

        /// <summary>
        /// No code here ties UsTaxCode to IsUsCitizenForTaxPurpose, so either can be set or left
        /// unset on its own.
        /// </summary>
        private string __pbn__UsTaxCode;
        [ProtoMember(13, Name = "usTaxCode")]
        [DefaultValue("")]
        public string UsTaxCode { get => this.__pbn__UsTaxCode ?? ""; set => this.__pbn__UsTaxCode = value; }
        public bool ShouldSerializeUsTaxCode() => this.__pbn__UsTaxCode != null;
        public void ResetUsTaxCode() => this.__pbn__UsTaxCode = null;

        /// <summary>
        /// The backing field is a bool? so that false can be sent. An unset value reads false and
        /// is skipped, but an explicit false is written as tag 112 followed by the value 0.
        /// </summary>
        private bool? __pbn__UserAgreement;
        [ProtoMember(14, Name = "userAgreement")]
        public bool UserAgreement { get => this.__pbn__UserAgreement ?? default; set => this.__pbn__UserAgreement = value; }
        /// <summary>
        /// Returns true after any assignment, true or false, so an explicit false can be told apart
        /// from no value.
        /// </summary>
        public bool ShouldSerializeUserAgreement() => this.__pbn__UserAgreement != null;
        public void ResetUserAgreement() => this.__pbn__UserAgreement = null;

        /// <summary>
        /// ProtoCIDPellaroCommonAnswers has only YES = 1 and NO = 2, so when this member is unset
        /// the getter returns 0, which is neither. A comparison such as == NO is false in that
        /// case. Test ShouldSerializeIsUsCitizenForTaxPurpose to tell a missing answer from a real
        /// one.
        /// </summary>
        private ProtoCIDPellaroCommonAnswers? __pbn__IsUsCitizenForTaxPurpose;
        [ProtoMember(15, Name = "isUsCitizenForTaxPurpose")]
        public ProtoCIDPellaroCommonAnswers IsUsCitizenForTaxPurpose { get => this.__pbn__IsUsCitizenForTaxPurpose ?? default; set => this.__pbn__IsUsCitizenForTaxPurpose = value; }
        public bool ShouldSerializeIsUsCitizenForTaxPurpose() => this.__pbn__IsUsCitizenForTaxPurpose != null;
        public void ResetIsUsCitizenForTaxPurpose() => this.__pbn__IsUsCitizenForTaxPurpose = null;

        private ProtoCIDPellaroLevelOfEducation? __pbn__LevelOfEducation;
        /// <summary>
        /// Field 16 is the first whose tag needs two bytes: (16 &lt;&lt; 3) | 0 = 128, written as
        /// the varint 0x80 0x01. Fields 1 to 15 fit in one byte.
        /// </summary>
        [ProtoMember(16, Name = "levelOfEducation")]
        public ProtoCIDPellaroLevelOfEducation LevelOfEducation { get => this.__pbn__LevelOfEducation ?? default; set => this.__pbn__LevelOfEducation = value; }
        public bool ShouldSerializeLevelOfEducation() => this.__pbn__LevelOfEducation != null;
        public void ResetLevelOfEducation() => this.__pbn__LevelOfEducation = null;

        /// <summary>
        /// Annual income, source of income and net worth (fields 17 to 19) are enum choices. Each
        /// reads as its own enum's zero value until it is set.
        /// </summary>
        private ProtoCIDPellaroAnnualIncome? __pbn__AnnualIncome;
        [ProtoMember(17, Name = "annualIncome")]
        public ProtoCIDPellaroAnnualIncome AnnualIncome { get => this.__pbn__AnnualIncome ?? default; set => this.__pbn__AnnualIncome = value; }
        public bool ShouldSerializeAnnualIncome() => this.__pbn__AnnualIncome != null;
        public void ResetAnnualIncome() => this.__pbn__AnnualIncome = null;

        /// <summary>
        /// Once set, field 18 is written as the tag (18 &lt;&lt; 3) | 0 = 144, encoded 0x90 0x01,
        /// then the enum's number as a varint. A value of 3 adds one byte, three bytes in all.
        /// </summary>
        private ProtoCIDPellaroSourceOfIncome? __pbn__SourceOfIncome;
        [ProtoMember(18, Name = "sourceOfIncome")]
        public ProtoCIDPellaroSourceOfIncome SourceOfIncome { get => this.__pbn__SourceOfIncome ?? default; set => this.__pbn__SourceOfIncome = value; }
        public bool ShouldSerializeSourceOfIncome() => this.__pbn__SourceOfIncome != null;
        public void ResetSourceOfIncome() => this.__pbn__SourceOfIncome = null;

        /// <summary>
        /// ResetTotalEstimatedNetWorth and ShouldSerializeTotalEstimatedNetWorth act only on this
        /// backing field. They do not touch TotalEstimatedNetWorthValid (field 110).
        /// </summary>
        private ProtoCIDPellaroTotalEstimatedNetWorth? __pbn__TotalEstimatedNetWorth;
        [ProtoMember(19, Name = "totalEstimatedNetWorth")]
        public ProtoCIDPellaroTotalEstimatedNetWorth TotalEstimatedNetWorth { get => this.__pbn__TotalEstimatedNetWorth ?? default; set => this.__pbn__TotalEstimatedNetWorth = value; }
        public bool ShouldSerializeTotalEstimatedNetWorth() => this.__pbn__TotalEstimatedNetWorth != null;
        public void ResetTotalEstimatedNetWorth() => this.__pbn__TotalEstimatedNetWorth = null;

        /// <summary>
        /// Employment status, area and area details (fields 20 to 22) are independent, so setting
        /// one leaves the others unset.
        /// </summary>
        private ProtoCIDPellaroEmploymentStatus? __pbn__EmploymentStatus;
        [ProtoMember(20, Name = "employmentStatus")]
        public ProtoCIDPellaroEmploymentStatus EmploymentStatus { get => this.__pbn__EmploymentStatus ?? default; set => this.__pbn__EmploymentStatus = value; }
        public bool ShouldSerializeEmploymentStatus() => this.__pbn__EmploymentStatus != null;
        public void ResetEmploymentStatus() => this.__pbn__EmploymentStatus = null;

        private ProtoCIDPellaroEmploymentArea? __pbn__EmploymentArea;
        [ProtoMember(21, Name = "employmentArea")]
        public ProtoCIDPellaroEmploymentArea EmploymentArea { get => this.__pbn__EmploymentArea ?? default; set => this.__pbn__EmploymentArea = value; }
        public bool ShouldSerializeEmploymentArea() => this.__pbn__EmploymentArea != null;
        public void ResetEmploymentArea() => this.__pbn__EmploymentArea = null;

        /// <summary>
        /// EmploymentAreaDetails is free text beside the EmploymentArea enum. Nothing here requires
        /// one to be set when the other is.
        /// </summary>
        private string __pbn__EmploymentAreaDetails;
        [ProtoMember(22, Name = "employmentAreaDetails")]
        [DefaultValue("")]
        public string EmploymentAreaDetails { get => this.__pbn__EmploymentAreaDetails ?? ""; set => this.__pbn__EmploymentAreaDetails = value; }
        public bool ShouldSerializeEmploymentAreaDetails() => this.__pbn__EmploymentAreaDetails != null;
        public void ResetEmploymentAreaDetails() => this.__pbn__EmploymentAreaDetails = null;

        private ProtoCIDPellaroAmountOfForexTradesLast12Months? __pbn__AmountOfForexTradesLast12Months;
        [ProtoMember(23, Name = "amountOfForexTradesLast12Months")]
        public ProtoCIDPellaroAmountOfForexTradesLast12Months AmountOfForexTradesLast12Months { get => this.__pbn__AmountOfForexTradesLast12Months ?? default; set => this.__pbn__AmountOfForexTradesLast12Months = value; }
        public bool ShouldSerializeAmountOfForexTradesLast12Months() => this.__pbn__AmountOfForexTradesLast12Months != null;
        public void ResetAmountOfForexTradesLast12Months() => this.__pbn__AmountOfForexTradesLast12Months = null;

        /// <summary>
        /// AmountOfStocksTradesLast12Months uses the same enum type as field 23, so the two fields
        /// share one set of values, and any change to that enum affects both.
        /// </summary>
        private ProtoCIDPellaroAmountOfForexTradesLast12Months? __pbn__AmountOfStocksTradesLast12Months;
        [ProtoMember(24, Name = "amountOfStocksTradesLast12Months")]
        public ProtoCIDPellaroAmountOfForexTradesLast12Months AmountOfStocksTradesLast12Months { get => this.__pbn__AmountOfStocksTradesLast12Months ?? default; set => this.__pbn__AmountOfStocksTradesLast12Months = value; }
        public bool ShouldSerializeAmountOfStocksTradesLast12Months() => this.__pbn__AmountOfStocksTradesLast12Months != null;
        public void ResetAmountOfStocksTradesLast12Months() => this.__pbn__AmountOfStocksTradesLast12Months = null;

        /// <summary>
        /// The average value size is kept as a string, not a number, so no parsing, rounding or
        /// range check happens here. Whatever text is set is sent.
        /// </summary>
        private string __pbn__AverageValueSizePerTransaction;
        [ProtoMember(25, Name = "averageValueSizePerTransaction")]
        [DefaultValue("")]
        public string AverageValueSizePerTransaction { get => this.__pbn__AverageValueSizePerTransaction ?? ""; set => this.__pbn__AverageValueSizePerTransaction = value; }
        public bool ShouldSerializeAverageValueSizePerTransaction() => this.__pbn__AverageValueSizePerTransaction != null;
        public void ResetAverageValueSizePerTransaction() => this.__pbn__AverageValueSizePerTransaction = null;

        /// <summary>
        /// The desired leverage is also text rather than a number, so any format the sender uses
        /// reaches the receiver unchanged.
        /// </summary>
        private string __pbn__DesiredAccountLeverage;
        [ProtoMember(26, Name = "desiredAccountLeverage")]
        [DefaultValue("")]
        public string DesiredAccountLeverage { get => this.__pbn__DesiredAccountLeverage ?? ""; set => this.__pbn__DesiredAccountLeverage = value; }
        public bool ShouldSerializeDesiredAccountLeverage() => this.__pbn__DesiredAccountLeverage != null;
        public void ResetDesiredAccountLeverage() => this.__pbn__DesiredAccountLeverage = null;

        /// <summary>
        /// Another YES/NO answer. Reading it before it is set gives 0, so a check such as == YES
        /// yields false without showing whether an answer was given.
        /// </summary>
        private ProtoCIDPellaroCommonAnswers? __pbn__AreDerivativeProductsSuitable;
        [ProtoMember(27, Name = "areDerivativeProductsSuitable")]
        public ProtoCIDPellaroCommonAnswers AreDerivativeProductsSuitable { get => this.__pbn__AreDerivativeProductsSuitable ?? default; set => this.__pbn__AreDerivativeProductsSuitable = value; }
        public bool ShouldSerializeAreDerivativeProductsSuitable() => this.__pbn__AreDerivativeProductsSuitable != null;
        public void ResetAreDerivativeProductsSuitable() => this.__pbn__AreDerivativeProductsSuitable = null;

        private ProtoCIDPellaroForexExperienceInYears? __pbn__ForexExperienceInYears;
        [ProtoMember(28, Name = "forexExperienceInYears")]
        public ProtoCIDPellaroForexExperienceInYears ForexExperienceInYears { get => this.__pbn__ForexExperienceInYears ?? default; set => this.__pbn__ForexExperienceInYears = value; }
        public bool ShouldSerializeForexExperienceInYears() => this.__pbn__ForexExperienceInYears != null;
        public void ResetForexExperienceInYears() => this.__pbn__ForexExperienceInYears = null;

        /// <summary>
        /// StocksExperienceInYears shares the ProtoCIDPellaroForexExperienceInYears enum with field
        /// 28, so both fields take the same values.
        /// </summary>
        private ProtoCIDPellaroForexExperienceInYears? __pbn__StocksExperienceInYears;
        [ProtoMember(29, Name = "stocksExperienceInYears")]
        public ProtoCIDPellaroForexExperienceInYears StocksExperienceInYears { get => this.__pbn__StocksExperienceInYears ?? default; set => this.__pbn__StocksExperienceInYears = value; }
        public bool ShouldSerializeStocksExperienceInYears() => this.__pbn__StocksExperienceInYears != null;
        public void ResetStocksExperienceInYears() => this.__pbn__StocksExperienceInYears = null;

        /// <summary>
        /// This free-text field is not derived from or checked against the enum in field 28.
        /// </summary>
        private string __pbn__ExperienceInForex;
        [ProtoMember(30, Name = "experienceInForex")]
        [DefaultValue("")]
        public string ExperienceInForex { get => this.__pbn__ExperienceInForex ?? ""; set => this.__pbn__ExperienceInForex = value; }
        public bool ShouldSerializeExperienceInForex() => this.__pbn__ExperienceInForex != null;
        public void ResetExperienceInForex() => this.__pbn__ExperienceInForex = null;

        /// <summary>
        /// Fields 31 to 34 are four separate declaration flags. The class keeps them independent,
        /// so setting one never sets or clears another.
        /// </summary>
        private bool? __pbn__ExperienceDeclared;
        [ProtoMember(31, Name = "experienceDeclared")]
        public bool ExperienceDeclared { get => this.__pbn__ExperienceDeclared ?? default; set => this.__pbn__ExperienceDeclared = value; }
        public bool ShouldSerializeExperienceDeclared() => this.__pbn__ExperienceDeclared != null;
        public void ResetExperienceDeclared() => this.__pbn__ExperienceDeclared = null;

        private bool? __pbn__IsForexExperienceDeclared;
        [ProtoMember(32, Name = "isForexExperienceDeclared")]
        public bool IsForexExperienceDeclared { get => this.__pbn__IsForexExperienceDeclared ?? default; set => this.__pbn__IsForexExperienceDeclared = value; }
        public bool ShouldSerializeIsForexExperienceDeclared() => this.__pbn__IsForexExperienceDeclared != null;
        public void ResetIsForexExperienceDeclared() => this.__pbn__IsForexExperienceDeclared = null;

        private bool? __pbn__IsStocksExperienceDeclared;
        [ProtoMember(33, Name = "isStocksExperienceDeclared")]
        public bool IsStocksExperienceDeclared { get => this.__pbn__IsStocksExperienceDeclared ?? default; set => this.__pbn__IsStocksExperienceDeclared = value; }
        public bool ShouldSerializeIsStocksExperienceDeclared() => this.__pbn__IsStocksExperienceDeclared != null;
        public void ResetIsStocksExperienceDeclared() => this.__pbn__IsStocksExperienceDeclared = null;

        private bool? __pbn__IsFinancialExperienceDeclared;
        [ProtoMember(34, Name = "isFinancialExperienceDeclared")]
        public bool IsFinancialExperienceDeclared { get => this.__pbn__IsFinancialExperienceDeclared ?? default; set => this.__pbn__IsFinancialExperienceDeclared = value; }
        public bool ShouldSerializeIsFinancialExperienceDeclared() => this.__pbn__IsFinancialExperienceDeclared != null;
        public void ResetIsFinancialExperienceDeclared() => this.__pbn__IsFinancialExperienceDeclared = null;

        /// <summary>
        /// Nothing here requires FinancialExperienceDetails to be filled when
        /// IsFinancialExperienceDeclared is true, or to be empty when it is false.
        /// </summary>
        private string __pbn__FinancialExperienceDetails;
        [ProtoMember(35, Name = "financialExperienceDetails")]
        [DefaultValue("")]
        public string FinancialExperienceDetails { get => this.__pbn__FinancialExperienceDetails ?? ""; set => this.__pbn__FinancialExperienceDetails = value; }
        public bool ShouldSerializeFinancialExperienceDetails() => this.__pbn__FinancialExperienceDetails != null;
        public void ResetFinancialExperienceDetails() => this.__pbn__FinancialExperienceDetails = null;

        private ProtoCIDPellaroFinancialInstrumentExperience? __pbn__FinancialInstrumentExperience;
        [ProtoMember(36, Name = "financialInstrumentExperience")]
        public ProtoCIDPellaroFinancialInstrumentExperience FinancialInstrumentExperience { get => this.__pbn__FinancialInstrumentExperience ?? default; set => this.__pbn__FinancialInstrumentExperience = value; }
        public bool ShouldSerializeFinancialInstrumentExperience() => this.__pbn__FinancialInstrumentExperience != null;
        public void ResetFinancialInstrumentExperience() => this.__pbn__FinancialInstrumentExperience = null;

        /// <summary>
        /// This is a YES/NO enum rather than a bool, so it has three states on read: YES, NO, and 0
        /// when the field was never set or never received.
        /// </summary>
        private ProtoCIDPellaroCommonAnswers? __pbn__IsAppropriatenessTestPassed;
        [ProtoMember(37, Name = "isAppropriatenessTestPassed")]
        public ProtoCIDPellaroCommonAnswers IsAppropriatenessTestPassed { get => this.__pbn__IsAppropriatenessTestPassed ?? default; set => this.__pbn__IsAppropriatenessTestPassed = value; }
        public bool ShouldSerializeIsAppropriatenessTestPassed() => this.__pbn__IsAppropriatenessTestPassed != null;
        public void ResetIsAppropriatenessTestPassed() => this.__pbn__IsAppropriatenessTestPassed = null;

        /// <summary>
        /// Objective is text, not an enum, so the receiver sees exactly the string that was set.
        /// </summary>
        private string __pbn__Objective;
        [ProtoMember(38, Name = "objective")]
        [DefaultValue("")]
        public string Objective { get => this.__pbn__Objective ?? ""; set => this.__pbn__Objective = value; }
        public bool ShouldSerializeObjective() => this.__pbn__Objective != null;
        public void ResetObjective() => this.__pbn__Objective = null;

        /// <summary>
        /// RiskWarning and RiskWarningAcknowledged (fields 39 and 40) are stored separately, and
        /// neither setter touches the other.
        /// </summary>
        private bool? __pbn__RiskWarning;
        [ProtoMember(39, Name = "riskWarning")]
        public bool RiskWarning { get => this.__pbn__RiskWarning ?? default; set => this.__pbn__RiskWarning = value; }
        public bool ShouldSerializeRiskWarning() => this.__pbn__RiskWarning != null;
        public void ResetRiskWarning() => this.__pbn__RiskWarning = null;

        private bool? __pbn__RiskWarningAcknowledged;
        [ProtoMember(40, Name = "riskWarningAcknowledged")]
        public bool RiskWarningAcknowledged { get => this.__pbn__RiskWarningAcknowledged ?? default; set => this.__pbn__RiskWarningAcknowledged = value; }
        public bool ShouldSerializeRiskWarningAcknowledged() => this.__pbn__RiskWarningAcknowledged != null;
        public void ResetRiskWarningAcknowledged() => this.__pbn__RiskWarningAcknowledged = null;

        /// <summary>
        /// protobuf-net writes this YES/NO answer as its numeric value, 1 or 2, and never as the
        /// name from the enum's ProtoEnum attribute.
        /// </summary>
        private ProtoCIDPellaroCommonAnswers? __pbn__LeverageQuestion;
        [ProtoMember(41, Name = "leverageQuestion")]
        public ProtoCIDPellaroCommonAnswers LeverageQuestion { get => this.__pbn__LeverageQuestion ?? default; set => this.__pbn__LeverageQuestion = value; }
        public bool ShouldSerializeLeverageQuestion() => this.__pbn__LeverageQuestion != null;
        public void ResetLeverageQuestion() => this.__pbn__LeverageQuestion = null;

        /// <summary>
        /// MarginQuestion uses its own ProtoCIDPellaroKycMarginQuestion enum rather than the YES/NO
        /// answers used by fields 41 and 43.
        /// </summary>
        private ProtoCIDPellaroKycMarginQuestion? __pbn__MarginQuestion;
        [ProtoMember(42, Name = "marginQuestion")]
        public ProtoCIDPellaroKycMarginQuestion MarginQuestion { get => this.__pbn__MarginQuestion ?? default; set => this.__pbn__MarginQuestion = value; }
        public bool ShouldSerializeMarginQuestion() => this.__pbn__MarginQuestion != null;
        public void ResetMarginQuestion() => this.__pbn__MarginQuestion = null;

        /// <summary>
        /// The wire name "sOQuestion" keeps a lower-case s. In binary form only the number 43
        /// matters, but the name is what a generated schema shows.
        /// </summary>
        private ProtoCIDPellaroCommonAnswers? __pbn__SOQuestion;
        [ProtoMember(43, Name = "sOQuestion")]
        public ProtoCIDPellaroCommonAnswers SOQuestion { get => this.__pbn__SOQuestion ?? default; set => this.__pbn__SOQuestion = value; }
        public bool ShouldSerializeSOQuestion() => this.__pbn__SOQuestion != null;
        public void ResetSOQuestion() => this.__pbn__SOQuestion = null;

        /// <summary>
        /// Fields 44 to 46 hold crypto answers with three different enum types. Each reads as its
        /// own enum's zero value until it is set.
        /// </summary>
        private ProtoCIDPellaroCryptoExperience? __pbn__CryptoExperience;
        [ProtoMember(44, Name = "cryptoExperience")]
        public ProtoCIDPellaroCryptoExperience CryptoExperience { get => this.__pbn__CryptoExperience ?? default; set => this.__pbn__CryptoExperience = value; }
        public bool ShouldSerializeCryptoExperience() => this.__pbn__CryptoExperience != null;
        public void ResetCryptoExperience() => this.__pbn__CryptoExperience = null;

        private ProtoCIDPellaroCommonAnswers? __pbn__CryptoExchangeQuestion;
        [ProtoMember(45, Name = "cryptoExchangeQuestion")]
        public ProtoCIDPellaroCommonAnswers CryptoExchangeQuestion { get => this.__pbn__CryptoExchangeQuestion ?? default; set => this.__pbn__CryptoExchangeQuestion = value; }
        public bool ShouldSerializeCryptoExchangeQuestion() => this.__pbn__CryptoExchangeQuestion != null;
        public void ResetCryptoExchangeQuestion() => this.__pbn__CryptoExchangeQuestion = null;

        private ProtoCIDPellaroKycCryptoUnitQuestion? __pbn__CryptoUnitQuestion;
        [ProtoMember(46, Name = "cryptoUnitQuestion")]
        public ProtoCIDPellaroKycCryptoUnitQuestion CryptoUnitQuestion { get => this.__pbn__CryptoUnitQuestion ?? default; set => this.__pbn__CryptoUnitQuestion = value; }
        public bool ShouldSerializeCryptoUnitQuestion() => this.__pbn__CryptoUnitQuestion != null;
        public void ResetCryptoUnitQuestion() => this.__pbn__CryptoUnitQuestion = null;

        /// <summary>
        /// Fields 47 to 56 each use their own enum type. A read of 0 can mean unset or an explicit
        /// zero, and only the matching ShouldSerializeX tells which.
        /// </summary>
        private ProtoCIDPellaroKycMaritalStatusQuestion? __pbn__MaritalStatusQuestion;
        [ProtoMember(47, Name = "maritalStatusQuestion")]
        public ProtoCIDPellaroKycMaritalStatusQuestion MaritalStatusQuestion { get => this.__pbn__MaritalStatusQuestion ?? default; set => this.__pbn__MaritalStatusQuestion = value; }
        public bool ShouldSerializeMaritalStatusQuestion() => this.__pbn__MaritalStatusQuestion != null;
        public void ResetMaritalStatusQuestion() => this.__pbn__MaritalStatusQuestion = null;

        /// <summary>
        /// This field is separate from fields 23 and 24, which use another enum, so setting one of
        /// those does not fill this one.
        /// </summary>
        private ProtoCIDPellaroKycAmountOfTradesQuestion? __pbn__AmountOfTradesQuestion;
        [ProtoMember(48, Name = "amountOfTradesQuestion")]
        public ProtoCIDPellaroKycAmountOfTradesQuestion AmountOfTradesQuestion { get => this.__pbn__AmountOfTradesQuestion ?? default; set => this.__pbn__AmountOfTradesQuestion = value; }
        public bool ShouldSerializeAmountOfTradesQuestion() => this.__pbn__AmountOfTradesQuestion != null;
        public void ResetAmountOfTradesQuestion() => this.__pbn__AmountOfTradesQuestion = null;

        private ProtoCIDPellaroKycPeriodOfExecutionQuestion? __pbn__PeriodOfExecutionQuestion;
        [ProtoMember(49, Name = "periodOfExecutionQuestion")]
        public ProtoCIDPellaroKycPeriodOfExecutionQuestion PeriodOfExecutionQuestion { get => this.__pbn__PeriodOfExecutionQuestion ?? default; set => this.__pbn__PeriodOfExecutionQuestion = value; }
        public bool ShouldSerializePeriodOfExecutionQuestion() => this.__pbn__PeriodOfExecutionQuestion != null;
        public void ResetPeriodOfExecutionQuestion() => this.__pbn__PeriodOfExecutionQuestion = null;

        private ProtoCIDPellaroKycRelevantEducationQuestion? __pbn__RelevantEducationQuestion;
        [ProtoMember(50, Name = "relevantEducationQuestion")]
        public ProtoCIDPellaroKycRelevantEducationQuestion RelevantEducationQuestion { get => this.__pbn__RelevantEducationQuestion ?? default; set => this.__pbn__RelevantEducationQuestion = value; }
        public bool ShouldSerializeRelevantEducationQuestion() => this.__pbn__RelevantEducationQuestion != null;
        public void ResetRelevantEducationQuestion() => this.__pbn__RelevantEducationQuestion = null;

        private ProtoCIDPellaroKycMaximumVolumeQuestion? __pbn__MaximumVolumeQuestion;
        [ProtoMember(51, Name = "maximumVolumeQuestion")]
        public ProtoCIDPellaroKycMaximumVolumeQuestion MaximumVolumeQuestion { get => this.__pbn__MaximumVolumeQuestion ?? default; set => this.__pbn__MaximumVolumeQuestion = value; }
        public bool ShouldSerializeMaximumVolumeQuestion() => this.__pbn__MaximumVolumeQuestion != null;
        public void ResetMaximumVolumeQuestion() => this.__pbn__MaximumVolumeQuestion = null;

        private ProtoCIDPellaroKycExpectedDepositQuestion? __pbn__ExpectedDepositQuestion;
        [ProtoMember(52, Name = "expectedDepositQuestion")]
        public ProtoCIDPellaroKycExpectedDepositQuestion ExpectedDepositQuestion { get => this.__pbn__ExpectedDepositQuestion ?? default; set => this.__pbn__ExpectedDepositQuestion = value; }
        public bool ShouldSerializeExpectedDepositQuestion() => this.__pbn__ExpectedDepositQuestion != null;
        public void ResetExpectedDepositQuestion() => this.__pbn__ExpectedDepositQuestion = null;

        private ProtoCIDPellaroKycFinancialCommitmentsQuestion? __pbn__FinancialCommitmentsQuestion;
        [ProtoMember(53, Name = "financialCommitmentsQuestion")]
        public ProtoCIDPellaroKycFinancialCommitmentsQuestion FinancialCommitmentsQuestion { get => this.__pbn__FinancialCommitmentsQuestion ?? default; set => this.__pbn__FinancialCommitmentsQuestion = value; }
        public bool ShouldSerializeFinancialCommitmentsQuestion() => this.__pbn__FinancialCommitmentsQuestion != null;
        public void ResetFinancialCommitmentsQuestion() => this.__pbn__FinancialCommitmentsQuestion = null;

        private ProtoCIDPellaroKycTradingPurposeQuestion? __pbn__TradingPurposeQuestion;
        [ProtoMember(54, Name = "tradingPurposeQuestion")]
        public ProtoCIDPellaroKycTradingPurposeQuestion TradingPurposeQuestion { get => this.__pbn__TradingPurposeQuestion ?? default; set => this.__pbn__TradingPurposeQuestion = value; }
        public bool ShouldSerializeTradingPurposeQuestion() => this.__pbn__TradingPurposeQuestion != null;
        public void ResetTradingPurposeQuestion() => this.__pbn__TradingPurposeQuestion = null;

        private ProtoCIDPellaroKycRiskLosingQuestion? __pbn__RiskLosingQuestion;
        [ProtoMember(55, Name = "riskLosingQuestion")]
        public ProtoCIDPellaroKycRiskLosingQuestion RiskLosingQuestion { get => this.__pbn__RiskLosingQuestion ?? default; set => this.__pbn__RiskLosingQuestion = value; }
        public bool ShouldSerializeRiskLosingQuestion() => this.__pbn__RiskLosingQuestion != null;
        public void ResetRiskLosingQuestion() => this.__pbn__RiskLosingQuestion = null;

        /// <summary>
        /// This is the last of the answer enums. The flags start at field 61, after RegionId, the
        /// two skip fields and the document list.
        /// </summary>
        private ProtoCIDPellaroKycHoldInvestmentQuestion? __pbn__HoldInvestmentQuestion;
        [ProtoMember(56, Name = "holdInvestmentQuestion")]
        public ProtoCIDPellaroKycHoldInvestmentQuestion HoldInvestmentQuestion { get => this.__pbn__HoldInvestmentQuestion ?? default; set => this.__pbn__HoldInvestmentQuestion = value; }
        public bool ShouldSerializeHoldInvestmentQuestion() => this.__pbn__HoldInvestmentQuestion != null;
        public void ResetHoldInvestmentQuestion() => this.__pbn__HoldInvestmentQuestion = null;

        /// <summary>
        /// RegionId is a long sent as a plain varint after a two-byte tag. A region id of 300 takes
        /// two bytes (0xAC 0x02), while any negative value takes ten.
        /// </summary>
        private long? __pbn__RegionId;
        [ProtoMember(57, Name = "regionId")]
        public long RegionId { get => this.__pbn__RegionId ?? default; set => this.__pbn__RegionId = value; }
        public bool ShouldSerializeRegionId() => this.__pbn__RegionId != null;
        public void ResetRegionId() => this.__pbn__RegionId = null;

        /// <summary>
        /// This class does not require SkipKYCDocumentsTimestamp to be set together with
        /// SkipDocumentsIsAvailable.
        /// </summary>
        private bool? __pbn__SkipDocumentsIsAvailable;
        [ProtoMember(58, Name = "skipDocumentsIsAvailable")]
        public bool SkipDocumentsIsAvailable { get => this.__pbn__SkipDocumentsIsAvailable ?? default; set => this.__pbn__SkipDocumentsIsAvailable = value; }
        public bool ShouldSerializeSkipDocumentsIsAvailable() => this.__pbn__SkipDocumentsIsAvailable != null;
        public void ResetSkipDocumentsIsAvailable() => this.__pbn__SkipDocumentsIsAvailable = null;

        /// <summary>
        /// When unset, the timestamp reads 0. A real value of 0 can only be told apart from absence
        /// through ShouldSerializeSkipKYCDocumentsTimestamp.
        /// </summary>
        private long? __pbn__SkipKYCDocumentsTimestamp;
        [ProtoMember(59, Name = "skipKYCDocumentsTimestamp")]
        public long SkipKYCDocumentsTimestamp { get => this.__pbn__SkipKYCDocumentsTimestamp ?? default; set => this.__pbn__SkipKYCDocumentsTimestamp = value; }
        public bool ShouldSerializeSkipKYCDocumentsTimestamp() => this.__pbn__SkipKYCDocumentsTimestamp != null;
        public void ResetSkipKYCDocumentsTimestamp() => this.__pbn__SkipKYCDocumentsTimestamp = null;

        /// <summary>
        /// The document list is a repeated field with no presence flag. It exists from construction
        /// and has no setter, so it is never null and can only be changed in place, for example
        /// with Clear then Add. protobuf-net appends each decoded element. Each document is one
        /// length-delimited record behind the two-byte tag (60 &lt;&lt; 3) | 2 = 482, written 0xE2
        /// 0x03. An empty list writes nothing, so the receiver cannot tell an empty list from an
        /// absent one.
        /// </summary>
        [ProtoMember(60, Name = "document")]
        public List<ProtoCIDPellaroKycDocument> Document { get; } = new List<ProtoCIDPellaroKycDocument>();

        /// <summary>
        /// Fields 61 to 114 are bool flags named after earlier fields and numbered in alphabetical
        /// order of those names, not in the order of the answers. The class keeps no link between a
        /// flag and its namesake: setting AmountOfForexTradesLast12Months leaves this flag unset,
        /// and clearing one never clears the other. Because each flag is a bool?, an explicit false
        /// is sent and read back as present, unlike a flag that was never set.
        /// </summary>
        private bool? __pbn__AmountOfForexTradesLast12MonthsValid;
        [ProtoMember(61, Name = "amountOfForexTradesLast12MonthsValid")]
        public bool AmountOfForexTradesLast12MonthsValid { get => this.__pbn__AmountOfForexTradesLast12MonthsValid ?? default; set => this.__pbn__AmountOfForexTradesLast12MonthsValid = value; }
        public bool ShouldSerializeAmountOfForexTradesLast12MonthsValid() => this.__pbn__AmountOfForexTradesLast12MonthsValid != null;
        public void ResetAmountOfForexTradesLast12MonthsValid() => this.__pbn__AmountOfForexTradesLast12MonthsValid = null;

        private bool? __pbn__AmountOfStocksTradesLast12MonthsValid;
        [ProtoMember(62, Name = "amountOfStocksTradesLast12MonthsValid")]
        public bool AmountOfStocksTradesLast12MonthsValid { get => this.__pbn__AmountOfStocksTradesLast12MonthsValid ?? default; set => this.__pbn__AmountOfStocksTradesLast12MonthsValid = value; }
        public bool ShouldSerializeAmountOfStocksTradesLast12MonthsValid() => this.__pbn__AmountOfStocksTradesLast12MonthsValid != null;
        public void ResetAmountOfStocksTradesLast12MonthsValid() => this.__pbn__AmountOfStocksTradesLast12MonthsValid = null;

        /// <summary>
        /// AmountOfTradesValid is named after field 48, not after fields 23 or 24. Each flag is
        /// matched to an answer only by its name.
        /// </summary>
        private bool? __pbn__AmountOfTradesValid;
        [ProtoMember(63, Name = "amountOfTradesValid")]
        public bool AmountOfTradesValid { get => this.__pbn__AmountOfTradesValid ?? default; set => this.__pbn__AmountOfTradesValid = value; }
        public bool ShouldSerializeAmountOfTradesValid() => this.__pbn__AmountOfTradesValid != null;
        public void ResetAmountOfTradesValid() => this.__pbn__AmountOfTradesValid = null;

        /// <summary>
        /// A set flag costs three bytes: a two-byte tag, here (64 &lt;&lt; 3) | 0 = 512, plus one
        /// byte for 0 or 1. If all 54 flags are set, they add 162 bytes.
        /// </summary>
        private bool? __pbn__AnnualIncomeValid;
        [ProtoMember(64, Name = "annualIncomeValid")]
        public bool AnnualIncomeValid { get => this.__pbn__AnnualIncomeValid ?? default; set => this.__pbn__AnnualIncomeValid = value; }
        public bool ShouldSerializeAnnualIncomeValid() => this.__pbn__AnnualIncomeValid != null;
        public void ResetAnnualIncomeValid() => this.__pbn__AnnualIncomeValid = null;

        /// <summary>
        /// This plain bool flag sits beside a YES/NO answer. The answer has three read states (0,
        /// YES, NO), the flag two, and each has its own presence.
        /// </summary>
        private bool? __pbn__AreDerivativeProductsSuitableValid;
        [ProtoMember(65, Name = "areDerivativeProductsSuitableValid")]
        public bool AreDerivativeProductsSuitableValid { get => this.__pbn__AreDerivativeProductsSuitableValid ?? default; set => this.__pbn__AreDerivativeProductsSuitableValid = value; }
        public bool ShouldSerializeAreDerivativeProductsSuitableValid() => this.__pbn__AreDerivativeProductsSuitableValid != null;
        public void ResetAreDerivativeProductsSuitableValid() => this.__pbn__AreDerivativeProductsSuitableValid = null;

        private bool? __pbn__AverageValueSizePerTransactionValid;
        [ProtoMember(66, Name = "averageValueSizePerTransactionValid")]
        public bool AverageValueSizePerTransactionValid { get => this.__pbn__AverageValueSizePerTransactionValid ?? default; set => this.__pbn__AverageValueSizePerTransactionValid = value; }
        public bool ShouldSerializeAverageValueSizePerTransactionValid() => this.__pbn__AverageValueSizePerTransactionValid != null;
        public void ResetAverageValueSizePerTransactionValid() => this.__pbn__AverageValueSizePerTransactionValid = null;

        /// <summary>
        /// The address flags (fields 67, 68, 108 and 114) are stored apart from the address
        /// strings, so calling ResetCity leaves CityValid as it was.
        /// </summary>
        private bool? __pbn__CityValid;
        [ProtoMember(67, Name = "cityValid")]
        public bool CityValid { get => this.__pbn__CityValid ?? default; set => this.__pbn__CityValid = value; }
        public bool ShouldSerializeCityValid() => this.__pbn__CityValid != null;
        public void ResetCityValid() => this.__pbn__CityValid = null;

        private bool? __pbn__CountryValid;
        [ProtoMember(68, Name = "countryValid")]
        public bool CountryValid { get => this.__pbn__CountryValid ?? default; set => this.__pbn__CountryValid = value; }
        public bool ShouldSerializeCountryValid() => this.__pbn__CountryValid != null;
        public void ResetCountryValid() => this.__pbn__CountryValid = null;

        private bool? __pbn__CryptoExchangeQuestionValid;
        [ProtoMember(69, Name = "cryptoExchangeQuestionValid")]
        public bool CryptoExchangeQuestionValid { get => this.__pbn__CryptoExchangeQuestionValid ?? default; set => this.__pbn__CryptoExchangeQuestionValid = value; }
        public bool ShouldSerializeCryptoExchangeQuestionValid() => this.__pbn__CryptoExchangeQuestionValid != null;
        public void ResetCryptoExchangeQuestionValid() => this.__pbn__CryptoExchangeQuestionValid = null;

        private bool? __pbn__CryptoExperienceValid;
        [ProtoMember(70, Name = "cryptoExperienceValid")]
        public bool CryptoExperienceValid { get => this.__pbn__CryptoExperienceValid ?? default; set => this.__pbn__CryptoExperienceValid = value; }
        public bool ShouldSerializeCryptoExperienceValid() => this.__pbn__CryptoExperienceValid != null;
        public void ResetCryptoExperienceValid() => this.__pbn__CryptoExperienceValid = null;

        private bool? __pbn__CryptoUnitQuestionValid;
        [ProtoMember(71, Name = "cryptoUnitQuestionValid")]
        public bool CryptoUnitQuestionValid { get => this.__pbn__CryptoUnitQuestionValid ?? default; set => this.__pbn__CryptoUnitQuestionValid = value; }
        public bool ShouldSerializeCryptoUnitQuestionValid() => this.__pbn__CryptoUnitQuestionValid != null;
        public void ResetCryptoUnitQuestionValid() => this.__pbn__CryptoUnitQuestionValid = null;

        /// <summary>
        /// The flag holds only a bool. This class never parses the date string it is named after,
        /// and no code here sets the flag except its setter.
        /// </summary>
        private bool? __pbn__DateOfBirthValid;
        [ProtoMember(72, Name = "dateOfBirthValid")]
        public bool DateOfBirthValid { get => this.__pbn__DateOfBirthValid ?? default; set => this.__pbn__DateOfBirthValid = value; }
        public bool ShouldSerializeDateOfBirthValid() => this.__pbn__DateOfBirthValid != null;
        public void ResetDateOfBirthValid() => this.__pbn__DateOfBirthValid = null;

        /// <summary>
        /// The leverage itself is free text, and nothing in this class derives this flag from that
        /// text.
        /// </summary>
        private bool? __pbn__DesiredAccountLeverageValid;
        [ProtoMember(73, Name = "desiredAccountLeverageValid")]
        public bool DesiredAccountLeverageValid { get => this.__pbn__DesiredAccountLeverageValid ?? default; set => this.__pbn__DesiredAccountLeverageValid = value; }
        public bool ShouldSerializeDesiredAccountLeverageValid() => this.__pbn__DesiredAccountLeverageValid != null;
        public void ResetDesiredAccountLeverageValid() => this.__pbn__DesiredAccountLeverageValid = null;

        /// <summary>
        /// This is one flag for the whole Document list, not one per element, so adding or removing
        /// documents leaves it untouched.
        /// </summary>
        private bool? __pbn__DocumentValid;
        [ProtoMember(74, Name = "documentValid")]
        public bool DocumentValid { get => this.__pbn__DocumentValid ?? default; set => this.__pbn__DocumentValid = value; }
        public bool ShouldSerializeDocumentValid() => this.__pbn__DocumentValid != null;
        public void ResetDocumentValid() => this.__pbn__DocumentValid = null;

        private bool? __pbn__EmailValid;
        [ProtoMember(75, Name = "emailValid")]
        public bool EmailValid { get => this.__pbn__EmailValid ?? default; set => this.__pbn__EmailValid = value; }
        public bool ShouldSerializeEmailValid() => this.__pbn__EmailValid != null;
        public void ResetEmailValid() => this.__pbn__EmailValid = null;

        private bool? __pbn__EmploymentAreaDetailsValid;
        [ProtoMember(76, Name = "employmentAreaDetailsValid")]
        public bool EmploymentAreaDetailsValid { get => this.__pbn__EmploymentAreaDetailsValid ?? default; set => this.__pbn__EmploymentAreaDetailsValid = value; }
        public bool ShouldSerializeEmploymentAreaDetailsValid() => this.__pbn__EmploymentAreaDetailsValid != null;
        public void ResetEmploymentAreaDetailsValid() => this.__pbn__EmploymentAreaDetailsValid = null;

        private bool? __pbn__EmploymentAreaValid;
        [ProtoMember(77, Name = "employmentAreaValid")]
        public bool EmploymentAreaValid { get => this.__pbn__EmploymentAreaValid ?? default; set => this.__pbn__EmploymentAreaValid = value; }
        public bool ShouldSerializeEmploymentAreaValid() => this.__pbn__EmploymentAreaValid != null;
        public void ResetEmploymentAreaValid() => this.__pbn__EmploymentAreaValid = null;

        private bool? __pbn__EmploymentStatusValid;
        [ProtoMember(78, Name = "employmentStatusValid")]
        public bool EmploymentStatusValid { get => this.__pbn__EmploymentStatusValid ?? default; set => this.__pbn__EmploymentStatusValid = value; }
        public bool ShouldSerializeEmploymentStatusValid() => this.__pbn__EmploymentStatusValid != null;
        public void ResetEmploymentStatusValid() => this.__pbn__EmploymentStatusValid = null;

        /// <summary>
        /// The name drops the Question suffix of field 52, as several flags below do for their
        /// fields. The number 79 is what binds it on the wire.
        /// </summary>
        private bool? __pbn__ExpectedDepositValid;
        [ProtoMember(79, Name = "expectedDepositValid")]
        public bool ExpectedDepositValid { get => this.__pbn__ExpectedDepositValid ?? default; set => this.__pbn__ExpectedDepositValid = value; }
        public bool ShouldSerializeExpectedDepositValid() => this.__pbn__ExpectedDepositValid != null;
        public void ResetExpectedDepositValid() => this.__pbn__ExpectedDepositValid = null;

        private bool? __pbn__ExperienceDeclaredValid;
        [ProtoMember(80, Name = "experienceDeclaredValid")]
        public bool ExperienceDeclaredValid { get => this.__pbn__ExperienceDeclaredValid ?? default; set => this.__pbn__ExperienceDeclaredValid = value; }
        public bool ShouldSerializeExperienceDeclaredValid() => this.__pbn__ExperienceDeclaredValid != null;
        public void ResetExperienceDeclaredValid() => this.__pbn__ExperienceDeclaredValid = null;

        private bool? __pbn__ExperienceInForexValid;
        [ProtoMember(81, Name = "experienceInForexValid")]
        public bool ExperienceInForexValid { get => this.__pbn__ExperienceInForexValid ?? default; set => this.__pbn__ExperienceInForexValid = value; }
        public bool ShouldSerializeExperienceInForexValid() => this.__pbn__ExperienceInForexValid != null;
        public void ResetExperienceInForexValid() => this.__pbn__ExperienceInForexValid = null;

        private bool? __pbn__FinancialCommitmentsValid;
        [ProtoMember(82, Name = "financialCommitmentsValid")]
        public bool FinancialCommitmentsValid { get => this.__pbn__FinancialCommitmentsValid ?? default; set => this.__pbn__FinancialCommitmentsValid = value; }
        public bool ShouldSerializeFinancialCommitmentsValid() => this.__pbn__FinancialCommitmentsValid != null;
        public void ResetFinancialCommitmentsValid() => this.__pbn__FinancialCommitmentsValid = null;

        private bool? __pbn__FinancialExperienceDetailsValid;
        [ProtoMember(83, Name = "financialExperienceDetailsValid")]
        public bool FinancialExperienceDetailsValid { get => this.__pbn__FinancialExperienceDetailsValid ?? default; set => this.__pbn__FinancialExperienceDetailsValid = value; }
        public bool ShouldSerializeFinancialExperienceDetailsValid() => this.__pbn__FinancialExperienceDetailsValid != null;
        public void ResetFinancialExperienceDetailsValid() => this.__pbn__FinancialExperienceDetailsValid = null;

        private bool? __pbn__FinancialInstrumentExperienceValid;
        [ProtoMember(84, Name = "financialInstrumentExperienceValid")]
        public bool FinancialInstrumentExperienceValid { get => this.__pbn__FinancialInstrumentExperienceValid ?? default; set => this.__pbn__FinancialInstrumentExperienceValid = value; }
        public bool ShouldSerializeFinancialInstrumentExperienceValid() => this.__pbn__FinancialInstrumentExperienceValid != null;
        public void ResetFinancialInstrumentExperienceValid() => this.__pbn__FinancialInstrumentExperienceValid = null;

        private bool? __pbn__FirstNameValid;
        [ProtoMember(85, Name = "firstNameValid")]
        public bool FirstNameValid { get => this.__pbn__FirstNameValid ?? default; set => this.__pbn__FirstNameValid = value; }
        public bool ShouldSerializeFirstNameValid() => this.__pbn__FirstNameValid != null;
        public void ResetFirstNameValid() => this.__pbn__FirstNameValid = null;

        private bool? __pbn__ForexExperienceInYearsValid;
        [ProtoMember(86, Name = "forexExperienceInYearsValid")]
        public bool ForexExperienceInYearsValid { get => this.__pbn__ForexExperienceInYearsValid ?? default; set => this.__pbn__ForexExperienceInYearsValid = value; }
        public bool ShouldSerializeForexExperienceInYearsValid() => this.__pbn__ForexExperienceInYearsValid != null;
        public void ResetForexExperienceInYearsValid() => this.__pbn__ForexExperienceInYearsValid = null;

        private bool? __pbn__HoldInvestmentValid;
        [ProtoMember(87, Name = "holdInvestmentValid")]
        public bool HoldInvestmentValid { get => this.__pbn__HoldInvestmentValid ?? default; set => this.__pbn__HoldInvestmentValid = value; }
        public bool ShouldSerializeHoldInvestmentValid() => this.__pbn__HoldInvestmentValid != null;
        public void ResetHoldInvestmentValid() => this.__pbn__HoldInvestmentValid = null;

        /// <summary>
        /// This flag is separate from field 37 itself. The answer is a YES/NO enum and the flag a
        /// plain bool, so the two can disagree without any error.
        /// </summary>
        private bool? __pbn__IsAppropriatenessTestPassedValid;
        [ProtoMember(88, Name = "isAppropriatenessTestPassedValid")]
        public bool IsAppropriatenessTestPassedValid { get => this.__pbn__IsAppropriatenessTestPassedValid ?? default; set => this.__pbn__IsAppropriatenessTestPassedValid = value; }
        public bool ShouldSerializeIsAppropriatenessTestPassedValid() => this.__pbn__IsAppropriatenessTestPassedValid != null;
        public void ResetIsAppropriatenessTestPassedValid() => this.__pbn__IsAppropriatenessTestPassedValid = null;

        /// <summary>
        /// The three Is...DeclaredValid flags (fields 89 to 91) pair by name with fields 32 to 34,
        /// while ExperienceDeclaredValid (field 80) pairs with field 31.
        /// </summary>
        private bool? __pbn__IsFinancialExperienceDeclaredValid;
        [ProtoMember(89, Name = "isFinancialExperienceDeclaredValid")]
        public bool IsFinancialExperienceDeclaredValid { get => this.__pbn__IsFinancialExperienceDeclaredValid ?? default; set => this.__pbn__IsFinancialExperienceDeclaredValid = value; }
        public bool ShouldSerializeIsFinancialExperienceDeclaredValid() => this.__pbn__IsFinancialExperienceDeclaredValid != null;
        public void ResetIsFinancialExperienceDeclaredValid() => this.__pbn__IsFinancialExperienceDeclaredValid = null;

        private bool? __pbn__IsForexExperienceDeclaredValid;
        [ProtoMember(90, Name = "isForexExperienceDeclaredValid")]
        public bool IsForexExperienceDeclaredValid { get => this.__pbn__IsForexExperienceDeclaredValid ?? default; set => this.__pbn__IsForexExperienceDeclaredValid = value; }
        public bool ShouldSerializeIsForexExperienceDeclaredValid() => this.__pbn__IsForexExperienceDeclaredValid != null;
        public void ResetIsForexExperienceDeclaredValid() => this.__pbn__IsForexExperienceDeclaredValid = null;

        private bool? __pbn__IsStocksExperienceDeclaredValid;
        [ProtoMember(91, Name = "isStocksExperienceDeclaredValid")]
        public bool IsStocksExperienceDeclaredValid { get => this.__pbn__IsStocksExperienceDeclaredValid ?? default; set => this.__pbn__IsStocksExperienceDeclaredValid = value; }
        public bool ShouldSerializeIsStocksExperienceDeclaredValid() => this.__pbn__IsStocksExperienceDeclaredValid != null;
        public void ResetIsStocksExperienceDeclaredValid() => this.__pbn__IsStocksExperienceDeclaredValid = null;

        private bool? __pbn__IsUsCitizenForTaxPurposeValid;
        [ProtoMember(92, Name = "isUsCitizenForTaxPurposeValid")]
        public bool IsUsCitizenForTaxPurposeValid { get => this.__pbn__IsUsCitizenForTaxPurposeValid ?? default; set => this.__pbn__IsUsCitizenForTaxPurposeValid = value; }
        public bool ShouldSerializeIsUsCitizenForTaxPurposeValid() => this.__pbn__IsUsCitizenForTaxPurposeValid != null;
        public void ResetIsUsCitizenForTaxPurposeValid() => this.__pbn__IsUsCitizenForTaxPurposeValid = null;

        private bool? __pbn__LevelOfEducationValid;
        [ProtoMember(93, Name = "levelOfEducationValid")]
        public bool LevelOfEducationValid { get => this.__pbn__LevelOfEducationValid ?? default; set => this.__pbn__LevelOfEducationValid = value; }
        public bool ShouldSerializeLevelOfEducationValid() => this.__pbn__LevelOfEducationValid != null;
        public void ResetLevelOfEducationValid() => this.__pbn__LevelOfEducationValid = null;

        private bool? __pbn__LeverageQuestionValid;
        [ProtoMember(94, Name = "leverageQuestionValid")]
        public bool LeverageQuestionValid { get => this.__pbn__LeverageQuestionValid ?? default; set => this.__pbn__LeverageQuestionValid = value; }
        public bool ShouldSerializeLeverageQuestionValid() => this.__pbn__LeverageQuestionValid != null;
        public void ResetLeverageQuestionValid() => this.__pbn__LeverageQuestionValid = null;

        private bool? __pbn__MarginQuestionValid;
        [ProtoMember(95, Name = "marginQuestionValid")]
        public bool MarginQuestionValid { get => this.__pbn__MarginQuestionValid ?? default; set => this.__pbn__MarginQuestionValid = value; }
        public bool ShouldSerializeMarginQuestionValid() => this.__pbn__MarginQuestionValid != null;
        public void ResetMarginQuestionValid() => this.__pbn__MarginQuestionValid = null;

        /// <summary>
        /// The getter returns false both when the flag was never sent and when it was sent as
        /// false. ShouldSerializeMaritalStatusValid, true only in the second case, tells them
        /// apart.
        /// </summary>
        private bool? __pbn__MaritalStatusValid;
        [ProtoMember(96, Name = "maritalStatusValid")]
        public bool MaritalStatusValid { get => this.__pbn__MaritalStatusValid ?? default; set => this.__pbn__MaritalStatusValid = value; }
        public bool ShouldSerializeMaritalStatusValid() => this.__pbn__MaritalStatusValid != null;
        public void ResetMaritalStatusValid() => this.__pbn__MaritalStatusValid = null;

        private bool? __pbn__MaximumVolumeValid;
        [ProtoMember(97, Name = "maximumVolumeValid")]
        public bool MaximumVolumeValid { get => this.__pbn__MaximumVolumeValid ?? default; set => this.__pbn__MaximumVolumeValid = value; }
        public bool ShouldSerializeMaximumVolumeValid() => this.__pbn__MaximumVolumeValid != null;
        public void ResetMaximumVolumeValid() => this.__pbn__MaximumVolumeValid = null;

        private bool? __pbn__ObjectiveValid;
        [ProtoMember(98, Name = "objectiveValid")]
        public bool ObjectiveValid { get => this.__pbn__ObjectiveValid ?? default; set => this.__pbn__ObjectiveValid = value; }
        public bool ShouldSerializeObjectiveValid() => this.__pbn__ObjectiveValid != null;
        public void ResetObjectiveValid() => this.__pbn__ObjectiveValid = null;

        private bool? __pbn__PeriodOfExecutionValid;
        [ProtoMember(99, Name = "periodOfExecutionValid")]
        public bool PeriodOfExecutionValid { get => this.__pbn__PeriodOfExecutionValid ?? default; set => this.__pbn__PeriodOfExecutionValid = value; }
        public bool ShouldSerializePeriodOfExecutionValid() => this.__pbn__PeriodOfExecutionValid != null;
        public void ResetPeriodOfExecutionValid() => this.__pbn__PeriodOfExecutionValid = null;

        /// <summary>
        /// For field 100, the tag (100 &lt;&lt; 3) | 0 = 800 is the varint 0xA0 0x06. It still
        /// takes two bytes, as do all tags up to field 2047.
        /// </summary>
        private bool? __pbn__PhoneValid;
        [ProtoMember(100, Name = "phoneValid")]
        public bool PhoneValid { get => this.__pbn__PhoneValid ?? default; set => this.__pbn__PhoneValid = value; }
        public bool ShouldSerializePhoneValid() => this.__pbn__PhoneValid != null;
        public void ResetPhoneValid() => this.__pbn__PhoneValid = null;

        private bool? __pbn__RelevantEducationValid;
        [ProtoMember(101, Name = "relevantEducationValid")]
        public bool RelevantEducationValid { get => this.__pbn__RelevantEducationValid ?? default; set => this.__pbn__RelevantEducationValid = value; }
        public bool ShouldSerializeRelevantEducationValid() => this.__pbn__RelevantEducationValid != null;
        public void ResetRelevantEducationValid() => this.__pbn__RelevantEducationValid = null;

        private bool? __pbn__RiskLosingValid;
        [ProtoMember(102, Name = "riskLosingValid")]
        public bool RiskLosingValid { get => this.__pbn__RiskLosingValid ?? default; set => this.__pbn__RiskLosingValid = value; }
        public bool ShouldSerializeRiskLosingValid() => this.__pbn__RiskLosingValid != null;
        public void ResetRiskLosingValid() => this.__pbn__RiskLosingValid = null;

        private bool? __pbn__RiskWarningAcknowledgedValid;
        [ProtoMember(103, Name = "riskWarningAcknowledgedValid")]
        public bool RiskWarningAcknowledgedValid { get => this.__pbn__RiskWarningAcknowledgedValid ?? default; set => this.__pbn__RiskWarningAcknowledgedValid = value; }
        public bool ShouldSerializeRiskWarningAcknowledgedValid() => this.__pbn__RiskWarningAcknowledgedValid != null;
        public void ResetRiskWarningAcknowledgedValid() => this.__pbn__RiskWarningAcknowledgedValid = null;

        /// <summary>
        /// RiskWarningValid comes after RiskWarningAcknowledgedValid because the flags run in
        /// alphabetical order. Numbers 103 and 104 follow that order, not the order of fields 39
        /// and 40.
        /// </summary>
        private bool? __pbn__RiskWarningValid;
        [ProtoMember(104, Name = "riskWarningValid")]
        public bool RiskWarningValid { get => this.__pbn__RiskWarningValid ?? default; set => this.__pbn__RiskWarningValid = value; }
        public bool ShouldSerializeRiskWarningValid() => this.__pbn__RiskWarningValid != null;
        public void ResetRiskWarningValid() => this.__pbn__RiskWarningValid = null;

        /// <summary>
        /// The wire name "sOQuestionValid" keeps the same lower-case s as field 43.
        /// </summary>
        private bool? __pbn__SOQuestionValid;
        [ProtoMember(105, Name = "sOQuestionValid")]
        public bool SOQuestionValid { get => this.__pbn__SOQuestionValid ?? default; set => this.__pbn__SOQuestionValid = value; }
        public bool ShouldSerializeSOQuestionValid() => this.__pbn__SOQuestionValid != null;
        public void ResetSOQuestionValid() => this.__pbn__SOQuestionValid = null;

        private bool? __pbn__SourceOfIncomeValid;
        [ProtoMember(106, Name = "sourceOfIncomeValid")]
        public bool SourceOfIncomeValid { get => this.__pbn__SourceOfIncomeValid ?? default; set => this.__pbn__SourceOfIncomeValid = value; }
        public bool ShouldSerializeSourceOfIncomeValid() => this.__pbn__SourceOfIncomeValid != null;
        public void ResetSourceOfIncomeValid() => this.__pbn__SourceOfIncomeValid = null;

        private bool? __pbn__StocksExperienceInYearsValid;
        [ProtoMember(107, Name = "stocksExperienceInYearsValid")]
        public bool StocksExperienceInYearsValid { get => this.__pbn__StocksExperienceInYearsValid ?? default; set => this.__pbn__StocksExperienceInYearsValid = value; }
        public bool ShouldSerializeStocksExperienceInYearsValid() => this.__pbn__StocksExperienceInYearsValid != null;
        public void ResetStocksExperienceInYearsValid() => this.__pbn__StocksExperienceInYearsValid = null;

        private bool? __pbn__StreetAddressValid;
        [ProtoMember(108, Name = "streetAddressValid")]
        public bool StreetAddressValid { get => this.__pbn__StreetAddressValid ?? default; set => this.__pbn__StreetAddressValid = value; }
        public bool ShouldSerializeStreetAddressValid() => this.__pbn__StreetAddressValid != null;
        public void ResetStreetAddressValid() => this.__pbn__StreetAddressValid = null;

        private bool? __pbn__SurnameValid;
        [ProtoMember(109, Name = "surnameValid")]
        public bool SurnameValid { get => this.__pbn__SurnameValid ?? default; set => this.__pbn__SurnameValid = value; }
        public bool ShouldSerializeSurnameValid() => this.__pbn__SurnameValid != null;
        public void ResetSurnameValid() => this.__pbn__SurnameValid = null;

        private bool? __pbn__TotalEstimatedNetWorthValid;
        [ProtoMember(110, Name = "totalEstimatedNetWorthValid")]
        public bool TotalEstimatedNetWorthValid { get => this.__pbn__TotalEstimatedNetWorthValid ?? default; set => this.__pbn__TotalEstimatedNetWorthValid = value; }
        public bool ShouldSerializeTotalEstimatedNetWorthValid() => this.__pbn__TotalEstimatedNetWorthValid != null;
        public void ResetTotalEstimatedNetWorthValid() => this.__pbn__TotalEstimatedNetWorthValid = null;

        private bool? __pbn__TradingPurposeValid;
        [ProtoMember(111, Name = "tradingPurposeValid")]
        public bool TradingPurposeValid { get => this.__pbn__TradingPurposeValid ?? default; set => this.__pbn__TradingPurposeValid = value; }
        public bool ShouldSerializeTradingPurposeValid() => this.__pbn__TradingPurposeValid != null;
        public void ResetTradingPurposeValid() => this.__pbn__TradingPurposeValid = null;

        private bool? __pbn__UsTaxCodeValid;
        [ProtoMember(112, Name = "usTaxCodeValid")]
        public bool UsTaxCodeValid { get => this.__pbn__UsTaxCodeValid ?? default; set => this.__pbn__UsTaxCodeValid = value; }
        public bool ShouldSerializeUsTaxCodeValid() => this.__pbn__UsTaxCodeValid != null;
        public void ResetUsTaxCodeValid() => this.__pbn__UsTaxCodeValid = null;

        private bool? __pbn__UserAgreementValid;
        [ProtoMember(113, Name = "userAgreementValid")]
        public bool UserAgreementValid { get => this.__pbn__UserAgreementValid ?? default; set => this.__pbn__UserAgreementValid = value; }
        public bool ShouldSerializeUserAgreementValid() => this.__pbn__UserAgreementValid != null;
        public void ResetUserAgreementValid() => this.__pbn__UserAgreementValid = null;

        /// <summary>
        /// Field 114 is the highest number in use. A new field needs an unused number, and changing
        /// any existing number stops data encoded earlier from mapping onto the right property.
        /// </summary>
        private bool? __pbn__ZipValid;
        [ProtoMember(114, Name = "zipValid")]
        public bool ZipValid { get => this.__pbn__ZipValid ?? default; set => this.__pbn__ZipValid = value; }
        /// <summary>
        /// After ResetZipValid, field 114 is left out of the next write, so the receiver's getter
        /// returns false, just as for a flag that was never set.
        /// </summary>
        public bool ShouldSerializeZipValid() => this.__pbn__ZipValid != null;
        public void ResetZipValid() => this.__pbn__ZipValid = null;
    }
}
