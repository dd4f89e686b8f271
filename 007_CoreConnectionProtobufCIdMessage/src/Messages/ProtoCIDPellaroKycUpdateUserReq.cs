/*
 * Carries a user's KYC profile update. Field 1 is the payload type tag, and fields 2 and 3 are the
 * required plant and broker identifiers. Fields 4 to 57 are optional answers covering personal
 * details, tax status, finances, employment, trading experience and questionnaire responses. Every
 * optional member follows one pattern: a nullable backing field, and a getter that substitutes an
 * empty string, false or the enum's zero value. A ShouldSerialize method that protobuf-net
 * consults lets only assigned members reach the wire, and a Reset method returns a member to
 * unset. Unknown fields are preserved in the extension store.
 */
using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.CId.Messages
{
    /// <summary>
    /// The tag numbers on the members below are their wire identity; renumbering or reusing one
    /// breaks compatibility with peers already exchanging this message.
    /// </summary>
    [ProtoContract]
    public class ProtoCIDPellaroKycUpdateUserReq : IExtensible, IHasPayloadType
    {
        /// <summary>
        /// Holds wire fields that no member below declares. GetExtensionObject creates it on demand
        /// when createIfMissing is true; otherwise it stays null.
        /// </summary>
        private IExtension __pbn__extensionData;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        /// <summary>
        /// Null until assigned or read from input; meanwhile the getter reports
        /// CID_PELLARO_KYC_UPDATE_USER_REQ without that value being sent.
        /// </summary>
        private ProtoCHPayloadType? __pbn__PayloadType;
        /// <summary>
        /// The Name values serve schema and text output only; the binary encoding identifies each
        /// member solely by its tag number.
        /// </summary>
        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCHPayloadType.CID_PELLARO_KYC_UPDATE_USER_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            get => this.__pbn__PayloadType ?? ProtoCHPayloadType.CID_PELLARO_KYC_UPDATE_USER_REQ;
            // Any assignment, including the default constant, makes the backing field non-null and
            // so marks tag 1 as present.
            set => this.__pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => this.__pbn__PayloadType != null;
        /// <summary>
        /// Resetting makes the message rely on the getter's fallback again, so field 1 is omitted
        /// on the next write.
        /// </summary>
        public void ResetPayloadType() => this.__pbn__PayloadType = null;

        /// <summary>
        /// Tag 2 is plantId and tag 3 is brokerName here, the reverse of the document upload
        /// request, so the two messages must not be mapped onto each other by tag number.
        /// </summary>
        [ProtoMember(2, Name = "plantId", IsRequired = true)]
        public string PlantId { get; set; }

        /// <summary>
        /// Required members skip the optional pattern: there is no backing field and no default
        /// substitution, so BrokerName stays null until set.
        /// </summary>
        [ProtoMember(3, Name = "brokerName", IsRequired = true)]
        public string BrokerName { get; set; }

        /// <summary>
        /// Null means the email was not supplied; any string stored here, including a blank one,
        /// counts as supplied and is written.
        /// </summary>
        private string __pbn__Email;
        /// <summary>
        /// Tag 4 is the first optional member; everything from here to tag 57 may be absent from a
        /// valid message.
        /// </summary>
        [ProtoMember(4, Name = "email")]
        [DefaultValue("")]
        public string Email { get => this.__pbn__Email ?? ""; set => this.__pbn__Email = value; }
        public bool ShouldSerializeEmail() => this.__pbn__Email != null;
        /// <summary>
        /// Returning the field to null restores the absent state; assigning a blank string instead
        /// would still send tag 4.
        /// </summary>
        public void ResetEmail() => this.__pbn__Email = null;

        /// <summary>
        /// Tags 5 and 6 hold the two name parts separately, so a message may carry one without the
        /// other.
        /// </summary>
        private string __pbn__FirstName;
        [ProtoMember(5, Name = "firstName")]
        [DefaultValue("")]
        public string FirstName { get => this.__pbn__FirstName ?? ""; set => this.__pbn__FirstName = value; }
        /// <summary>
        /// Use ResetFirstName, rather than assigning a blank string, to keep tag 5 off the wire.
        /// </summary>
        public bool ShouldSerializeFirstName() => this.__pbn__FirstName != null;
        public void ResetFirstName() => this.__pbn__FirstName = null;

        private string __pbn__Surname;
        [ProtoMember(6, Name = "surname")]
        [DefaultValue("")]
        public string Surname { get => this.__pbn__Surname ?? ""; set => this.__pbn__Surname = value; }
        public bool ShouldSerializeSurname() => this.__pbn__Surname != null;
        public void ResetSurname() => this.__pbn__Surname = null;

        /// <summary>
        /// The date of birth is held as free text with no format check in this class; any parsing
        /// or validation belongs to the code that fills or reads it.
        /// </summary>
        private string __pbn__DateOfBirth;
        [ProtoMember(7, Name = "dateOfBirth")]
        [DefaultValue("")]
        public string DateOfBirth { get => this.__pbn__DateOfBirth ?? ""; set => this.__pbn__DateOfBirth = value; }
        public bool ShouldSerializeDateOfBirth() => this.__pbn__DateOfBirth != null;
        public void ResetDateOfBirth() => this.__pbn__DateOfBirth = null;

        /// <summary>
        /// Address parts in tags 8 to 11 are independent strings; nothing here checks that they are
        /// supplied together or agree with each other.
        /// </summary>
        private string __pbn__StreetAddress;
        [ProtoMember(8, Name = "streetAddress")]
        [DefaultValue("")]
        public string StreetAddress { get => this.__pbn__StreetAddress ?? ""; set => this.__pbn__StreetAddress = value; }
        public bool ShouldSerializeStreetAddress() => this.__pbn__StreetAddress != null;
        public void ResetStreetAddress() => this.__pbn__StreetAddress = null;

        private string __pbn__City;
        [ProtoMember(9, Name = "city")]
        [DefaultValue("")]
        public string City { get => this.__pbn__City ?? ""; set => this.__pbn__City = value; }
        public bool ShouldSerializeCity() => this.__pbn__City != null;
        public void ResetCity() => this.__pbn__City = null;

        /// <summary>
        /// Country is plain text as well; no code list or validation is applied in this class.
        /// </summary>
        private string __pbn__Country;
        [ProtoMember(10, Name = "country")]
        [DefaultValue("")]
        public string Country { get => this.__pbn__Country ?? ""; set => this.__pbn__Country = value; }
        public bool ShouldSerializeCountry() => this.__pbn__Country != null;
        public void ResetCountry() => this.__pbn__Country = null;

        /// <summary>
        /// Stored as a string, so leading zeros and letters in a postal code are kept exactly as
        /// given.
        /// </summary>
        private string __pbn__Zip;
        [ProtoMember(11, Name = "zip")]
        [DefaultValue("")]
        public string Zip { get => this.__pbn__Zip ?? ""; set => this.__pbn__Zip = value; }
        public bool ShouldSerializeZip() => this.__pbn__Zip != null;
        public void ResetZip() => this.__pbn__Zip = null;

        /// <summary>
        /// Kept as text, so formatting characters such as a plus sign or spaces pass through
        /// unchanged.
        /// </summary>
        private string __pbn__Phone;
        [ProtoMember(12, Name = "phone")]
        [DefaultValue("")]
        public string Phone { get => this.__pbn__Phone ?? ""; set => this.__pbn__Phone = value; }
        public bool ShouldSerializePhone() => this.__pbn__Phone != null;
        public void ResetPhone() => this.__pbn__Phone = null;

        /// <summary>
        /// Nationality is a string, independent of Country in tag 10; the two may differ or be sent
        /// separately.
        /// </summary>
        private string __pbn__Nationality;
        [ProtoMember(13, Name = "nationality")]
        [DefaultValue("")]
        public string Nationality { get => this.__pbn__Nationality ?? ""; set => this.__pbn__Nationality = value; }
        public bool ShouldSerializeNationality() => this.__pbn__Nationality != null;
        public void ResetNationality() => this.__pbn__Nationality = null;

        /// <summary>
        /// UsTaxCode is independent of IsUsCitizenForTaxPurpose in tag 16; nothing here requires
        /// one to be set when the other is.
        /// </summary>
        private string __pbn__UsTaxCode;
        [ProtoMember(14, Name = "usTaxCode")]
        [DefaultValue("")]
        public string UsTaxCode { get => this.__pbn__UsTaxCode ?? ""; set => this.__pbn__UsTaxCode = value; }
        public bool ShouldSerializeUsTaxCode() => this.__pbn__UsTaxCode != null;
        public void ResetUsTaxCode() => this.__pbn__UsTaxCode = null;

        /// <summary>
        /// Worked example: on a new instance UserAgreement reads false and
        /// ShouldSerializeUserAgreement is false, so tag 15 is omitted. After UserAgreement =
        /// false, the getter still reads false, but the backing field is non-null, ShouldSerialize
        /// returns true, and tag 15 is written with false.
        /// </summary>
        private bool? __pbn__UserAgreement;
        [ProtoMember(15, Name = "userAgreement")]
        public bool UserAgreement { get => this.__pbn__UserAgreement ?? default; set => this.__pbn__UserAgreement = value; }
        public bool ShouldSerializeUserAgreement() => this.__pbn__UserAgreement != null;
        public void ResetUserAgreement() => this.__pbn__UserAgreement = null;

        /// <summary>
        /// Enum answers read as the enum's zero value when unset, and that value may coincide with
        /// a real answer, so check presence with the matching ShouldSerialize method.
        /// </summary>
        private ProtoCIDPellaroCommonAnswers? __pbn__IsUsCitizenForTaxPurpose;
        [ProtoMember(16, Name = "isUsCitizenForTaxPurpose")]
        public ProtoCIDPellaroCommonAnswers IsUsCitizenForTaxPurpose { get => this.__pbn__IsUsCitizenForTaxPurpose ?? default; set => this.__pbn__IsUsCitizenForTaxPurpose = value; }
        public bool ShouldSerializeIsUsCitizenForTaxPurpose() => this.__pbn__IsUsCitizenForTaxPurpose != null;
        public void ResetIsUsCitizenForTaxPurpose() => this.__pbn__IsUsCitizenForTaxPurpose = null;

        /// <summary>
        /// LevelOfEducation through EmploymentArea (tags 17 to 22) each use their own enum type; an
        /// unset one reads as that enum's zero value and is not sent.
        /// </summary>
        private ProtoCIDPellaroLevelOfEducation? __pbn__LevelOfEducation;
        [ProtoMember(17, Name = "levelOfEducation")]
        public ProtoCIDPellaroLevelOfEducation LevelOfEducation { get => this.__pbn__LevelOfEducation ?? default; set => this.__pbn__LevelOfEducation = value; }
        public bool ShouldSerializeLevelOfEducation() => this.__pbn__LevelOfEducation != null;
        public void ResetLevelOfEducation() => this.__pbn__LevelOfEducation = null;

        /// <summary>
        /// Annual income is an enum category rather than an amount, so only the values that enum
        /// defines can be expressed.
        /// </summary>
        private ProtoCIDPellaroAnnualIncome? __pbn__AnnualIncome;
        [ProtoMember(18, Name = "annualIncome")]
        public ProtoCIDPellaroAnnualIncome AnnualIncome { get => this.__pbn__AnnualIncome ?? default; set => this.__pbn__AnnualIncome = value; }
        public bool ShouldSerializeAnnualIncome() => this.__pbn__AnnualIncome != null;
        public void ResetAnnualIncome() => this.__pbn__AnnualIncome = null;

        private ProtoCIDPellaroSourceOfIncome? __pbn__SourceOfIncome;
        [ProtoMember(19, Name = "sourceOfIncome")]
        public ProtoCIDPellaroSourceOfIncome SourceOfIncome { get => this.__pbn__SourceOfIncome ?? default; set => this.__pbn__SourceOfIncome = value; }
        public bool ShouldSerializeSourceOfIncome() => this.__pbn__SourceOfIncome != null;
        public void ResetSourceOfIncome() => this.__pbn__SourceOfIncome = null;

        /// <summary>
        /// Net worth is likewise a category enum; casting an undeclared number into it is not
        /// prevented by this class.
        /// </summary>
        private ProtoCIDPellaroTotalEstimatedNetWorth? __pbn__TotalEstimatedNetWorth;
        [ProtoMember(20, Name = "totalEstimatedNetWorth")]
        public ProtoCIDPellaroTotalEstimatedNetWorth TotalEstimatedNetWorth { get => this.__pbn__TotalEstimatedNetWorth ?? default; set => this.__pbn__TotalEstimatedNetWorth = value; }
        public bool ShouldSerializeTotalEstimatedNetWorth() => this.__pbn__TotalEstimatedNetWorth != null;
        public void ResetTotalEstimatedNetWorth() => this.__pbn__TotalEstimatedNetWorth = null;

        private ProtoCIDPellaroEmploymentStatus? __pbn__EmploymentStatus;
        [ProtoMember(21, Name = "employmentStatus")]
        public ProtoCIDPellaroEmploymentStatus EmploymentStatus { get => this.__pbn__EmploymentStatus ?? default; set => this.__pbn__EmploymentStatus = value; }
        public bool ShouldSerializeEmploymentStatus() => this.__pbn__EmploymentStatus != null;
        public void ResetEmploymentStatus() => this.__pbn__EmploymentStatus = null;

        /// <summary>
        /// EmploymentArea and EmploymentAreaDetails (tag 23) are serialized independently; a
        /// details string can travel without an area, and the reverse.
        /// </summary>
        private ProtoCIDPellaroEmploymentArea? __pbn__EmploymentArea;
        [ProtoMember(22, Name = "employmentArea")]
        public ProtoCIDPellaroEmploymentArea EmploymentArea { get => this.__pbn__EmploymentArea ?? default; set => this.__pbn__EmploymentArea = value; }
        public bool ShouldSerializeEmploymentArea() => this.__pbn__EmploymentArea != null;
        public void ResetEmploymentArea() => this.__pbn__EmploymentArea = null;

        /// <summary>
        /// Free-text companion to EmploymentArea, following the same blank-when-unset getter rule
        /// as the other strings.
        /// </summary>
        private string __pbn__EmploymentAreaDetails;
        [ProtoMember(23, Name = "employmentAreaDetails")]
        [DefaultValue("")]
        public string EmploymentAreaDetails { get => this.__pbn__EmploymentAreaDetails ?? ""; set => this.__pbn__EmploymentAreaDetails = value; }
        public bool ShouldSerializeEmploymentAreaDetails() => this.__pbn__EmploymentAreaDetails != null;
        public void ResetEmploymentAreaDetails() => this.__pbn__EmploymentAreaDetails = null;

        /// <summary>
        /// The stocks trade count in tag 25 reuses this forex enum type, so both tags share one
        /// value range; changing ProtoCIDPellaroAmountOfForexTradesLast12Months affects both
        /// fields.
        /// </summary>
        private ProtoCIDPellaroAmountOfForexTradesLast12Months? __pbn__AmountOfForexTradesLast12Months;
        [ProtoMember(24, Name = "amountOfForexTradesLast12Months")]
        public ProtoCIDPellaroAmountOfForexTradesLast12Months AmountOfForexTradesLast12Months { get => this.__pbn__AmountOfForexTradesLast12Months ?? default; set => this.__pbn__AmountOfForexTradesLast12Months = value; }
        public bool ShouldSerializeAmountOfForexTradesLast12Months() => this.__pbn__AmountOfForexTradesLast12Months != null;
        public void ResetAmountOfForexTradesLast12Months() => this.__pbn__AmountOfForexTradesLast12Months = null;

        /// <summary>
        /// Tag 25 holds the stocks figure despite its forex-named enum type; keep its tag distinct
        /// from 24 when reading.
        /// </summary>
        private ProtoCIDPellaroAmountOfForexTradesLast12Months? __pbn__AmountOfStocksTradesLast12Months;
        [ProtoMember(25, Name = "amountOfStocksTradesLast12Months")]
        public ProtoCIDPellaroAmountOfForexTradesLast12Months AmountOfStocksTradesLast12Months { get => this.__pbn__AmountOfStocksTradesLast12Months ?? default; set => this.__pbn__AmountOfStocksTradesLast12Months = value; }
        public bool ShouldSerializeAmountOfStocksTradesLast12Months() => this.__pbn__AmountOfStocksTradesLast12Months != null;
        public void ResetAmountOfStocksTradesLast12Months() => this.__pbn__AmountOfStocksTradesLast12Months = null;

        /// <summary>
        /// Average transaction size is free text rather than a number, so no unit or range is
        /// enforced in this class.
        /// </summary>
        private string __pbn__AverageValueSizePerTransaction;
        [ProtoMember(26, Name = "averageValueSizePerTransaction")]
        [DefaultValue("")]
        public string AverageValueSizePerTransaction { get => this.__pbn__AverageValueSizePerTransaction ?? ""; set => this.__pbn__AverageValueSizePerTransaction = value; }
        public bool ShouldSerializeAverageValueSizePerTransaction() => this.__pbn__AverageValueSizePerTransaction != null;
        public void ResetAverageValueSizePerTransaction() => this.__pbn__AverageValueSizePerTransaction = null;

        /// <summary>
        /// Leverage is sent as text as well, so no numeric range is checked here.
        /// </summary>
        private string __pbn__DesiredAccountLeverage;
        [ProtoMember(27, Name = "desiredAccountLeverage")]
        [DefaultValue("")]
        public string DesiredAccountLeverage { get => this.__pbn__DesiredAccountLeverage ?? ""; set => this.__pbn__DesiredAccountLeverage = value; }
        public bool ShouldSerializeDesiredAccountLeverage() => this.__pbn__DesiredAccountLeverage != null;
        public void ResetDesiredAccountLeverage() => this.__pbn__DesiredAccountLeverage = null;

        /// <summary>
        /// Several answers share ProtoCIDPellaroCommonAnswers (tags 16, 28, 38, 42, 44 and 46), so
        /// a change to that enum alters all of them at once.
        /// </summary>
        private ProtoCIDPellaroCommonAnswers? __pbn__AreDerivativeProductsSuitable;
        [ProtoMember(28, Name = "areDerivativeProductsSuitable")]
        public ProtoCIDPellaroCommonAnswers AreDerivativeProductsSuitable { get => this.__pbn__AreDerivativeProductsSuitable ?? default; set => this.__pbn__AreDerivativeProductsSuitable = value; }
        public bool ShouldSerializeAreDerivativeProductsSuitable() => this.__pbn__AreDerivativeProductsSuitable != null;
        public void ResetAreDerivativeProductsSuitable() => this.__pbn__AreDerivativeProductsSuitable = null;

        private ProtoCIDPellaroForexExperienceInYears? __pbn__ForexExperienceInYears;
        [ProtoMember(29, Name = "forexExperienceInYears")]
        public ProtoCIDPellaroForexExperienceInYears ForexExperienceInYears { get => this.__pbn__ForexExperienceInYears ?? default; set => this.__pbn__ForexExperienceInYears = value; }
        public bool ShouldSerializeForexExperienceInYears() => this.__pbn__ForexExperienceInYears != null;
        public void ResetForexExperienceInYears() => this.__pbn__ForexExperienceInYears = null;

        /// <summary>
        /// Stocks experience reuses ProtoCIDPellaroForexExperienceInYears, so tags 29 and 30 accept
        /// exactly the same values.
        /// </summary>
        private ProtoCIDPellaroForexExperienceInYears? __pbn__StocksExperienceInYears;
        [ProtoMember(30, Name = "stocksExperienceInYears")]
        public ProtoCIDPellaroForexExperienceInYears StocksExperienceInYears { get => this.__pbn__StocksExperienceInYears ?? default; set => this.__pbn__StocksExperienceInYears = value; }
        public bool ShouldSerializeStocksExperienceInYears() => this.__pbn__StocksExperienceInYears != null;
        public void ResetStocksExperienceInYears() => this.__pbn__StocksExperienceInYears = null;

        /// <summary>
        /// A free-text experience note kept alongside the enum answers; it is serialized separately
        /// and is not checked against them.
        /// </summary>
        private string __pbn__ExperienceInForex;
        [ProtoMember(31, Name = "experienceInForex")]
        [DefaultValue("")]
        public string ExperienceInForex { get => this.__pbn__ExperienceInForex ?? ""; set => this.__pbn__ExperienceInForex = value; }
        public bool ShouldSerializeExperienceInForex() => this.__pbn__ExperienceInForex != null;
        public void ResetExperienceInForex() => this.__pbn__ExperienceInForex = null;

        /// <summary>
        /// Tags 32 to 35 are four independent declaration flags. Nothing ties ExperienceDeclared to
        /// the per-area flags, so a message may carry any combination, including some set and
        /// others absent.
        /// </summary>
        private bool? __pbn__ExperienceDeclared;
        [ProtoMember(32, Name = "experienceDeclared")]
        public bool ExperienceDeclared { get => this.__pbn__ExperienceDeclared ?? default; set => this.__pbn__ExperienceDeclared = value; }
        public bool ShouldSerializeExperienceDeclared() => this.__pbn__ExperienceDeclared != null;
        public void ResetExperienceDeclared() => this.__pbn__ExperienceDeclared = null;

        private bool? __pbn__IsForexExperienceDeclared;
        [ProtoMember(33, Name = "isForexExperienceDeclared")]
        public bool IsForexExperienceDeclared { get => this.__pbn__IsForexExperienceDeclared ?? default; set => this.__pbn__IsForexExperienceDeclared = value; }
        public bool ShouldSerializeIsForexExperienceDeclared() => this.__pbn__IsForexExperienceDeclared != null;
        public void ResetIsForexExperienceDeclared() => this.__pbn__IsForexExperienceDeclared = null;

        private bool? __pbn__IsStocksExperienceDeclared;
        [ProtoMember(34, Name = "isStocksExperienceDeclared")]
        public bool IsStocksExperienceDeclared { get => this.__pbn__IsStocksExperienceDeclared ?? default; set => this.__pbn__IsStocksExperienceDeclared = value; }
        public bool ShouldSerializeIsStocksExperienceDeclared() => this.__pbn__IsStocksExperienceDeclared != null;
        public void ResetIsStocksExperienceDeclared() => this.__pbn__IsStocksExperienceDeclared = null;

        /// <summary>
        /// IsFinancialExperienceDeclared and FinancialExperienceDetails (tag 36) are unrelated on
        /// the wire; setting one does not set or clear the other.
        /// </summary>
        private bool? __pbn__IsFinancialExperienceDeclared;
        [ProtoMember(35, Name = "isFinancialExperienceDeclared")]
        public bool IsFinancialExperienceDeclared { get => this.__pbn__IsFinancialExperienceDeclared ?? default; set => this.__pbn__IsFinancialExperienceDeclared = value; }
        public bool ShouldSerializeIsFinancialExperienceDeclared() => this.__pbn__IsFinancialExperienceDeclared != null;
        public void ResetIsFinancialExperienceDeclared() => this.__pbn__IsFinancialExperienceDeclared = null;

        private string __pbn__FinancialExperienceDetails;
        [ProtoMember(36, Name = "financialExperienceDetails")]
        [DefaultValue("")]
        public string FinancialExperienceDetails { get => this.__pbn__FinancialExperienceDetails ?? ""; set => this.__pbn__FinancialExperienceDetails = value; }
        public bool ShouldSerializeFinancialExperienceDetails() => this.__pbn__FinancialExperienceDetails != null;
        public void ResetFinancialExperienceDetails() => this.__pbn__FinancialExperienceDetails = null;

        /// <summary>
        /// Financial instrument experience is a single enum value, so one message carries one
        /// choice for this answer.
        /// </summary>
        private ProtoCIDPellaroFinancialInstrumentExperience? __pbn__FinancialInstrumentExperience;
        [ProtoMember(37, Name = "financialInstrumentExperience")]
        public ProtoCIDPellaroFinancialInstrumentExperience FinancialInstrumentExperience { get => this.__pbn__FinancialInstrumentExperience ?? default; set => this.__pbn__FinancialInstrumentExperience = value; }
        public bool ShouldSerializeFinancialInstrumentExperience() => this.__pbn__FinancialInstrumentExperience != null;
        public void ResetFinancialInstrumentExperience() => this.__pbn__FinancialInstrumentExperience = null;

        /// <summary>
        /// An unset result reads as the zero value of ProtoCIDPellaroCommonAnswers, which must not
        /// be mistaken for a recorded outcome; check ShouldSerializeIsAppropriatenessTestPassed
        /// first.
        /// </summary>
        private ProtoCIDPellaroCommonAnswers? __pbn__IsAppropriatenessTestPassed;
        [ProtoMember(38, Name = "isAppropriatenessTestPassed")]
        public ProtoCIDPellaroCommonAnswers IsAppropriatenessTestPassed { get => this.__pbn__IsAppropriatenessTestPassed ?? default; set => this.__pbn__IsAppropriatenessTestPassed = value; }
        public bool ShouldSerializeIsAppropriatenessTestPassed() => this.__pbn__IsAppropriatenessTestPassed != null;
        public void ResetIsAppropriatenessTestPassed() => this.__pbn__IsAppropriatenessTestPassed = null;

        /// <summary>
        /// Objective is free text, blank when unset, and written only after it has been assigned.
        /// </summary>
        private string __pbn__Objective;
        [ProtoMember(39, Name = "objective")]
        [DefaultValue("")]
        public string Objective { get => this.__pbn__Objective ?? ""; set => this.__pbn__Objective = value; }
        public bool ShouldSerializeObjective() => this.__pbn__Objective != null;
        public void ResetObjective() => this.__pbn__Objective = null;

        /// <summary>
        /// RiskWarning and RiskWarningAcknowledged (tag 41) are separate flags. Each reads false
        /// until assigned and is written only once set, so one can be present without the other.
        /// </summary>
        private bool? __pbn__RiskWarning;
        [ProtoMember(40, Name = "riskWarning")]
        public bool RiskWarning { get => this.__pbn__RiskWarning ?? default; set => this.__pbn__RiskWarning = value; }
        public bool ShouldSerializeRiskWarning() => this.__pbn__RiskWarning != null;
        public void ResetRiskWarning() => this.__pbn__RiskWarning = null;

        private bool? __pbn__RiskWarningAcknowledged;
        [ProtoMember(41, Name = "riskWarningAcknowledged")]
        public bool RiskWarningAcknowledged { get => this.__pbn__RiskWarningAcknowledged ?? default; set => this.__pbn__RiskWarningAcknowledged = value; }
        public bool ShouldSerializeRiskWarningAcknowledged() => this.__pbn__RiskWarningAcknowledged != null;
        public void ResetRiskWarningAcknowledged() => this.__pbn__RiskWarningAcknowledged = null;

        /// <summary>
        /// LeverageQuestion is a common answer, separate from DesiredAccountLeverage in tag 27; the
        /// two are neither compared nor derived from each other here.
        /// </summary>
        private ProtoCIDPellaroCommonAnswers? __pbn__LeverageQuestion;
        [ProtoMember(42, Name = "leverageQuestion")]
        public ProtoCIDPellaroCommonAnswers LeverageQuestion { get => this.__pbn__LeverageQuestion ?? default; set => this.__pbn__LeverageQuestion = value; }
        public bool ShouldSerializeLeverageQuestion() => this.__pbn__LeverageQuestion != null;
        public void ResetLeverageQuestion() => this.__pbn__LeverageQuestion = null;

        /// <summary>
        /// From MarginQuestion onward (tags 43 to 57), most answers use their own question-specific
        /// enum type, each following the same unset, explicit and reset rules as the earlier
        /// members.
        /// </summary>
        private ProtoCIDPellaroKycMarginQuestion? __pbn__MarginQuestion;
        [ProtoMember(43, Name = "marginQuestion")]
        public ProtoCIDPellaroKycMarginQuestion MarginQuestion { get => this.__pbn__MarginQuestion ?? default; set => this.__pbn__MarginQuestion = value; }
        public bool ShouldSerializeMarginQuestion() => this.__pbn__MarginQuestion != null;
        public void ResetMarginQuestion() => this.__pbn__MarginQuestion = null;

        /// <summary>
        /// Its wire name is sOQuestion; tooling that matches on schema names must use that
        /// spelling, while the binary form uses only tag 44.
        /// </summary>
        private ProtoCIDPellaroCommonAnswers? __pbn__SOQuestion;
        [ProtoMember(44, Name = "sOQuestion")]
        public ProtoCIDPellaroCommonAnswers SOQuestion { get => this.__pbn__SOQuestion ?? default; set => this.__pbn__SOQuestion = value; }
        public bool ShouldSerializeSOQuestion() => this.__pbn__SOQuestion != null;
        public void ResetSOQuestion() => this.__pbn__SOQuestion = null;

        /// <summary>
        /// Crypto experience, the exchange question in tag 46 and the unit question in tag 47 are
        /// independent answers that can be sent in any combination.
        /// </summary>
        private ProtoCIDPellaroCryptoExperience? __pbn__CryptoExperience;
        [ProtoMember(45, Name = "cryptoExperience")]
        public ProtoCIDPellaroCryptoExperience CryptoExperience { get => this.__pbn__CryptoExperience ?? default; set => this.__pbn__CryptoExperience = value; }
        public bool ShouldSerializeCryptoExperience() => this.__pbn__CryptoExperience != null;
        public void ResetCryptoExperience() => this.__pbn__CryptoExperience = null;

        private ProtoCIDPellaroCommonAnswers? __pbn__CryptoExchangeQuestion;
        [ProtoMember(46, Name = "cryptoExchangeQuestion")]
        public ProtoCIDPellaroCommonAnswers CryptoExchangeQuestion { get => this.__pbn__CryptoExchangeQuestion ?? default; set => this.__pbn__CryptoExchangeQuestion = value; }
        public bool ShouldSerializeCryptoExchangeQuestion() => this.__pbn__CryptoExchangeQuestion != null;
        public void ResetCryptoExchangeQuestion() => this.__pbn__CryptoExchangeQuestion = null;

        private ProtoCIDPellaroKycCryptoUnitQuestion? __pbn__CryptoUnitQuestion;
        [ProtoMember(47, Name = "cryptoUnitQuestion")]
        public ProtoCIDPellaroKycCryptoUnitQuestion CryptoUnitQuestion { get => this.__pbn__CryptoUnitQuestion ?? default; set => this.__pbn__CryptoUnitQuestion = value; }
        public bool ShouldSerializeCryptoUnitQuestion() => this.__pbn__CryptoUnitQuestion != null;
        public void ResetCryptoUnitQuestion() => this.__pbn__CryptoUnitQuestion = null;

        /// <summary>
        /// The marital status answer is an enum; if unset, it reads as the enum's zero value
        /// without being sent.
        /// </summary>
        private ProtoCIDPellaroKycMaritalStatusQuestion? __pbn__MaritalStatusQuestion;
        [ProtoMember(48, Name = "maritalStatusQuestion")]
        public ProtoCIDPellaroKycMaritalStatusQuestion MaritalStatusQuestion { get => this.__pbn__MaritalStatusQuestion ?? default; set => this.__pbn__MaritalStatusQuestion = value; }
        public bool ShouldSerializeMaritalStatusQuestion() => this.__pbn__MaritalStatusQuestion != null;
        public void ResetMaritalStatusQuestion() => this.__pbn__MaritalStatusQuestion = null;

        /// <summary>
        /// AmountOfTradesQuestion in tag 49 is a separate enum from the forex and stocks trade
        /// counts in tags 24 and 25.
        /// </summary>
        private ProtoCIDPellaroKycAmountOfTradesQuestion? __pbn__AmountOfTradesQuestion;
        [ProtoMember(49, Name = "amountOfTradesQuestion")]
        public ProtoCIDPellaroKycAmountOfTradesQuestion AmountOfTradesQuestion { get => this.__pbn__AmountOfTradesQuestion ?? default; set => this.__pbn__AmountOfTradesQuestion = value; }
        public bool ShouldSerializeAmountOfTradesQuestion() => this.__pbn__AmountOfTradesQuestion != null;
        public void ResetAmountOfTradesQuestion() => this.__pbn__AmountOfTradesQuestion = null;

        private ProtoCIDPellaroKycPeriodOfExecutionQuestion? __pbn__PeriodOfExecutionQuestion;
        [ProtoMember(50, Name = "periodOfExecutionQuestion")]
        public ProtoCIDPellaroKycPeriodOfExecutionQuestion PeriodOfExecutionQuestion { get => this.__pbn__PeriodOfExecutionQuestion ?? default; set => this.__pbn__PeriodOfExecutionQuestion = value; }
        public bool ShouldSerializePeriodOfExecutionQuestion() => this.__pbn__PeriodOfExecutionQuestion != null;
        public void ResetPeriodOfExecutionQuestion() => this.__pbn__PeriodOfExecutionQuestion = null;

        /// <summary>
        /// RelevantEducationQuestion in tag 51 is separate from LevelOfEducation in tag 17; each
        /// has its own enum and its own presence state.
        /// </summary>
        private ProtoCIDPellaroKycRelevantEducationQuestion? __pbn__RelevantEducationQuestion;
        [ProtoMember(51, Name = "relevantEducationQuestion")]
        public ProtoCIDPellaroKycRelevantEducationQuestion RelevantEducationQuestion { get => this.__pbn__RelevantEducationQuestion ?? default; set => this.__pbn__RelevantEducationQuestion = value; }
        public bool ShouldSerializeRelevantEducationQuestion() => this.__pbn__RelevantEducationQuestion != null;
        public void ResetRelevantEducationQuestion() => this.__pbn__RelevantEducationQuestion = null;

        private ProtoCIDPellaroKycMaximumVolumeQuestion? __pbn__MaximumVolumeQuestion;
        [ProtoMember(52, Name = "maximumVolumeQuestion")]
        public ProtoCIDPellaroKycMaximumVolumeQuestion MaximumVolumeQuestion { get => this.__pbn__MaximumVolumeQuestion ?? default; set => this.__pbn__MaximumVolumeQuestion = value; }
        public bool ShouldSerializeMaximumVolumeQuestion() => this.__pbn__MaximumVolumeQuestion != null;
        public void ResetMaximumVolumeQuestion() => this.__pbn__MaximumVolumeQuestion = null;

        /// <summary>
        /// Expected deposit and maximum volume (tag 52) are category enums rather than amounts, so
        /// no numeric value is carried.
        /// </summary>
        private ProtoCIDPellaroKycExpectedDepositQuestion? __pbn__ExpectedDepositQuestion;
        [ProtoMember(53, Name = "expectedDepositQuestion")]
        public ProtoCIDPellaroKycExpectedDepositQuestion ExpectedDepositQuestion { get => this.__pbn__ExpectedDepositQuestion ?? default; set => this.__pbn__ExpectedDepositQuestion = value; }
        public bool ShouldSerializeExpectedDepositQuestion() => this.__pbn__ExpectedDepositQuestion != null;
        public void ResetExpectedDepositQuestion() => this.__pbn__ExpectedDepositQuestion = null;

        private ProtoCIDPellaroKycFinancialCommitmentsQuestion? __pbn__FinancialCommitmentsQuestion;
        [ProtoMember(54, Name = "financialCommitmentsQuestion")]
        public ProtoCIDPellaroKycFinancialCommitmentsQuestion FinancialCommitmentsQuestion { get => this.__pbn__FinancialCommitmentsQuestion ?? default; set => this.__pbn__FinancialCommitmentsQuestion = value; }
        public bool ShouldSerializeFinancialCommitmentsQuestion() => this.__pbn__FinancialCommitmentsQuestion != null;
        public void ResetFinancialCommitmentsQuestion() => this.__pbn__FinancialCommitmentsQuestion = null;

        /// <summary>
        /// TradingPurposeQuestion is an enum answer, separate from the free-text Objective in tag
        /// 39.
        /// </summary>
        private ProtoCIDPellaroKycTradingPurposeQuestion? __pbn__TradingPurposeQuestion;
        [ProtoMember(55, Name = "tradingPurposeQuestion")]
        public ProtoCIDPellaroKycTradingPurposeQuestion TradingPurposeQuestion { get => this.__pbn__TradingPurposeQuestion ?? default; set => this.__pbn__TradingPurposeQuestion = value; }
        public bool ShouldSerializeTradingPurposeQuestion() => this.__pbn__TradingPurposeQuestion != null;
        public void ResetTradingPurposeQuestion() => this.__pbn__TradingPurposeQuestion = null;

        private ProtoCIDPellaroKycRiskLosingQuestion? __pbn__RiskLosingQuestion;
        [ProtoMember(56, Name = "riskLosingQuestion")]
        public ProtoCIDPellaroKycRiskLosingQuestion RiskLosingQuestion { get => this.__pbn__RiskLosingQuestion ?? default; set => this.__pbn__RiskLosingQuestion = value; }
        public bool ShouldSerializeRiskLosingQuestion() => this.__pbn__RiskLosingQuestion != null;
        public void ResetRiskLosingQuestion() => this.__pbn__RiskLosingQuestion = null;

        /// <summary>
        /// Tag 57 is the last declared member; a new member needs a number not used above, and
        /// higher unknown tags from other senders land in the extension store.
        /// </summary>
        private ProtoCIDPellaroKycHoldInvestmentQuestion? __pbn__HoldInvestmentQuestion;
        [ProtoMember(57, Name = "holdInvestmentQuestion")]
        public ProtoCIDPellaroKycHoldInvestmentQuestion HoldInvestmentQuestion { get => this.__pbn__HoldInvestmentQuestion ?? default; set => this.__pbn__HoldInvestmentQuestion = value; }
        public bool ShouldSerializeHoldInvestmentQuestion() => this.__pbn__HoldInvestmentQuestion != null;
        public void ResetHoldInvestmentQuestion() => this.__pbn__HoldInvestmentQuestion = null;

        /// <summary>
        /// Only the payload type is exposed for routing; a negative enum value makes the checked
        /// cast throw OverflowException.
        /// </summary>
        uint IHasPayloadType.PayloadType => checked((uint)this.PayloadType);
    }
}
