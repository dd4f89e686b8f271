/*
 * A sell-side selectable trade button registered under a fixed Java name for use from layout XML.
 * Setting TradeSide in the constructor immediately runs the side-change hook, which writes the
 * Sell label.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Common.Domain;

namespace Mobile.Droid.miriNex.Views.Controls
{
    [Register("ctrader.SellSelectableButton")]
    public class SellSelectableButton : SelectableTradeButton
    {
        public SellSelectableButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            TradeSide = TradeSide.Sell;
        }
    }
}
