/*
 * Drag target that moves a pending order's entry price and keeps its stop loss and take profit at
 * the same distance from it. TouchDown snapshots the three prices, each Scroll shifts the existing
 * protections by the entry's movement from that snapshot, and TouchUp clears the snapshots and
 * selects both protections again.
 */
using Mobile.ViewModels.Chart.Trades.PendingOrders;

namespace Mobile.ViewModels.Chart.Trades
{
    public class OrderAndProtectionsDraggableObject : IDraggableObject
    {
        private readonly IPendingOrderEntryPriceViewModel _pendingOrderEntryPriceViewModel;
        private readonly IChartProtectionViewModel _stopLossViewModel;
        private readonly IChartProtectionViewModel _takeProfitViewModel;
        
        private double _entryPrice;
        private double? _stopLossProtectionPrice;
        private double? _takeProfitProtectionPrice;

        public OrderAndProtectionsDraggableObject(
            IPendingOrderEntryPriceViewModel pendingOrderEntryPriceViewModel,
            IChartProtectionViewModel stopLossViewModel,
            IChartProtectionViewModel takeProfitViewModel)
        {
            _pendingOrderEntryPriceViewModel = pendingOrderEntryPriceViewModel;
            _stopLossViewModel = stopLossViewModel;
            _takeProfitViewModel = takeProfitViewModel;
        }

        public void TouchDown()
        {
            _pendingOrderEntryPriceViewModel.TouchDown();
            _entryPrice = _pendingOrderEntryPriceViewModel.Price;
            _stopLossProtectionPrice = _stopLossViewModel.ProtectionPrice;
            _takeProfitProtectionPrice = _takeProfitViewModel.ProtectionPrice;

            // A protection stays highlighted during the drag only if it has a price.
            _stopLossViewModel.SetIsSelected(_stopLossProtectionPrice.HasValue);
            _takeProfitViewModel.SetIsSelected(_takeProfitProtectionPrice.HasValue);
        }

        public void Scroll(double price)
        {
            // Offsets are measured from the TouchDown snapshot, not the last scroll. Entry 1.2000,
            // stop 1.1950, take profit 1.2100, scrolled to 1.2030: difference -0.0030, so the stop
            // goes to 1.1980 and the take profit to 1.2130.
            var pendingOrderScrollDifference = _entryPrice - price;
            _pendingOrderEntryPriceViewModel.Scroll(price);
            
            if (_stopLossProtectionPrice.HasValue)
            {
                _stopLossViewModel.Scroll(_stopLossProtectionPrice.Value - pendingOrderScrollDifference);
            }
            
            if (_takeProfitProtectionPrice.HasValue)
            {
                _takeProfitViewModel.Scroll(_takeProfitProtectionPrice.Value - pendingOrderScrollDifference);
            }
        }

        public void CancelScroll()
        {
            _stopLossViewModel.CancelScroll();
            _takeProfitViewModel.CancelScroll();
            _pendingOrderEntryPriceViewModel.CancelScroll();
        }

        public void TouchUp()
        {
            // When the moved order is not valid, both protections drop their dragged prices before
            // the order finishes its touch-up.
            if (!_pendingOrderEntryPriceViewModel.IsValidOrder)
            {
                _stopLossViewModel.ResetProtectionPrice();
                _takeProfitViewModel.ResetProtectionPrice();
            }

            _pendingOrderEntryPriceViewModel.TouchUp();
            _stopLossProtectionPrice = null;
            _takeProfitProtectionPrice = null;
            _stopLossViewModel.SetIsSelected(true);
            _takeProfitViewModel.SetIsSelected(true);
        }
    }
}
