/*
 * Composes chains of value sources that turn a position size and a pip count into profit figures.
 * The base link is the notional volume: a constant for volume-sized positions, or an
 * exchanger-backed source for stake-sized ones. Profit in the quote asset sits on top of it, then
 * conversion to the deposit asset, then either money formatting or a percentage of the account
 * balance. Each outer source receives the inner source it wraps, and every call builds the whole
 * chain again.
 */
using Common.Domain.Account;
using Common.Domain.Assets.DepositAsset;
using Common.Domain.Exchangers;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Exchangers.Defer;
using Common.Domain.Trade.Calculations;
using Common.Domain.ValueSources;
using Common.ViewModels.Extensions;
using Common.ViewModels.Formatting;
using Common.ViewModels.ValueSources.Orders;
using Core.Container.Attributes;

namespace Common.ViewModels.ValueSources.Profit
{
    /// <summary>
    /// Single instance that composes profit value sources. Each call builds a new chain of sources rather
    /// than sharing an existing one.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IProfitValuesFactory))]
    public sealed class ProfitValuesFactory : IProfitValuesFactory
    {
        private readonly IDepositAssetProvider _depositAssetProvider;
        private readonly IDepositDeferExchangerFactory _depositDeferExchangerFactory;
        private readonly IProfitCalculationService _profitCalculationService;

        public ProfitValuesFactory(
            IProfitCalculationService profitCalculationService,
            IDepositDeferExchangerFactory depositDeferExchangerFactory,
            IDepositAssetProvider depositAssetProvider)
        {
            _profitCalculationService = profitCalculationService;
            _depositDeferExchangerFactory = depositDeferExchangerFactory;
            _depositAssetProvider = depositAssetProvider;
        }

        public IValueSourcePerDependency<string> ProfitInDepositAssetAsString(
            ISymbol symbol,
            ITradingAccountInfo trader,
            IMoneyFormatter moneyFormatter,
            Size size,
            decimal pips)
        {
            IValueSourcePerDependency<decimal?> profitInDepositAsset = ProfitInDepositAsset(symbol, trader, size, pips);

            // This overload formats in the deposit asset taken from the deposit asset provider,
            // not under an explicit currency name.
            return Format(profitInDepositAsset, moneyFormatter);
        }

        public IValueSourcePerDependency<decimal?> ProfitInDepositAsset(
            ISymbol symbol,
            ITradingAccountInfo trader,
            Size size,
            decimal pips)
        {
            IValueSourcePerDependency<decimal?> profitInQuoteAsset = ProfitInQuoteAsset(symbol, trader, size, pips);

            // The quote-asset profit is converted with an exchanger for the symbol's quote asset,
            // and the conversion source wraps profitInQuoteAsset.
            return new ExchangedToDepositAssetValueSource(_depositDeferExchangerFactory, symbol.QuoteAsset, profitInQuoteAsset);
        }

        public IValueSourcePerDependency<decimal?> ProfitInQuoteAsset(
            ISymbol symbol,
            ITradingAccountInfo trader,
            Size size,
            decimal pips)
        {
            IValueSourcePerDependency<decimal?> notionalVolumeValueSource = NotionalVolume(size, symbol);

            return new ProfitInQuoteAssetValueSource(symbol, pips, _profitCalculationService, notionalVolumeValueSource);
        }

        public IValueSourcePerDependency<string> ProfitInQuoteAssetAsString(
            ISymbol symbol,
            ITradingAccountInfo trader,
            IMoneyFormatter moneyFormatter,
            Size size,
            decimal pips)
        {
            // The amount is labelled with the quote asset's display name, because it stays in that
            // asset.
            return Format(ProfitInQuoteAsset(symbol, trader, size, pips), moneyFormatter, symbol.QuoteAsset.DisplayName);
        }

        public IValueSourcePerDependency<string> PipValue(
            ISymbol symbol,
            ITradingAccountInfo trader,
            IMoneyFormatter moneyFormatter,
            decimal volume)
        {
            // Pip value is the deposit-asset profit of exactly one pip for the given volume.
            // Size.FromVolume receives the symbol's lot size along with the volume.
            return ProfitInDepositAssetAsString(symbol, trader, moneyFormatter, Size.FromVolume(volume, symbol.LotSize),
                1);
        }

        public IValueSourcePerDependency<string> ProfitInBalancePercentageAsString(
            ISymbol symbol,
            ITradingAccountInfo trader,
            Size size,
            decimal pips)
        {
            // The percentage builds its own deposit-asset profit chain, separate from any chain
            // built by other ProfitInDepositAsset calls.
            IValueSourcePerDependency<decimal?> percentageValueSource = ProfitInBalancePercentage(symbol, trader, size, pips);

            return new FormatAsPercentsValueSource(percentageValueSource);
        }

        public IValueSourcePerDependency<decimal?> ProfitInBalancePercentage(
            ISymbol symbol,
            ITradingAccountInfo trader,
            Size size,
            decimal pips)
        {
            IValueSourcePerDependency<decimal?> profitInDepositAsset = ProfitInDepositAsset(symbol, trader, size, pips);
            // The account balance is wrapped as a value source, so PercentageValueSource can
            // combine it with the deposit-asset profit.
            RelayValueSource<ITradingAccountInfo, decimal?> balanceValueSource = new RelayValueSource<ITradingAccountInfo, decimal?>(trader, tr => tr.Balance);

            return new PercentageValueSource(profitInDepositAsset, balanceValueSource);
        }

        public IValueSourcePerDependency<decimal?> NotionalVolume(Size size, ISymbol symbol)
        {
            // A stake-sized position needs an exchange from the deposit asset to the quote asset
            // before the stake becomes a volume. Its volume can therefore be null while the
            // exchanger cannot convert. Other size kinds use the fixed size.Volume.
            if (size.Kind == DomainSizeKind.Stake)
            {
                return new NotionalVolumeValueSource(size.Stake, symbol, _depositDeferExchangerFactory);
            }

            return new ConstantValueSource<decimal?>(size.Volume);
        }

        /// <summary>
        /// This static overload labels the value with the given currency name, while the other
        /// Format overload formats in the deposit asset.
        /// </summary>
        private static IValueSourcePerDependency<string> Format(
            IValueSourcePerDependency<decimal?> pipsValueSource,
            IMoneyFormatter moneyFormatter,
            string currency)
        {
            return new MoneyFormattingValueSource(pipsValueSource, moneyFormatter, currency);
        }

        /// <summary>
        /// This overload uses the deposit asset from the provider and serves values that are
        /// already converted into that asset.
        /// </summary>
        private IValueSourcePerDependency<string> Format(
            IValueSourcePerDependency<decimal?> pipsValueSource,
            IMoneyFormatter moneyFormatter)
        {
            return new MoneyFormattingFromDepositAssetValueSource(pipsValueSource, moneyFormatter,
                _depositAssetProvider);
        }
    }
}
