/*
 * Chart view model for one open position, built on the shared trade view model base with the
 * position's stop-loss and take-profit protections. Both protections are created from the position
 * by the protection factory while the base constructor arguments are being evaluated, so the base
 * receives them ready-made. A long tap opens the position modification screen.
 */
using Mobile.ViewModels.Apps.TradeApp.Positions.Modify;
using Common.Domain.Trading.Positions;
using Core.Container.Attributes;
using Core.Framework.Extension.Application;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Trades.Positions.EntryPrice;
using Mobile.Domain.Protection;
using Core.Container;
using Mobile.ViewModels.Chart.Trades.Positions.Protection;
using Mobile.ViewModels.Navigation;

namespace Mobile.ViewModels.Chart.Trades.Positions
{
    [Export(InstanceKind.PerDependency, "Chart", typeof(IChartPositionViewModel))]
    public class ChartPositionViewModel : ChartTradeViewModelBase<IPositionEntryPriceViewModel, IPosition, IPositionProtection>, IChartPositionViewModel
    {
        public ChartPositionViewModel(INavigationService navigationService,
            IPosition position,
            IPanelContext panelContext,
            IPositionProtectionFactory protectionFactory,
            IPositionEntryPriceViewModelFactory positionEntryPriceViewModelFactory,
            IChartPositionProtectionViewModelFactory chartPositionProtectionViewModelFactory,
            IFactory<IPosition, IPositionEntryPriceValidatableValueSource> positionEntryPriceValueSourceFactory,
            IDevFailService devFailService)
            : base(
                navigationService, position, panelContext, positionEntryPriceViewModelFactory,
                protectionFactory.CreateStopLossProtection(position), protectionFactory.CreateTakeProfitProtection(position),
                chartPositionProtectionViewModelFactory, positionEntryPriceValueSourceFactory, devFailService)
        {
        }

        /// <summary>
        /// Pushes the tabbed modify screen for this position, identified by the Id and SymbolName
        /// of the Trade held by the base class.
        /// </summary>
        public override void HandleLongTap()
        {
            NavigationService.Push(typeof(ModifyPositionTabbedViewModel), new ModifyPositionTabbedViewModelParameters
			{
				PositionId = Trade.Id,
				SymbolName = Trade.SymbolName
            });
        }
    }
}
