/*
 * Computes a conversion rate between the currencies of two deposits by going through USD. It asks
 * the copy server for a from-to-USD rate and a USD-to-target rate and multiplies them. Each leg is
 * one request over the copy communicator, which is awaited as ready first. Same-currency pairs and
 * legs where a deposit is already USD return 1 without a request. A request reported as
 * unsuccessful yields null rather than a rate.
 */
using System.Threading.Tasks;
using Common.Domain.Extensions;
using Core.Connection.Protobuf.JavaMirror.Messages;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Copy;
using Mobile.Domain.Copy.Conversions;

namespace Mobile.Infrastructure.Copy.Conversions
{
    [Export(InstanceKind.Single, typeof(IConversionRateService))]
    public class ConversionRateService : IConversionRateService
    {
        #region Fields

        private readonly ICopyCommunicator _copyCommunicator;

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("ConversionRateService");
        
        #endregion

        #region Constructors

        public ConversionRateService(ICopyCommunicator copyCommunicator)
        {
            _copyCommunicator = copyCommunicator;
        }

        #endregion

        #region IConversionRateService Implementation

        public async Task<decimal?> LoadConversionRateAsync(
            ConversionRateDepositInfo from,
            ConversionRateDepositInfo to,
            IPublicCancellationToken cancellationToken)
        {
            await _copyCommunicator.ReadyAsync(cancellationToken);

            // Only currencies are compared, so deposits on different plants or environments with
            // the same currency still get 1 with no request.
            if (from.Currency == to.Currency)
            {
                return 1.0m;
            }

            var providerToUsdRate = await GetConversionRateFromDepositCurrencyToUsd(from, cancellationToken);

            // The second leg starts only after the first has completed.
            var usdToProviderRate = await GetConversionRateFromUsdToDepositCurrency(to, cancellationToken);

            // Lifted decimal? multiplication makes the product null if either leg is null. For
            // example, EUR to USD 1.08 and USD to GBP 0.79 give 0.8532.
            return providerToUsdRate * usdToProviderRate;
        }

        #endregion

        #region Private Methods

        private Task<decimal?> GetConversionRateFromDepositCurrencyToUsd(
            ConversionRateDepositInfo depositInfo,
            IPublicCancellationToken cancellationToken)
        {
            // The request carries the source deposit's plant, login and environment.
            return GetConversionRate(
                depositInfo.Currency,
                "USD",
                depositInfo.PlantId,
                depositInfo.TraderLogin,
                depositInfo.Environment,
                cancellationToken);
        }

        private Task<decimal?> GetConversionRateFromUsdToDepositCurrency(
            ConversionRateDepositInfo depositInfo,
            IPublicCancellationToken cancellationToken)
        {
            // The request carries the target deposit's plant, login and environment.
            return GetConversionRate(
                "USD",
                depositInfo.Currency,
                depositInfo.PlantId,
                depositInfo.TraderLogin,
                depositInfo.Environment,
                cancellationToken);
        }

        private async Task<decimal?> GetConversionRate(
            string fromAsset,
            string toAsset,
            string plantId,
            long traderLogin,
            string environment,
            IPublicCancellationToken cancellationToken)
        {
            // Plain string equality; for a EUR to USD conversion the second leg, USD to USD, ends
            // here and sends nothing.
            if (fromAsset == toAsset)
            {
                return 1.0m;
            }

            var message = new ProtoJMGetConversionRateReq
            {
                FromAsset = fromAsset,
                ToAsset = toAsset,
                PlantId = plantId,
                TraderLogin = traderLogin,
                Environment = environment
            };

            var result = await _copyCommunicator.SendRequestAsTask<ProtoJMGetConversionRateRes>(message, cancellationToken);

            // The failure is logged as a warning and becomes null, which reaches the caller
            // through the multiplication.
            if (!result.Succeed)
            {
                _logger.Warn($"CopyCommunicator returns {result.Error} during getting conversion rate");
                return null;
            }

            return result.Response.Rate.ToDecimal();
        }
        #endregion
    }
}
