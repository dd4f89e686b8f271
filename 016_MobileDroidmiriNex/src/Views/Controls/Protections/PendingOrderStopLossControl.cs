/*
 * Stop-loss control for a pending order, built on the symbol stop-loss base. Once the layout is
 * ready it shows the distance views. It also adds one binding that fills the edit field with the
 * estimated distance.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ChildViewModels;

namespace Mobile.Droid.miriNex.Views.Controls.Protections
{
    [Register("mobile.droid.ctrader.views.controls.PendingOrderStopLossControl")]
    public class PendingOrderStopLossControl : SymbolStopLossControlBase<PendingOrderStopLossControl,
        IModifyOrderStopLossViewModel>
    {
        public PendingOrderStopLossControl(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected override void OnLayoutReady()
        {
            base.OnLayoutReady();
            // Runs after the base layout setup, so revealing the distance views is layered on top
            // of whatever the base configured.
            ShowDistanceViews();
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<PendingOrderStopLossControl, IModifyOrderStopLossViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            
            // Added after the base bindings, with no converter for the estimated distance value.
            bindingSet.BindText(FindViewById<TextView>(Resource.Id.editText), vm => vm.EstimatedDistanceViewModel.Value);
        }
    }
}
