/*
 * Concrete take profit control that fixes both generic parameters and keeps the symbol take profit
 * behaviour unchanged.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Controls.Base.TakeProfit;

namespace Mobile.Droid.miriNex.Views.Controls.Protections
{
    /// <summary>
    /// Register gives the Java side a class name, which layouts can use to inflate this control.
    /// </summary>
    [Register("mobile.droid.ctrader.views.controls.SymbolTakeProfitControl")]
    public class SymbolTakeProfitControl : SymbolTakeProfitControlBase<SymbolTakeProfitControl, ISymbolTakeProfitViewModel>
    {
        public SymbolTakeProfitControl(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>
        /// Restates the High priority it already gets from SymbolProtectionControl.
        /// </summary>
        public override InflatePriority InflatePriority => InflatePriority.High;
    }
}
