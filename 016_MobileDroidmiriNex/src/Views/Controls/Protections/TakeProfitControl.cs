/*
 * Registers a take-profit control under a Java name for layouts. Its behaviour comes from
 * TakeProfitControlBase, bound to an IProtectionViewModel.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Mobile.ViewModels.Controls.Base;

namespace Mobile.Droid.miriNex.Views.Controls.Protections
{

    [Register("mobile.droid.ctrader.views.controls." + nameof(TakeProfitControl))]
    public class TakeProfitControl : TakeProfitControlBase<TakeProfitControl, IProtectionViewModel>
    {
        public TakeProfitControl(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
}
