/*
 * Take-profit editor for an existing position that adds nothing of its own to the shared
 * modify-position protection base. The constructor only asks the take-profit validator factory for
 * a validator bound to this screen's symbol, position and trade side contexts. It then passes that
 * validator, with the take-profit default pips service, up to the base, where all behavior lives.
 */
using Common.Domain.Account;
using Common.Domain.Trade.Calculations;
using Common.Domain.Trading;
using Common.Domain.Trading.Protection;
using Common.Domain.ValueSources;
using Common.ViewModels.Profit;
using Common.ViewModels.ValueSources.Orders;
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.ViewModels.Controls.Base;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Controls.Protections
{
    /// <summary>
    /// PerDependency registration yields a new instance for each resolution, each with its own
    /// validator.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(IModifyPositionTakeProfitViewModel))]
    public class ModifyPositionTakeProfitViewModel : ModifyPositionProtectionViewModel, IModifyPositionTakeProfitViewModel
    {
        /// <summary>
        /// tradeSideContext is used only to build the validator and does not reach the base
        /// directly.
        /// </summary>
        public ModifyPositionTakeProfitViewModel(
            IContext<Common.Domain.TradeSide> tradeSideContext,
            IModifyPositionTakeProfitViewModelValidatorFactory modifyPositionTakeProfitViewModelValidatorFactory,
            ISymbolContext symbolContext,
            IFactory<ISymbolContext, IDigitsInfoValueSource> digitsInfoValueSourceFactory,
            IPositionContext positionContext,
            IFrontendProfitValuesFactory profitValuesFactory,
            IOrderValuesFactory orderValuesFactory,
            ITradingAccountInfo trader,
            IPipsCalculationService pipsCalculationService,
            ITakeProfitPipsDefaultValueService takeProfitPipsDefaultValueService,
            IThreadSafeValueSourceViewModelFactory threadSafeValueSourceViewModelFactory)
            : base(
                modifyPositionTakeProfitViewModelValidatorFactory.Create(symbolContext, positionContext, tradeSideContext),
                positionContext,
                symbolContext,
                digitsInfoValueSourceFactory,
                profitValuesFactory,
                orderValuesFactory,
                trader,
                pipsCalculationService,
                takeProfitPipsDefaultValueService,
                threadSafeValueSourceViewModelFactory)
        {
        }
    }
}
