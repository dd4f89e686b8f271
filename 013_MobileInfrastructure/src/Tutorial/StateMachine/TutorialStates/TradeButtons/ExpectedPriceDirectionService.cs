/*
 * Picks the trade side the tutorial expects for the symbol on screen. It reads the symbol from the
 * top view model when that view model is a symbol overview. It then loads the symbol's chart at
 * the tutorial frame period and compares the open of the last bar with the current bid. If any
 * piece is missing (no symbol, fewer than two bars, or no bid), the gap is logged and the method
 * returns null instead of a side.
 */
using Common.Domain;
using Common.Domain.Symbols;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Mobile.AlgoModel.Chart;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates.TradeButtons;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview;
using Mobile.ViewModels.Navigation;
using System.Threading.Tasks;
using Common.Domain.Extensions;
using Core.Framework.Extension.Cancellation;

namespace Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates.TradeButtons
{
    [Export(InstanceKind.Single, typeof(IExpectedPriceDirectionService))]
    public class ExpectedPriceDirectionService : IExpectedPriceDirectionService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("ExpectedPriceDirectionService");
        private readonly IMainThreadChartDataSourceFactory _mainThreadChartDataSourceFactory;
        private readonly ITopViewModelService _topViewModelService;

        public ExpectedPriceDirectionService(ITopViewModelService topViewModelService,
                                             IMainThreadChartDataSourceFactory mainThreadChartDataSourceFactory)
        {
            _topViewModelService = topViewModelService;
            _mainThreadChartDataSourceFactory = mainThreadChartDataSourceFactory;
        }

        public async Task<TradeSide?> Get(IPublicCancellationToken publicCancellationToken)
        {
            ISymbol symbolModel = (_topViewModelService.ViewModelInstance as
                    ISymbolOverviewViewModel)?.SymbolContext?.Value;
            
            if (symbolModel is null)
            {
                _logger.Info($"{nameof(symbolModel)} is null");
                return null;
            }

            // A new chart source is created on each call and loaded for this symbol. The method
            // waits for loading with the caller's token before it reads any bars.
            IMainThreadChartDataSource source = _mainThreadChartDataSourceFactory.Create();
            source.Load(symbolModel.Name, TutorialConstants.ChartFramePeriodForTutorial);
            await source.LoadingAsync(publicCancellationToken);
            var trendBarsOpenData = source.DataManager.Open;
            // At least two bars are required, even though only the last one is read.
            if (trendBarsOpenData.Count < 2)
            {
                _logger.Info("Count of trendBarsSourceData is less than 2");
                return null;
            }

            double priceToCompare = trendBarsOpenData[trendBarsOpenData.Count - 1];

            decimal? bid = symbolModel.Bid?.Value;
            if (bid is null)
            {
                _logger.Info("bid is null");
                return null;
            }

            // This value is used only in the log line below; the return repeats the comparison.
            bool expectedDirection = priceToCompare > bid.Value.ToDouble();

            _logger.Info($"{nameof(priceToCompare)}: {priceToCompare}, {nameof(bid)}: {bid}, expected direction: {expectedDirection}");

            // Example: a last open of 1.1050 against a bid of 1.1040 gives Buy. An open equal to
            // or below the bid gives Sell.
            return priceToCompare > bid.Value.ToDouble() ? TradeSide.Buy : TradeSide.Sell;
        }
    }
}
