/*
 * Promise result pairing the success flag with the detected country; Country is stored exactly as
 * given, null included.
 */
using Common.Domain.Repositories.Countries;

namespace Common.Domain.Promises
{
    public class DetectCountryResult : PromiseResult
    {
        public DetectCountryResult(bool succeed, ICountry country) : base(succeed)
        {
            Country = country;
        }

        public ICountry Country { get; }
    }
}
