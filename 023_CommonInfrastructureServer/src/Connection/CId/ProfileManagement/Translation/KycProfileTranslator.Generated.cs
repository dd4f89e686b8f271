using System.Linq;
using System.Threading;
using Common.Domain.Promises;
using Core.Container.Attributes;
using Core.Connection.Protobuf.CId.Messages;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Time;
using Common.Infrastructure.Server.ProfileManagement.Translation;
using Common.Infrastructure.Server.ProfileManagement.Translation.Extensions;
using Common.Infrastructure.Server.Connection.CId.ProfileManagement.Translation.DefaultValues;
using Common.Infrastructure.Server.Services.CountryDetecting;
using Common.Infrastructure.Server.Translators;
using Common.Domain.Repositories.Countries;
using Common.Infrastructure.Server.ProfileManagement;
using Core.Container;
using Core.Framework.Extension;
using Common.Domain.CId.ProfileManagement;

namespace Common.Infrastructure.Server.Connection.CId.ProfileManagement.Translation
{
    /// <summary>
    /// Registered under the ProfileManagement key as the single shared IKycProfileTranslator, so
    /// every caller uses this instance and its injected translators. Its fields are all readonly
    /// and no method changes them.
    /// </summary>
    [Export(InstanceKind.Single, "ProfileManagement", typeof(IKycProfileTranslator))]
    public class KycProfileTranslator : IKycProfileTranslator
    {
        private readonly ICountryRepository _countryRepository;
        private readonly IProfileDateSerializer _profileDateSerializer;
        private readonly IDefaultKycProfileValuesProvider _defaultKycValuesProvider;
        private readonly ILevelOfEducationTranslator _levelOfEducationTranslator;
        private readonly IEmploymentAreaTranslator _employmentAreaTranslator;
        private readonly IAmountOfForexTradesLast12MonthsTranslator _amountOfForexTradesLast12MonthsTranslator;
        private readonly IAreDerivativeProductsSuitableTranslator _areDerivativeProductsSuitableTranslator;
        private readonly ICryptoExchangeQuestionTranslator _cryptoExchangeQuestionTranslator;
        private readonly ICryptoExperienceTranslator _cryptoExperienceTranslator;
        private readonly ICryptoUnitQuestionTranslator _cryptoUnitQuestionTranslator;
        private readonly IFinancialInstrumentExperienceTranslator _financialInstrumentExperienceTranslator;
        /// <summary>
        /// Injected as the concrete ElteFenExperienceInYearsTranslator type, not through an
        /// interface like the other translators.
        /// </summary>
        private readonly ElteFenExperienceInYearsTranslator _forexExperienceInYearsTranslator;
        private readonly ILeverageQuestionTranslator _leverageQuestionTranslator;
        private readonly IMarginQuestionTranslator _marginQuestionTranslator;
        private readonly IStopOutQuestionTranslator _stopOutQuestionTranslator;
        private readonly IFactory<CancellationToken, IDefaultCountryPromise> _defaultCountryPromiseFactory;
        private readonly IMaritalStatusQuestionTranslator _maritalStatusQuestionTranslator;
        private readonly IAmountOfTradesQuestionTranslator _amountOfTradesQuestionTranslator;
        private readonly IPeriodOfExecutionQuestionTranslator _periodOfExecutionQuestionTranslator;
        private readonly IRelevantEducationQuestionTranslator _relevantEducationQuestionTranslator;
        private readonly IMaximumVolumeQuestionTranslator _maximumVolumeQuestionTranslator;
        private readonly IExpectedDepositQuestionTranslator _expectedDepositQuestionTranslator;
        private readonly IFinancialCommitmentsQuestionTranslator _financialCommitmentsQuestionTranslator;
        private readonly ITradingPurposeQuestionTranslator _tradingPurposeQuestionTranslator;
        private readonly IRiskLosingQuestionTranslator _riskLosingQuestionTranslator;
        private readonly IHoldInvestmentQuestionTranslator _holdInvestmentQuestionTranslator;
        private readonly IEmploymentStatusTranslator _employmentStatusTranslator;
        private readonly ITotalEstimatedNetWorthTranslator _totalEstimatedNetWorthTranslator;
        private readonly IAnnualIncomeTranslator _annualIncomeTranslator;	

        public KycProfileTranslator(ICountryRepository countryRepository,
			IProfileDateSerializer profileDateSerializer,
			IDefaultKycProfileValuesProvider defaultKycValuesProvider,
			ILevelOfEducationTranslator levelOfEducationTranslator,
			IEmploymentAreaTranslator employmentAreaTranslator,
			IAmountOfForexTradesLast12MonthsTranslator amountOfForexTradesLast12MonthsTranslator,
			IAreDerivativeProductsSuitableTranslator areDerivativeProductsSuitableTranslator,
			ICryptoExchangeQuestionTranslator cryptoExchangeQuestionTranslator,
			ICryptoExperienceTranslator cryptoExperienceTranslator,
			ICryptoUnitQuestionTranslator cryptoUnitQuestionTranslator,
			IFinancialInstrumentExperienceTranslator financialInstrumentExperienceTranslator,
			ElteFenExperienceInYearsTranslator forexExperienceInYearsTranslator,
			ILeverageQuestionTranslator leverageQuestionTranslator,
			IMarginQuestionTranslator marginQuestionTranslator,
			IStopOutQuestionTranslator stopOutQuestionTranslator,
			IFactory<CancellationToken, IDefaultCountryPromise> defaultCountryPromiseFactory,
			IMaritalStatusQuestionTranslator maritalStatusQuestionTranslator,
			IAmountOfTradesQuestionTranslator amountOfTradesQuestionTranslator,
			IPeriodOfExecutionQuestionTranslator periodOfExecutionQuestionTranslator,
			IRelevantEducationQuestionTranslator relevantEducationQuestionTranslator,
			IMaximumVolumeQuestionTranslator maximumVolumeQuestionTranslator,
			IExpectedDepositQuestionTranslator expectedDepositQuestionTranslator,
			IFinancialCommitmentsQuestionTranslator financialCommitmentsQuestionTranslator,
			ITradingPurposeQuestionTranslator tradingPurposeQuestionTranslator,
			IRiskLosingQuestionTranslator riskLosingQuestionTranslator,
			IHoldInvestmentQuestionTranslator holdInvestmentQuestionTranslator,
			IEmploymentStatusTranslator employmentStatusTranslator,
			ITotalEstimatedNetWorthTranslator totalEstimatedNetWorthTranslator,
			IAnnualIncomeTranslator annualIncomeTranslator)
        {
			_countryRepository = countryRepository;
			_profileDateSerializer = profileDateSerializer;
			_defaultKycValuesProvider = defaultKycValuesProvider;
			_levelOfEducationTranslator = levelOfEducationTranslator;
			_employmentAreaTranslator = employmentAreaTranslator;
			_amountOfForexTradesLast12MonthsTranslator = amountOfForexTradesLast12MonthsTranslator;
			_areDerivativeProductsSuitableTranslator = areDerivativeProductsSuitableTranslator;
			_cryptoExchangeQuestionTranslator = cryptoExchangeQuestionTranslator;
			_cryptoExperienceTranslator = cryptoExperienceTranslator;
			_cryptoUnitQuestionTranslator = cryptoUnitQuestionTranslator;
			_financialInstrumentExperienceTranslator = financialInstrumentExperienceTranslator;
			_forexExperienceInYearsTranslator = forexExperienceInYearsTranslator;
			_leverageQuestionTranslator = leverageQuestionTranslator;
			_marginQuestionTranslator = marginQuestionTranslator;
			_stopOutQuestionTranslator = stopOutQuestionTranslator;
			_defaultCountryPromiseFactory = defaultCountryPromiseFactory;
			_maritalStatusQuestionTranslator = maritalStatusQuestionTranslator;
			_amountOfTradesQuestionTranslator = amountOfTradesQuestionTranslator;
			_periodOfExecutionQuestionTranslator = periodOfExecutionQuestionTranslator;
			_relevantEducationQuestionTranslator = relevantEducationQuestionTranslator;
			_maximumVolumeQuestionTranslator = maximumVolumeQuestionTranslator;
			_expectedDepositQuestionTranslator = expectedDepositQuestionTranslator;
			_financialCommitmentsQuestionTranslator = financialCommitmentsQuestionTranslator;
			_tradingPurposeQuestionTranslator = tradingPurposeQuestionTranslator;
			_riskLosingQuestionTranslator = riskLosingQuestionTranslator;
			_holdInvestmentQuestionTranslator = holdInvestmentQuestionTranslator;
			_employmentStatusTranslator = employmentStatusTranslator;
			_totalEstimatedNetWorthTranslator = totalEstimatedNetWorthTranslator;
			_annualIncomeTranslator = annualIncomeTranslator;
        }

        /// <summary>
        /// Returns a promise rather than a profile because the country may have to arrive
        /// asynchronously. The result is always reported as successful (true), and the profile is
        /// only complete once the promise completes. Every field except Country is set first,
        /// either copied from the proto or passed through its translator.
        /// </summary>
        public IPromise<TranslatedItemResult<KycProfile>> ToDomain(ProtoCIDPellaroKyc proto, IPublicCancellationToken cancellationToken)
        {
            // Bound to the caller's token; the same token's SystemThreadingToken is later handed
            // to the default-country factory.
            var promise = new Promise<TranslatedItemResult<KycProfile>>(cancellationToken);
            // When TryDeserialize yields null for the date of birth, the provider's DateOfBirth is
            // used. A null or empty email takes the provider's DefaultEmail, so an empty string
            // with no logged-in user still ends up null. The US tax flag comes from the proto only
            // when ShouldSerializeIsUsCitizenForTaxPurpose reports it set, otherwise from the
            // provider. The skip-documents timestamp is converted from milliseconds together with
            // ShouldSerializeSkipKYCDocumentsTimestamp. The proto's SOQuestion feeds
            // StopOutQuestion, and SourceOfIncome and Status use extension methods instead of
            // injected translators.
            var profile = new KycProfile
            {
                AmountOfForexTradesLast12Months = _amountOfForexTradesLast12MonthsTranslator.ToDomain(proto.AmountOfForexTradesLast12Months),
                AnnualIncome = _annualIncomeTranslator.ToDomain(proto.AnnualIncome),
                AreDerivativeProductsSuitable = _areDerivativeProductsSuitableTranslator.ToDomain(proto.AreDerivativeProductsSuitable),
                City = proto.City,
                DateOfBirth = _profileDateSerializer.TryDeserialize(proto.DateOfBirth) ?? _defaultKycValuesProvider.DateOfBirth,
                Email = proto.Email.IsNullOrEmpty() ? _defaultKycValuesProvider.DefaultEmail : proto.Email,
                EmploymentArea = _employmentAreaTranslator.ToDomain(proto.EmploymentArea),
                EmploymentStatus = _employmentStatusTranslator.ToDomain(proto.EmploymentStatus),
                FirstName = proto.FirstName,
                ForexExperienceInYears = _forexExperienceInYearsTranslator.ToDomain(proto.ForexExperienceInYears),
                IsUsCitizenForTaxPurpose = proto.ShouldSerializeIsUsCitizenForTaxPurpose()
                    ? proto.IsUsCitizenForTaxPurpose.ToNullableBoolean()
                    : _defaultKycValuesProvider.IsUsCitizenForTaxPurpose,
                LevelOfEducation = _levelOfEducationTranslator.ToDomain(proto.LevelOfEducation),
                Phone = proto.Phone,
                SourceOfIncome = proto.SourceOfIncome.ToDomain(),
                Status = proto.Status.ToDomain(),
                StreetAddress = proto.StreetAddress,
                Surname = proto.Surname,
                TotalEstimatedNetWorth = _totalEstimatedNetWorthTranslator.ToDomain(proto.TotalEstimatedNetWorth),
                UsTaxCode = proto.UsTaxCode,
                Zip = proto.Zip,
                UserAgreement = proto.UserAgreement,
                SkipDocumentsIsAvailable = proto.SkipDocumentsIsAvailable,
                SkipKycDocumentsTimestamp = UnixTimeFormatHelper.GetDateTimeFromMilliseconds(proto.SkipKYCDocumentsTimestamp, proto.ShouldSerializeSkipKYCDocumentsTimestamp()),
                CryptoExchangeQuestion = _cryptoExchangeQuestionTranslator.ToDomain(proto.CryptoExchangeQuestion),
                CryptoExperience = _cryptoExperienceTranslator.ToDomain(proto.CryptoExperience),
                CryptoUnitQuestion = _cryptoUnitQuestionTranslator.ToDomain(proto.CryptoUnitQuestion),
                FinancialInstrumentExperience = _financialInstrumentExperienceTranslator.ToDomain(proto.FinancialInstrumentExperience),
                LeverageQuestion = _leverageQuestionTranslator.ToDomain(proto.LeverageQuestion),
                MarginQuestion = _marginQuestionTranslator.ToDomain(proto.MarginQuestion),
                StopOutQuestion = _stopOutQuestionTranslator.ToDomain(proto.SOQuestion),
                MaritalStatusQuestion = _maritalStatusQuestionTranslator.ToDomain(proto.MaritalStatusQuestion),
                AmountOfTradesQuestion =_amountOfTradesQuestionTranslator.ToDomain(proto.AmountOfTradesQuestion),
                PeriodOfExecutionQuestion = _periodOfExecutionQuestionTranslator.ToDomain(proto.PeriodOfExecutionQuestion),
                RelevantEducationQuestion = _relevantEducationQuestionTranslator.ToDomain(proto.RelevantEducationQuestion),
                MaximumVolumeQuestion = _maximumVolumeQuestionTranslator.ToDomain(proto.MaximumVolumeQuestion),
                ExpectedDepositQuestion = _expectedDepositQuestionTranslator.ToDomain(proto.ExpectedDepositQuestion),
                FinancialCommitmentsQuestion = _financialCommitmentsQuestionTranslator.ToDomain(proto.FinancialCommitmentsQuestion),
                TradingPurposeQuestion = _tradingPurposeQuestionTranslator.ToDomain(proto.TradingPurposeQuestion),
                RiskLosingQuestion = _riskLosingQuestionTranslator.ToDomain(proto.RiskLosingQuestion),
                HoldInvestmentQuestion = _holdInvestmentQuestionTranslator.ToDomain(proto.HoldInvestmentQuestion),
                RegionId = proto.RegionId
            };

            // The country is resolved only after the profile is built, so both branches can attach
            // it to the same object before completing the promise.
            var country = _countryRepository.GetCountryByAlpha2(proto.Country);
            if (country != null)
            {
                // The repository's country object is attached directly.
                profile.Country = country;
                // Completes before the promise is returned to the caller.
                promise.RaiseCompleted(new TranslatedItemResult<KycProfile>(true, profile));
            }
            else
            {
                // The closure keeps both the profile and the promise until the default country
                // arrives. Country is then set to whatever Value the result carries, and only then
                // does the promise complete.
                _defaultCountryPromiseFactory.Create(cancellationToken.SystemThreadingToken).OnCompleted(valuePromiseResult =>
                {
                    profile.Country = valuePromiseResult.Value;
                    promise.RaiseCompleted(new TranslatedItemResult<KycProfile>(true, profile));
                });
            }

            // In the fallback branch this promise is still pending when returned, so callers must
            // wait for completion before reading the profile.
            return promise;
        }

        public ProtoCIDPellaroKyc ToProto(KycProfile kycProfile)
        {
	        var protoKyc = new ProtoCIDPellaroKyc
            {
                Email = kycProfile.Email,
                AmountOfForexTradesLast12Months = _amountOfForexTradesLast12MonthsTranslator.ToProto(kycProfile.AmountOfForexTradesLast12Months),
                FirstName = kycProfile.FirstName,
                Surname = kycProfile.Surname,
                DateOfBirth = kycProfile.DateOfBirth != null ? _profileDateSerializer.Serialize(kycProfile.DateOfBirth.Value) : null,
                StreetAddress = kycProfile.StreetAddress,
                City = kycProfile.City,
                Country = kycProfile.Country?.Alpha2,
                Phone = kycProfile.Phone,
                Zip = kycProfile.Zip,
                UsTaxCode = kycProfile.UsTaxCode,
                UserAgreement = kycProfile.UserAgreement,
                AnnualIncome = _annualIncomeTranslator.ToProto(kycProfile.AnnualIncome),
                ForexExperienceInYears = _forexExperienceInYearsTranslator.ToProto(kycProfile.ForexExperienceInYears),
                IsUsCitizenForTaxPurpose = kycProfile.IsUsCitizenForTaxPurpose.ToProtoCommonAnswers(),
                LevelOfEducation = _levelOfEducationTranslator.ToProto(kycProfile.LevelOfEducation),
                TotalEstimatedNetWorth = _totalEstimatedNetWorthTranslator.ToProto(kycProfile.TotalEstimatedNetWorth),
                EmploymentStatus = _employmentStatusTranslator.ToProto(kycProfile.EmploymentStatus),
                AreDerivativeProductsSuitable = _areDerivativeProductsSuitableTranslator.ToProto(kycProfile.AreDerivativeProductsSuitable),
                SourceOfIncome = kycProfile.SourceOfIncome.ToProto(),
                EmploymentArea = _employmentAreaTranslator.ToProto(kycProfile.EmploymentArea),
                SkipDocumentsIsAvailable = kycProfile.SkipDocumentsIsAvailable,
                CryptoExchangeQuestion = _cryptoExchangeQuestionTranslator.ToProto(kycProfile.CryptoExchangeQuestion),
                CryptoExperience = _cryptoExperienceTranslator.ToProto(kycProfile.CryptoExperience),
                CryptoUnitQuestion = _cryptoUnitQuestionTranslator.ToProto(kycProfile.CryptoUnitQuestion),
                FinancialInstrumentExperience = _financialInstrumentExperienceTranslator.ToProto(kycProfile.FinancialInstrumentExperience),
                LeverageQuestion = _leverageQuestionTranslator.ToProto(kycProfile.LeverageQuestion),
                MarginQuestion = _marginQuestionTranslator.ToProto(kycProfile.MarginQuestion),
                SOQuestion = _stopOutQuestionTranslator.ToProto(kycProfile.StopOutQuestion),
                MaritalStatusQuestion = _maritalStatusQuestionTranslator.ToProto(kycProfile.MaritalStatusQuestion),
                AmountOfTradesQuestion = _amountOfTradesQuestionTranslator.ToProto(kycProfile.AmountOfTradesQuestion),
                PeriodOfExecutionQuestion = _periodOfExecutionQuestionTranslator.ToProto(kycProfile.PeriodOfExecutionQuestion),
                RelevantEducationQuestion = _relevantEducationQuestionTranslator.ToProto(kycProfile.RelevantEducationQuestion),
                MaximumVolumeQuestion = _maximumVolumeQuestionTranslator.ToProto(kycProfile.MaximumVolumeQuestion),
                ExpectedDepositQuestion = _expectedDepositQuestionTranslator.ToProto(kycProfile.ExpectedDepositQuestion),
                FinancialCommitmentsQuestion = _financialCommitmentsQuestionTranslator.ToProto(kycProfile.FinancialCommitmentsQuestion),
                TradingPurposeQuestion = _tradingPurposeQuestionTranslator.ToProto(kycProfile.TradingPurposeQuestion),
                RiskLosingQuestion = _riskLosingQuestionTranslator.ToProto(kycProfile.RiskLosingQuestion),
                HoldInvestmentQuestion = _holdInvestmentQuestionTranslator.ToProto(kycProfile.HoldInvestmentQuestion),
                RegionId = kycProfile.RegionId
			};

            if (kycProfile.SkipKycDocumentsTimestamp.HasValue)
                protoKyc.SkipKYCDocumentsTimestamp = kycProfile.SkipKycDocumentsTimestamp.Value.GetTotalMillisecondsFrom1970();

            return protoKyc;
        }
    }
}
