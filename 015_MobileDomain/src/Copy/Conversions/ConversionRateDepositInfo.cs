/*
 * Bundles the values that identify a trading account and its deposit currency into an immutable
 * struct: plant, trader login, environment and currency. It can be built from a trader account or
 * from a strategy provider.
 */
namespace Mobile.Domain.Copy.Conversions
{
    using Common.Domain.CId.Account;
    using Mobile.Domain.Copy.StrategyProviders;
    using Core.Framework.Extension.Exceptions;

    public readonly struct ConversionRateDepositInfo
    {
        public string PlantId { get; }
        public long TraderLogin { get; }
        public string Environment { get; }
        public string Currency { get; }

        public ConversionRateDepositInfo(string plantId, long traderLogin, string environment, string currency)
        {
            PlantId = plantId;
            TraderLogin = traderLogin;
            Environment = environment;
            Currency = currency;
        }
    }

    public static class ConversionRateDepositInfoExtensions
    {
        public static ConversionRateDepositInfo ToConversionRateDepositInfo(this ICIdTraderAccount traderAccount)
        {
            return new ConversionRateDepositInfo(
                traderAccount.PlantId, traderAccount.TraderLogin, traderAccount.Environment, traderAccount.DepositCurrency);
        }

        /// <summary>
        /// Fills the same four fields as the account overload, but reads them from the provider's
        /// Details rather than from the provider itself. The currency comes from DepositCurrency.
        /// </summary>
        public static ConversionRateDepositInfo ToConversionRateDepositInfo(this IStrategyProvider strategyProvider)
        {
            IStrategyProviderDetails strategyProviderDetails = strategyProvider.Details.NotNull();
            
            return new ConversionRateDepositInfo(
                strategyProviderDetails.PlantId, strategyProviderDetails.TraderLogin,
                strategyProviderDetails.Environment, strategyProviderDetails.DepositCurrency);
        }
    }
}
