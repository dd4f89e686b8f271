/*
 * Take-profit control for a pending order, built on the symbol take-profit base. After the base
 * layout setup it shows the distance views. It also binds the edit text field to the estimated
 * distance, converting that value to text.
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
    [Register("mobile.droid.ctrader.views.controls.PendingOrderTakeProfitControl")]
    public class PendingOrderTakeProfitControl : SymbolTakeProfitControlBase<PendingOrderTakeProfitControl, IModifyOrderTakeProfitViewModel>
    {
        public PendingOrderTakeProfitControl(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
        
        protected override void OnLayoutReady()
        {
            base.OnLayoutReady();
            // Runs after base.OnLayoutReady, so the distance views become visible on top of the
            // base configuration.
            ShowDistanceViews();
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<PendingOrderTakeProfitControl, IModifyOrderTakeProfitViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            var editText = FindViewById<TextView>(Resource.Id.editText);
            
            // The converter calls ToString on the estimated distance, so the field shows that
            // value's default string form.
            bindingSet.BindText(editText, vm => vm.EstimatedDistanceViewModel.Value, value => value.ToString());
        }
    }
}
