/*
 * Employment sectors for a profile, numbered implicitly from FinancialServices as 0 up to Banking
 * as 50.
 */
using Common.Domain.ProfileManagement.EnumWrappers;

namespace Common.Domain.ProfileManagement.Enums
{
    public enum EmploymentArea
    {
        FinancialServices,
        Accountancy,
        AdminOrSecretarial,
        Agriculture,
        CateringOrHospitality,
        CreativeOrMedia,
        Consultancy,
        ConstructionsAndRealEstate,
        Education,
        EmergencyServices,
        Energy,
        Engineering,
        HealthOrMedicine,
        HmForces,
        Hr,
        IT,
        Legal,
        LeisureOrEntertainmentOrTourism,
        Manufacturing,
        MarketingOrPrOrAdvertising,
        Pharmaceuticals,
        PropertyOrConstructionsOrTrades,
        Retail,
        Sales,
        SocialCareOrServices,
        Telecommunications,
        TransportOrLogistics,
        Other,
        /// <summary>
        /// Members continue after Other, which is value 27, so Other is not the last member;
        /// inserting anything above here shifts every later number.
        /// </summary>
        Administrative,
        Architecture,
        Arts,
        Business,
        Community,
        Cleaning,
        Computers,
        Construction,
        Farming,
        Food,
        Governmen,
        Healthcare,
        Installation,
        Life,
        Management,
        Military,
        Nurses,
        Personal,
        Production,
        Protective,
        Temp,
        Transport,
        /// <summary>
        /// Banking is the last member, at value 50; appending after it keeps the existing numbers
        /// unchanged.
        /// </summary>
        Banking
    }
}
