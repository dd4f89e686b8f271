/*
 * Quick-trade button fixed to the buy side, using the buy color resource as its static color.
 */
using Android.Content;
using Android.Util;

using Common.Domain;


namespace Mobile.Droid.miriNex.Views.Controls {
    using Android.Runtime;

    [Register("mobile.droid.ctrader.views.controls.QuickBuyButton")]
    public class QuickBuyButton : QuickTradeButton {
        protected override int StaticColor { get; } = Resource.Color.cTrader_BuyColor;

        public QuickBuyButton(Context context, IAttributeSet attributeSet) : base(context, attributeSet) {
            TradeSide = TradeSide.Buy;
        }
    }
}
