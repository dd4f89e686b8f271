/*
 * Trade button fixed to the buy side, registered under a Java name so that layouts can declare it.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Common.Domain;

namespace Mobile.Droid.miriNex.Views.Controls
{
    [Register("ctrader.BuyButton")]
    public class BuyButton : TradeButton
    {
        public BuyButton(Context context, IAttributeSet attributeSet) : base(
            context,
            attributeSet)
        {
            TradeSide = TradeSide.Buy;
        }
    }
}
