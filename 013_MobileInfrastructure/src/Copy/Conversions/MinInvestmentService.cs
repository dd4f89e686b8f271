/*
 * Converts a strategy provider's minimum investment into the currency of a trader account. The
 * follower overload loads the follower's trader account through an account provider created for
 * that call and passes it to the account overload. That overload gets a rate from the conversion
 * rate service and multiplies. Null means no minimum could be computed.
 */
using System.Threading.Tasks;
using Common.Domain.CId.Account;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Copy.Conversions;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.StrategyProviders;

namespace Mobile.Infrastructure.Copy.Conversions
{
    [Export(InstanceKind.Single, typeof(IMinInvestmentService))]
    public class MinInvestmentService : IMinInvestmentService
    {
        private readonly IConversionRateService _conversionRateService;
        private readonly IFactory<IFollower, IFollowerAccountProvider> _followerAccountProviderFactory;

        public MinInvestmentService(
            IConversionRateService conversionRateService,
            IFactory<IFollower, IFollowerAccountProvider> followerAccountProviderFactory)
        {
            _conversionRateService = conversionRateService;
            _followerAccountProviderFactory = followerAccountProviderFactory;
        }

        public async Task<decimal?> CalculateMinInvestment(
            IFollower follower,
            IPublicCancellationToken cancellationToken)
        {
            // The provider is disposed when this method returns, after the delegated calculation
            // has completed.
            using var accountProvider = _followerAccountProviderFactory.Create(follower);
            var traderAccount = await accountProvider.GetAsync(cancellationToken);
            var strategyProvider = follower.StrategyProvider;

            return await CalculateMinInvestment(
                traderAccount,
                strategyProvider,
                cancellationToken);
        }

        public async Task<decimal?> CalculateMinInvestment(
            ICIdTraderAccount traderAccount,
            IStrategyProvider strategyProvider,
            IPublicCancellationToken cancellationToken)
        {
            // Unescorted providers and providers without details have no minimum to convert, so
            // null is returned before any rate request.
            if (strategyProvider.Status == StrategyProviderStatus.Unescorted ||
                strategyProvider.Details == null)
            {
                return null;
            }

            // The rate runs from the provider's deposit currency to the trader account's. For
            // example, a minimum of 100 at a rate of 0.9 gives 90 in the account currency.
            var conversionRate = await _conversionRateService.LoadConversionRateAsync(
                strategyProvider.ToConversionRateDepositInfo(),
                traderAccount.ToConversionRateDepositInfo(),
                cancellationToken);

            // A failed rate lookup makes the whole result null rather than zero.
            if (!conversionRate.HasValue)
            {
                return null;
            }

            return strategyProvider.Details.MinInvestment * conversionRate.Value;
        }
    }
}
