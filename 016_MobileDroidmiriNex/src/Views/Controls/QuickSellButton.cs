/*
 * Quick-trade button fixed to the sell side, using the sell color resource as its static color.
 */
using Android.Content;
using Android.Util;

using Common.Domain;


namespace Mobile.Droid.miriNex.Views.Controls {
    using Android.Runtime;

    [Register("mobile.droid.ctrader.views.controls.QuickSellButton")]
    public class QuickSellButton : QuickTradeButton {
        protected override int StaticColor { get; } = Resource.Color.cTrader_SellColor;

        public QuickSellButton(Context context, IAttributeSet attributeSet) : base(context, attributeSet) {
            TradeSide = TradeSide.Sell;
        }
    }
}
