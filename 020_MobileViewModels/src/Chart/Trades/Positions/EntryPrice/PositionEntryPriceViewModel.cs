/*
 * Chart line data for an open position: entry price, open time in UTC and trade side, plus a
 * details view model and the chart's colors. The constructor must run on the main thread. The
 * three calculated fields read straight from the position and are refreshed together on every
 * position update. The details view model is created and owned here, while the colors view model
 * comes from the chart context and is only referenced.
 */
using System;
using Common.Domain;
using Common.Domain.Trading.Positions;
using Common.ViewModels.Threading;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Trades.Positions.EntryPrice.Details;

namespace Mobile.ViewModels.Chart.Trades.Positions.EntryPrice
{
    [Export(InstanceKind.PerDependency, "Chart", typeof(IPositionEntryPriceViewModel))]
    public class PositionEntryPriceViewModel : ViewModel, IPositionEntryPriceViewModel
    {
        private readonly IPosition _position;
        private readonly ICalculatedField<double> _price;
        private readonly ICalculatedField<DateTime> _time;
        private readonly ICalculatedField<TradeSide> _tradeSide;

        public PositionEntryPriceViewModel(
            IPosition position,
            IPanelContext panelContext,
            IFactory<IPosition, IPanelContext, IPositionDetailsViewModel> positionDetailsViewModelFactory)
        {
            // Asserting the main thread up front flags construction from another thread before any
            // event is subscribed.
            ThreadAssert.IsMain();

            PanelContext = panelContext;
            _position = position;

            _position.Updated += OnPositionUpdated;

            _price = CalculatedFields.CreateCalculatedField(this, nameof(Price), GetPrice);
            _tradeSide = CalculatedFields.CreateCalculatedField(this, nameof(TradeSide), GetTradeSide);
            _time = CalculatedFields.CreateCalculatedField(this, nameof(TimeInUtc), GetTime);
            PositionDetails = positionDetailsViewModelFactory.Create(_position, PanelContext);

            ColorsViewModel = PanelContext.ChartContext.ColorsViewModel;
        }

        public DateTime TimeInUtc => _time.Value;
        public double Price => _price.Value;
        public TradeSide TradeSide => _tradeSide.Value;
        public IPositionDetailsViewModel PositionDetails { get; }
        public IChartColorsForUIThreadViewModel ColorsViewModel { get; }
        public IPanelContext PanelContext { get; }

        private void OnPositionUpdated(IPosition position)
        {
            _price.Refresh();
            _tradeSide.Refresh();
            _time.Refresh();
        }

        private double GetPrice()
        {
            // Price is exposed as a double, so the position's entry price is cast at read time on
            // each refresh.
            return (double) _position.EntryPrice;
        }

        private TradeSide GetTradeSide()
        {
            return _position.TradeSide;
        }

        private DateTime GetTime()
        {
            return _position.OpenTime;
        }

        public void Dispose()
        {
            // Only PositionDetails is disposed here: ColorsViewModel belongs to the chart context,
            // and PanelContext is passed in by the caller.
            _position.Updated -= OnPositionUpdated;
            PositionDetails.Dispose();
        }
    }
}
