/*
 * Asynchronously loads explanation text by country, with cancellation support.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Kyc.Properties
{
    public interface IKycExplanationTextRepository
    {
        Task<string> GetExplanationStringByCountryAsync(CancellationToken cancellationToken);
    }
}
