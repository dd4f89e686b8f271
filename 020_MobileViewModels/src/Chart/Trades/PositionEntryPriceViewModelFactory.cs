/*
 * Single-instance factory that builds a new entry-price line view model for each position,
 * combining the position and its panel context with the shared position details factory; it keeps
 * no per-position state.
 */
using Common.Domain.Trading.Positions;
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Chart.Trades.Positions.EntryPrice;
using Mobile.ViewModels.Chart.Trades.Positions.EntryPrice.Details;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Trades
{
    [Export(InstanceKind.Single, "Chart", typeof(IPositionEntryPriceViewModelFactory))]
    public class PositionEntryPriceViewModelFactory: IPositionEntryPriceViewModelFactory
    {
        private readonly IFactory<IPosition, IPanelContext, IPositionDetailsViewModel> _positionDetailsViewModelFactory;

        public PositionEntryPriceViewModelFactory(IFactory<IPosition, IPanelContext, IPositionDetailsViewModel> positionDetailsViewModelFactory)
        {
            _positionDetailsViewModelFactory = positionDetailsViewModelFactory;
        }

        public IPositionEntryPriceViewModel Create(
            IPosition position,
            IPanelContext panelContext,
            IEntryPriceValidatableValueSource entryPriceValidatableValueSource)
        {
            return new PositionEntryPriceViewModel(position, panelContext, _positionDetailsViewModelFactory);
        }
    }
}
