/*
 * Chooses the symbol card image for an order from its trade side and order type. Convert reads
 * both from the TradeSideAndOrderType value and dispatches on the side, and the per-side helper
 * then picks a drawable by order type. Limit, Stop and StopLimit get their own images. Any other
 * order type falls back to the plain buy or sell card, the same drawables that
 * TradeSideToImageIdConverter returns.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;
using Mobile.ViewModels.Apps.TradeApp.Orders;

namespace Mobile.Droid.miriNex.Converters
{
    public class TradeSideAndOrderTypeToImageIdConverter : MvxValueConverter<TradeSideAndOrderType, int>
    {
        protected override int Convert(TradeSideAndOrderType value, Type targetType, object parameter, CultureInfo culture)
        {
            Common.Domain.TradeSide tradeSide = value.TradeSide;
            Common.Domain.Trade.OrderType orderType = value.OrderType;

            switch (tradeSide)
            {
                case Common.Domain.TradeSide.Buy:
                    return GetImageIdForBuy(orderType);

                case Common.Domain.TradeSide.Sell:
                    return GetImageIdForSell(orderType);

                // Only the side is validated: an unknown side throws, while an unknown order type
                // never does.
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }

        private static int GetImageIdForSell(Common.Domain.Trade.OrderType orderType)
        {
            switch (orderType)
            {
                case Common.Domain.Trade.OrderType.Limit:
                    return Resource.Drawable.symbol_card_sell_buy_limit;

                case Common.Domain.Trade.OrderType.Stop:
                    return Resource.Drawable.symbol_card_sell_stop;
                
                case Common.Domain.Trade.OrderType.StopLimit:
                    return Resource.Drawable.symbol_card_sell_stop_limit;

                // The default covers every order type other than the three listed; for example,
                // Sell with any other type yields symbol_card_sell.
                default:
                    return Resource.Drawable.symbol_card_sell;
            }
        }

        private static int GetImageIdForBuy(Common.Domain.Trade.OrderType orderType)
        {
            switch (orderType)
            {
                case Common.Domain.Trade.OrderType.Limit:
                    return Resource.Drawable.symbol_card_buy_buy_limit;

                case Common.Domain.Trade.OrderType.Stop:
                    return Resource.Drawable.symbol_card_buy_sell_stop;
                
                case Common.Domain.Trade.OrderType.StopLimit:
                    return Resource.Drawable.symbol_card_buy_buy_stop_limit;

                // Buy uses the same fallback: any other order type yields symbol_card_buy.
                default:
                    return Resource.Drawable.symbol_card_buy;
            }
        }

        public static TradeSideAndOrderTypeToImageIdConverter Instance { get; } = new TradeSideAndOrderTypeToImageIdConverter();
    }
}
