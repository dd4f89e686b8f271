/*
 * Formats the first phone code of the profile's country with a leading plus and a trailing space,
 * so "44" becomes "+44 ". It returns null when the country, the phones or the first entry is
 * missing, and returns an empty code unchanged.
 */
using Common.Domain.CId.ProfileManagement;
using Core.Framework.Extension.Extensions;
using System.Linq;

namespace Common.Domain.Extensions
{
    public static class KycProfileExtensions
    {
        public static string GetCountryPhoneCode(this IKycProfile kycProfile)
        {
            var countryPhoneCode = kycProfile.Country?.Phones?.FirstOrDefault();

            if (!countryPhoneCode.IsNullOrEmpty())
            {
                return countryPhoneCode = $"+{countryPhoneCode} ";
            }

            return countryPhoneCode;
        }
    }
}
