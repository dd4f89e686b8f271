/*
 * Decides whether opening a position of a given size on a symbol would leave positive free margin.
 * An account already at zero or negative free margin is rejected at once. Otherwise, expected
 * equity is current equity minus the spread cost of the trade converted to the deposit asset.
 * Expected total margin replaces the symbol's current margin contribution with its contribution
 * after adding the trade on the buy or the sell side, and the smaller total is taken. Missing
 * quotes or a failed conversion fall back to current equity; a failed margin lookup counts as
 * enough.
 */
using System;
using System.Threading.Tasks;
using Common.Domain;
using Common.Domain.Account;
using Common.Domain.Application.Ready;
using Common.Domain.Exchangers;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Trade.Calculations;
using Common.Domain.Trading.Positions;
using Common.ViewModels.Symbols;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Common.Domain.Promises;
using Common.Domain.Symbols.Exchangers.Defer;

namespace Mobile.ViewModels.Controls.SizeControl
{
    [Export(InstanceKind.Single, typeof(IMarginEnoughService))]
    public class MarginEnoughService : ReadyStatusWrapper, IMarginEnoughService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(MarginEnoughService));

        private readonly IAccountCalculatedInfoProvider _accountCalculatedInfoProvider;
        private readonly IExpectedMarginRepository _expectedMarginRepository;
        private readonly IMarginCalculationService _marginCalculationService;
        private readonly IMarginCalculationStrategyProvider _marginCalculationStrategyProvider;
        private readonly IMarginMonitor _marginMonitor;
        private readonly IDepositDeferExchangerFactory _depositDeferExchangerFactory;

        public MarginEnoughService(
            IAccountCalculatedInfoProvider accountCalculatedInfoProvider,
            IExpectedMarginRepository expectedMarginRepository,
            IMarginMonitor marginMonitor,
            IMarginCalculationService marginCalculationService,
            IMarginCalculationStrategyProvider marginCalculationStrategyProvider,
            IDepositDeferExchangerFactory depositDeferExchangerFactory
            )
            : base(expectedMarginRepository)
        {
            _accountCalculatedInfoProvider = accountCalculatedInfoProvider;
            _expectedMarginRepository = expectedMarginRepository;
            _marginMonitor = marginMonitor;
            _marginCalculationService = marginCalculationService;
            _marginCalculationStrategyProvider = marginCalculationStrategyProvider;
            _depositDeferExchangerFactory = depositDeferExchangerFactory;
        }

        /// <summary>
        /// The early FreeMargin check uses the account's present state and skips the quote,
        /// exchange and margin lookups.
        /// </summary>
        public async Task<bool> IsEnoughAsync(ISymbol symbolModel, Size size)
        {
            // If the account is already in the "out of money", a margin call, etc., then margin is insufficient definitely
            if (_accountCalculatedInfoProvider.FreeMargin <= 0)
            {
                return false;
            }

            var expectedEquity = await GetExpectedEquityAsync(symbolModel, size);
            var expectedTotalMargin = await GetExpectedTotalMarginAsync(symbolModel, size);
            if (expectedTotalMargin == null)
            {
                // There is no additional margin, return early
                return true;
            }

            var freeMargin = _marginCalculationService.CalculateFreeMargin(expectedEquity, expectedTotalMargin.Value);
            // Strictly positive, so a result of exactly zero counts as not enough.
            return freeMargin > 0;
        }

        private async Task<decimal> GetExpectedEquityAsync(ISymbol symbolModel, Size size)
        {
            var bid = symbolModel.Bid;
            var ask = symbolModel.Ask;

            if (ask?.Value == null || bid?.Value == null)
            {
                // No quote, so don't change anything
                return _accountCalculatedInfoProvider.Equity;
            }

            // Example: bid 1.1000 and ask 1.1002 give a spread of 0.0002; Math.Abs keeps it
            // non-negative even for a crossed quote.
            var spread = Math.Abs(ask.Value.Value - bid.Value.Value);
            var deltaEquityInQuoteAsset = CalculateDeltaEquityInQuoteAsset(symbolModel, spread, size);
            var deltaEquityInDepositAsset = await ExchangeToDepositAssetAsync(deltaEquityInQuoteAsset, symbolModel.QuoteAsset);

            if (deltaEquityInDepositAsset == null)
            {
                // We cannot exchange to deposit asset, so don't change anything.
                return _accountCalculatedInfoProvider.Equity;
            }

            // The delta is a cost, so it is subtracted from equity.
            return _accountCalculatedInfoProvider.Equity - deltaEquityInDepositAsset.Value;
        }

        private async Task<decimal?> ExchangeToDepositAssetAsync(decimal amount, IAsset fromAsset)
        {
            // The exchanger is created per call and disposed once its single conversion finishes.
            // A null result is logged and passed on, so the caller keeps current equity.
            using (var exchanger = _depositDeferExchangerFactory.CreateExchangerToDepositAssetFrom(fromAsset))
            {
                var result = await exchanger.ExchangeAsync(amount);
                if (result == null)
                {
                    _logger.Warn("Failed to exchange to deposit");
                }

                return result;
            }
        }

        private static decimal CalculateDeltaEquityInQuoteAsset(ISymbol symbolModel, decimal spread, Size size)
        {
            // Stake sizes are priced per pip: a spread of 0.0002 with pip size 0.0001 is 2 pips,
            // so a stake of 5 costs 10 in the quote asset.
            if (size.Kind == DomainSizeKind.Stake)
            {
                var stake = size.Stake;
                return stake * (spread / symbolModel.DigitsInfo.PipSize);
            }
            // Other kinds use volume: a spread of 0.0002 on volume 10000 costs 2 in the quote
            // asset.
            return spread * size.Volume;
        }

        private async Task<decimal?> GetExpectedTotalMarginAsync(ISymbol symbolModel, Size size)
        {
            var expectedMargin = await GetExpectedMarginsAsync(symbolModel, size);
            if (expectedMargin == null)
            {
                return null;
            }

            // These are the current margins for each side of this symbol. The strategy combines
            // them into the symbol's present contribution, which is swapped out of MarginUsed
            // below.
            var buyMarginBase = _marginMonitor.GetMargin(symbolModel.Name, TradeSide.Buy);
            var sellMarginBase = _marginMonitor.GetMargin(symbolModel.Name, TradeSide.Sell);
            var beforeMargin = _marginCalculationStrategyProvider.Strategy.Calculate(buyMarginBase, sellMarginBase);
            // The sell margin is added to the sell base and the buy margin to the buy base, as
            // passed to the strategy.
            var deltaMarginIfSell = _marginCalculationStrategyProvider.Strategy.Calculate(buyMarginBase, sellMarginBase + expectedMargin.Value.SellMargin);
            // Example: MarginUsed 500, beforeMargin 100 and a sell-side strategy result of 120
            // give 520; a buy-side result of 150 gives afterMarginIfBuy 550.
            var afterMarginIfSell = _accountCalculatedInfoProvider.MarginUsed - beforeMargin + deltaMarginIfSell;
            var deltaMarginIfBuy = _marginCalculationStrategyProvider.Strategy.Calculate(buyMarginBase + expectedMargin.Value.BuyMargin, sellMarginBase);
            var afterMarginIfBuy = _accountCalculatedInfoProvider.MarginUsed - beforeMargin + deltaMarginIfBuy;
            // The smaller total is returned, so the check passes if the cheaper side would fit;
            // 520 against 550 returns 520.
            return afterMarginIfSell < afterMarginIfBuy ? afterMarginIfSell : afterMarginIfBuy;
        }

        private async Task<ExpectedMargin?> GetExpectedMarginsAsync(ISymbol symbolModel, Size size)
        {
            // A result whose Succeed is false becomes null, which IsEnoughAsync treats as no
            // additional margin.
            var getExpectedMarginPromise = _expectedMarginRepository.GetExpectedMarginAsync(symbolModel, size).AsTaskWithoutException();
            var getExpectedMarginResult = await getExpectedMarginPromise;
            if (!getExpectedMarginResult.Succeed)
            {
                return null;
            }

            var expectedMargin = getExpectedMarginResult.ExpectedMargin;
            return expectedMargin;
        }
    }
}
