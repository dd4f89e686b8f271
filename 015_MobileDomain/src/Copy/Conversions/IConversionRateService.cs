/*
 * Loads a conversion rate between two deposit infos as a nullable decimal, with cancellation.
 */
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;

namespace Mobile.Domain.Copy.Conversions
{
	public interface IConversionRateService
	{
		Task<decimal?> LoadConversionRateAsync(ConversionRateDepositInfo @from, ConversionRateDepositInfo to, IPublicCancellationToken cancellationToken);
	}
}
